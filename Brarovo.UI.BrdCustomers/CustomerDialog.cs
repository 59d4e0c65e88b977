using System;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Data;

namespace Brarovo.UI.BrdCustomers
{
    /// <summary>
    /// Edits a customer's name, surname, main phone and card number; OK writes them into the customer.
    /// </summary>
    public class CustomerDialog : Form
    {
        private readonly Customer customer;
        private readonly TextBox textName;
        private readonly TextBox textSurname;
        private readonly TextBox textPhone;
        private readonly TextBox textCardNumber;

        public CustomerDialog(Customer customer)
        {
            this.customer = customer;
            Text = "Клиент";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 160);
            textName = AddField("Имя:", 0, customer.Name);
            textSurname = AddField("Фамилия:", 1, customer.Surname);
            textPhone = AddField("Телефон:", 2, customer.MainOrFirstPhone?.ToString());
            textCardNumber = AddField("Номер карты:", 3, customer.CardNumber);
            var buttonOK = new Button { Text = "OK", Location = new Point(162, 128), Size = new Size(75, 23) };
            var buttonCancel = new Button { Text = "Отмена", Location = new Point(243, 128), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonOK.Click += buttonOK_Click;
            Controls.AddRange(new Control[] { buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private TextBox AddField(string caption, int row, string value)
        {
            var text = new TextBox { Location = new Point(100, 12 + row * 28), Size = new Size(218, 20), Text = value ?? string.Empty };
            Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 28), AutoSize = true });
            Controls.Add(text);
            return text;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            customer.Name = textName.Text.Trim();
            customer.Surname = textSurname.Text.Trim();
            customer.CardNumber = textCardNumber.Text.Trim();
            var phone = customer.MainOrFirstPhone;
            if (phone != null)
            {
                customer.Phones.Remove(phone);
            }
            if (textPhone.Text.Trim().Length > 0)
            {
                customer.Phones.Insert(0, new CustomerPhone(textPhone.Text.Trim(), true));
            }
            DialogResult = DialogResult.OK;
        }
    }
}
