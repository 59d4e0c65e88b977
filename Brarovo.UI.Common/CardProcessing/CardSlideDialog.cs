using System;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common.CardProcessing
{
    /// <summary>
    /// Waits for a card: the card that a reader reads while the dialog is open ends it with the card's number in
    /// cardNum; a number typed in the box and confirmed with OK does the same. The program hands what its card
    /// readers read (their card-roll events, on the UI thread) on to OnCardRolled and OnCardRollFailed.
    /// </summary>
    public class CardSlideDialog : Form
    {
        private static event EventHandler<EventArgs<MagnetTrackData>> CardRolled;
        private static event EventHandler<EventArgs<object>> CardRollFailed;

        private readonly Label labelMessage;
        private readonly TextBox textNumber;

        /// <summary>
        /// The number of the card read or typed.
        /// </summary>
        public string cardNum;

        public CardSlideDialog()
        {
            Text = Resources.CardSlideDialogCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            labelMessage = new Label { Location = new Point(12, 12), Size = new Size(336, 30), Text = Resources.CardSlideDialogPrompt };
            textNumber = new TextBox { Location = new Point(12, 46), Size = new Size(336, 20) };
            var buttonOK = new Button { Text = "OK", Location = new Point(192, 78), Size = new Size(75, 23) };
            var buttonCancel = new Button { Text = Resources.ButtonCancel, Location = new Point(273, 78), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            buttonOK.Click += (sender, e) => Accept(textNumber.Text.Trim());
            Controls.AddRange(new Control[] { labelMessage, textNumber, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// A card reader read a card (its number is Track2).
        /// </summary>
        public static void OnCardRolled(object sender, EventArgs<MagnetTrackData> e)
        {
            CardRolled?.Invoke(sender, e);
        }

        /// <summary>
        /// A card reader failed to read a card.
        /// </summary>
        public static void OnCardRollFailed(object sender, EventArgs<object> e)
        {
            CardRollFailed?.Invoke(sender, e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CardRolled += HandleCardRolled;
            CardRollFailed += HandleCardRollFailed;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            CardRolled -= HandleCardRolled;
            CardRollFailed -= HandleCardRollFailed;
            base.OnFormClosed(e);
        }

        private void HandleCardRolled(object sender, EventArgs<MagnetTrackData> e)
        {
            Accept(e.Value.Track2);
        }

        private void HandleCardRollFailed(object sender, EventArgs<object> e)
        {
            labelMessage.Text = string.Format(Resources.CardSlideDialogFailed, e.Value);
        }

        private void Accept(string number)
        {
            if (string.IsNullOrEmpty(number))
            {
                return;
            }
            cardNum = number;
            DialogResult = DialogResult.OK;
        }
    }
}
