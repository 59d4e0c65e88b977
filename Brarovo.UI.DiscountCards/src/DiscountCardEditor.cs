/*
 * Implements a modal dialog that edits a DiscountCardRecord: its number, card type, price category
 * and owner. An owner is either a customer chosen from the shared customer list or free text. The
 * public constructor fills the controls from the record. Change handlers keep the controls
 * consistent with each other: a card group cannot be bound to a customer, and a price category
 * disables the type. The OK handler first runs CheckData, which may ask the user to confirm
 * changes and may save or delete customer and card data. Only after that does it copy the control
 * values back into the record and close with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Brarovo.Common.DiscountCards;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.BrdCustomers;
using Brarovo.UI.Common;
using Brarovo.UI.Common.CardProcessing;
using Brarovo.UI.Common.Controls.Completion;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.DiscountCards.Properties;

namespace Brarovo.UI.DiscountCards
{
    /// <summary>
    /// WinForms dialog. The caller reads the result from the record passed in or through Card after
    /// ShowDialog returns OK.
    /// </summary>
    public class DiscountCardEditor : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.LabelControl labelNumber;
        private DevExpress.XtraEditors.ComboBoxEdit comboType;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.ButtonEdit buttonEditCardNum;
        private DevExpress.XtraEditors.LabelControl labelCategory;
        private Brarovo.UI.Common.BrarovoCompletion completionPriceCategory;
        /// <summary>
        /// Holds either a ValueWithDescription&lt;Customer&gt; wrapping a real customer or plain
        /// text typed by the user; the OK handler and CheckCustomerCard treat the two cases
        /// differently.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxOwnerName;
        /// <summary>
        /// When checked, the owner must be an existing customer whose CardNumber is tied to this
        /// card's number; when unchecked, the owner is free text and any customer holding this
        /// number is offered an unlink.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditBindToCustomerBRD;

        /// <summary>
        /// Replaced by the record given to the public constructor, so the values written on OK land
        /// in the caller's object.
        /// </summary>
        private readonly DiscountCardRecord cardRecord = new DiscountCardRecord();

        /// <summary>
        /// Used only as the first step of the public constructor, so the controls exist before they
        /// are filled.
        /// </summary>
        private DiscountCardEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: cardRecord must be assigned before FillComboType reads its type. The
        /// owner list must be loaded before UpdateOwnerNameIfRequired picks a customer from it.
        /// </summary>
        public DiscountCardEditor(DiscountCardRecord card)
            : this()
        {
            cardRecord = card;
            FillComboType();
            completionPriceCategory.Properties.DataModel = PriceCategoryModel.CreatePriceCategoryModelWithAllOption();
            completionPriceCategory.EditValue = card.PriceCategory;
            buttonEditCardNum.Properties.Mask.EditMask = @"((\d|=|\*|\?|\.|\,|\$|\^|\{|\[|\(|\||\)|\+|\?|\\|\}|\]|\-|\w)+)";
            // Setting the text raises buttonEditCardNum_EditValueChanged, which updates the bind
            // checkbox and the owner combo for the loaded number.
            buttonEditCardNum.Text = card.Number;
            UpdateComboBoxOwnerNameItems();
            if (!UpdateOwnerNameIfRequired())
            {
                //Возможно владелец уже удалён, в этом случае добавим его в комбобокс, что бы не потерять информацию
                checkEditBindToCustomerBRD.Checked = false;
                // The stored name is put back as plain text, so it shows even when no customer in
                // the list matches it.
                comboBoxOwnerName.EditValue = card.OwnerName;
            }
            UpdateVisibilityComboBoxOwnerNameButtons();
        }

        /// <summary>
        /// Loads the non-deleted card types sorted by local name into the type combo and selects
        /// the record's type.
        /// </summary>
        private void FillComboType()
        {
            comboType.Properties.Items.Clear();
            var discountCardTypes = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>().OrderBy(dct => dct.NameLocal).ToList();
            comboType.Properties.Items.AddRange(discountCardTypes);
            // A type absent from the loaded list, for example one marked deleted, is appended so
            // the current selection can still be shown.
            if (cardRecord.CardType != null && !comboType.Properties.Items.Contains(cardRecord.CardType))
            {
                comboType.Properties.Items.Add(cardRecord.CardType);
            }
            comboType.SelectedItem = cardRecord.CardType;
        }

        public DiscountCard Card
        {
            get { return cardRecord.Card; }
        }

        /// <summary>
        /// Validation may already have saved customer changes before the values below are copied.
        /// If it fails, the dialog stays open with error marks.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!CheckData())
                return;

            // A selected customer yields a name built from name and surname; otherwise the typed
            // text is stored as the owner name.
            var selectedValue = comboBoxOwnerName.SelectedItem as ValueWithDescription<Customer>;

            cardRecord.OwnerName = selectedValue != null
                ? NameSurnameFormatHelper.NameWithSurname(selectedValue.Value.Name, selectedValue.Value.Surname)
                : comboBoxOwnerName.Text;
            cardRecord.Number = buttonEditCardNum.Text.Trim();
            // The cast yields null when a price category cleared the type combo.
            cardRecord.CardType = (DiscountCardType)comboType.SelectedItem;
            cardRecord.PriceCategory = completionPriceCategory.EditValue as ClientPriceCategory;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Re-runs whenever the number changes, whether typed or read by the card dialog. It clears
        /// the old number error, disables binding for card groups and tries to fill the owner from
        /// a customer holding this number.
        /// </summary>
        private void buttonEditCardNum_EditValueChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(buttonEditCardNum, String.Empty);

            bool isCardGroup = DiscountCardSearcher.IsCardGroup(buttonEditCardNum.Text);

            checkEditBindToCustomerBRD.Enabled = !isCardGroup;

            if (isCardGroup)
            {
                checkEditBindToCustomerBRD.Checked = false;
            }

            UpdateVisibilityComboBoxOwnerNameButtons();
            UpdateOwnerNameIfRequired();
        }

        private void comboType_EditValueChanged(object sender, EventArgs e)
        {
            errorProvider.SetError(comboType, String.Empty);
        }

        /// <summary>
        /// Reads a number from a card reader dialog; a number that is read goes through the usual
        /// change handler like typed text.
        /// </summary>
        private void buttonEditCardNum_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var writeDialog = new CardSlideDialog())
            {
                if (writeDialog.ShowDialog(MainFormInstance.MainForm) == DialogResult.OK)
                {
                    buttonEditCardNum.Text = writeDialog.cardNum;
                }
            }
        }

        /// <summary>
        /// A card has either a price category or a type: choosing a category disables and clears
        /// the type combo, and clearing the category enables it again.
        /// </summary>
        private void completionPriceCategory_EditValueChanged(object sender, EventArgs e)
        {
            bool value = completionPriceCategory.EditValue == null;
            comboType.Enabled = value;
            if (!value)
            {
                comboType.SelectedItem = null;
            }
        }

        /// <summary>
        /// Builds the combo text for a customer, putting "-" in place of a missing phone or card
        /// number.
        /// </summary>
        private string GetCustomerInfo(Customer customer)
        {
            if (customer == null) throw new ArgumentNullException("customer");
            return string.Format(Resources.CustomerInfo,
                customer.Name,
                customer.Surname,
                customer.MainOrFirstPhone?.ToString() ?? "-",
                customer.CardNumber ?? "-");
        }

        /// <summary>
        /// Проверяем данные на верность
        /// </summary>
        private bool CheckData()
        {
            // Checks run in order and stop at the first failure: empty number, number already used
            // by another card, type (only when there is no price category), and then the owner
            // binding.
            errorProvider.ClearErrors();
            DiscountCardType type = (DiscountCardType)comboType.SelectedItem;
            // Only null or empty text counts as empty; text made only of spaces passes this check.
            if (IsEmptyCardNumber(buttonEditCardNum.Text))
            {
                errorProvider.SetError(buttonEditCardNum, Resources.CardNumberIsEmptyError);
                buttonEditCardNum.Focus();
                return false;
            }
            else if (ExistCardNumber(buttonEditCardNum.Text, cardRecord.Id))
            {
                errorProvider.SetError(buttonEditCardNum, Resources.CardNumberExistError);
                buttonEditCardNum.Focus();
                return false;
            }
            if (completionPriceCategory.EditValue == null && !CheckCardType(type))
            {
                return false;
            }
            // This last step can show confirmation boxes and save or delete data. It runs only
            // after all field checks have passed.
            if (!CheckCustomerCard())
            {
                return false;
            }
            return !errorProvider.HasErrors;
        }

        /// <summary>
        /// Проверяем верность указанного типа скидочной карты
        /// </summary>
        private bool CheckCardType(DiscountCardType cardType)
        {
            if (!IsDiscountCardType(cardType))
            {
                errorProvider.SetError(comboType, Resources.CardTypeIsEmptyError);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true when the owner binding may be saved. If the user cancels any confirmation,
        /// it returns false and the dialog stays open.
        /// </summary>
        private bool CheckCustomerCard()
        {
            if (DiscountCardSearcher.IsCardGroup(buttonEditCardNum.Text))
            {
                return true;
            }

            // Bound case: the selected customer must receive this card number, and any other card
            // already pointing to that customer is offered for deletion.
            if (checkEditBindToCustomerBRD.Checked)
            {
                //Извлечем владельца карты
                var ownerName = comboBoxOwnerName.EditValue as ValueWithDescription<Customer>;
                if (ownerName == null)
                {
                    errorProvider.SetError(comboBoxOwnerName, Resources.OwnerNameIsEmptyInfo);
                    comboBoxOwnerName.Focus();
                    return false;
                }

                var selectedCustomer = ownerName.Value;
                // The customer already holds exactly this number, so there is nothing to change.
                if (selectedCustomer.CardNumber == buttonEditCardNum.Text)
                {
                    return true;
                }

                // Finds another non-deleted card, excluding the card being edited, whose track
                // resolves to the selected customer. This runs a customer lookup for every card.
                var duplicateCard = (from c in (from card in EntityManager.INSTANCE.GetAllNotDeleted<DiscountCard>().Except(Card.AsSequence())
                                                select
                                                    new
                                                    {
                                                        card,
                                                        customer = GetCustomerByCardNumber(card.Track)
                                                    })
                                     where c.customer != null && c.customer.Id == selectedCustomer.Id
                                     select c.card).FirstOrDefault();

                if (duplicateCard != null)
                {
                    if (GuiUtil.ShowOkCancelMessageBox(this, string.Format(
                                                            Resources.DeleteDuplicateDiscountCardConfirmation,
                                                            duplicateCard.Track,
                                                            selectedCustomer.Name,
                                                            buttonEditCardNum.Text)) != DialogResult.OK)
                    {
                        return false;
                    }
                }

                //Если он не имеет номера, или владелец согласен заменить прежний номер карты на новый
                if (string.IsNullOrWhiteSpace(selectedCustomer.CardNumber) || GuiUtil.ShowOkCancelMessageBox(this, string.Format(
                    Resources.ReplaceCustomerCardNumberConfirmation,
                    selectedCustomer.Name,
                    selectedCustomer.CardNumber,
                    buttonEditCardNum.Text)) == DialogResult.OK)
                {
                    if (duplicateCard != null)
                    {
                        // The duplicate card is deleted through the users service only after the
                        // replacement has been accepted.
                        new AsyncCallHelper(this).Call(Data.ServiceClientFactory.UsersService.DeleteDiscountCard(duplicateCard));
                    }
                    selectedCustomer.CardNumber = buttonEditCardNum.Text;
                    BrdCommonEntitiesHelper.Save(selectedCustomer);
                    return true;
                }
            }
            else
            {
                // Unbound case: a customer who still holds this number would otherwise stay
                // linked, so the user is asked to clear the number from that customer.
                var customerByCardNumber = GetCustomerByCardNumber(buttonEditCardNum.Text);
                if (customerByCardNumber == null)
                {
                    return true;
                }
                if (GuiUtil.ShowOkCancelMessageBox(this, string.Format(Resources.CanUnlinkCustomerConfirmation,
                    customerByCardNumber.Name)) == DialogResult.OK)
                {
                    customerByCardNumber.CardNumber = string.Empty;
                    BrdCommonEntitiesHelper.Save(customerByCardNumber);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Проверяет пустоту номера карты
        /// </summary>
        private static bool IsEmptyCardNumber(string cardNumber)
        {
            return string.IsNullOrEmpty(cardNumber);
        }

        /// <summary>
        /// Проверяем скидочная ли карта
        /// </summary>
        internal static bool IsDiscountCardType(object cardType)
        {
            return cardType is DiscountCardType;
        }

        /// <summary>
        /// Проверяем, есть ли такая карта
        /// </summary>
        private static bool ExistCardNumber(string cardNum, Guid cardId)
        {
            return EntityManager.INSTANCE.GetAllNotDeleted<DiscountCard>(
                card => card.Id != cardId && card.Track == cardNum
                ).Any();
        }

        /// <summary>
        /// Подставляем владельца карты, если он есть
        /// </summary>
        private bool UpdateOwnerNameIfRequired()
        {
            if (DiscountCardSearcher.IsCardGroup(buttonEditCardNum.Text))
            {
                return false;
            }
            var customerByCardNumber = GetCustomerByCardNumber(buttonEditCardNum.Text);
            if (customerByCardNumber == null)
            {
                return false;
            }
            comboBoxOwnerName.EditValue = new ValueWithDescription<Customer>(GetCustomerInfo(customerByCardNumber), customerByCardNumber);
            comboBoxOwnerName.Update();
            return true;
        }

        /// <summary>
        /// Извлекает клиента на карту по номеру скидочной карты
        /// </summary>
        private static Customer GetCustomerByCardNumber(string cardTemplate) //cardTemplate - номер карты или шаблон с разделителями
        {
            if (string.IsNullOrWhiteSpace(cardTemplate))
            {
                return null;
            }
            return
                (
                    from c in BrdCommonEntitiesManager.Instance.GetAllCustomers() where !c.Deleted && !string.IsNullOrWhiteSpace(c.CardNumber)
                    where cardTemplate.Equals(c.CardNumber) || DiscountCardSearcher.IsMatch(cardTemplate, c.CardNumber)
                    select c
                ).FirstOrDefault();
        }

        /// <summary>
        /// Handles two kinds of button. Ellipsis edits the selected customer, and Right creates a
        /// customer named with the typed text. After either one, the list is reloaded and that
        /// customer is selected again with fresh description text.
        /// </summary>
        private void comboBoxOwnerName_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            Customer customer;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    // The cast assumes a customer item is selected; the edit button is shown only
                    // in that state.
                    var valueAfterAdd = (ValueWithDescription<Customer>)comboBoxOwnerName.SelectedItem;
                    if (!EditCustomer(valueAfterAdd.Value))
                    {
                        return;
                    }
                    UpdateComboBoxOwnerNameItems();
                    customer = valueAfterAdd.Value;
                    break;
                case ButtonPredefines.Right:
                    var addedCustomer = MakeNewCustomer(comboBoxOwnerName.Text);
                    if (addedCustomer == null)
                    {
                        return;
                    }
                    UpdateComboBoxOwnerNameItems();
                    customer = addedCustomer;
                    break;
                default:
                    return;
            }
            comboBoxOwnerName.SelectedItem = null; //иначе обновление значения может не произойти
            comboBoxOwnerName.SelectedItem = new ValueWithDescription<Customer>(GetCustomerInfo(customer), customer);
        }

        private static Customer MakeNewCustomer(string ownerName)
        {
            return new BrdCustomersController().AddCustomer(ownerName);
        }

        private static bool EditCustomer(Customer customer)
        {
            return new BrdCustomersController().EditRecord(customer.Id);
        }

        private void comboBoxOwnerName_EditValueChanged(object sender, EventArgs e)
        {
            UpdateVisibilityComboBoxOwnerNameButtons();
        }

        /// <summary>
        /// Refreshes the shared customer cache before rebuilding the items, so customers added or
        /// edited in other dialogs appear.
        /// </summary>
        private void UpdateComboBoxOwnerNameItems()
        {
            BrdCommonEntitiesManager.Instance.UpdateCustomers();
            var customerDescriptions = (from customer in BrdCommonEntitiesManager.Instance.GetAllCustomers().Where(c => !c.Deleted) select new ValueWithDescription<Customer>(GetCustomerInfo(customer), customer)).ToList();
            comboBoxOwnerName.Properties.Items.Clear();
            comboBoxOwnerName.Properties.Items.AddRange(customerDescriptions);
        }

        /// <summary>
        /// The buttons are used by index. Button 0 shows whenever binding is on. Button 1 shows
        /// only when binding is on and the selection is not a live customer. Button 2 shows only
        /// when binding is on and a non-deleted customer is selected. For example, with binding off
        /// all three are hidden.
        /// </summary>
        private void UpdateVisibilityComboBoxOwnerNameButtons()
        {
            bool bindToCustomer = checkEditBindToCustomerBRD.Checked;
            bool shouldBeButtonEdit = false;
            if (bindToCustomer)
            {
                var selectedCustomerWithDescription = comboBoxOwnerName.SelectedItem as ValueWithDescription<Customer>;
                shouldBeButtonEdit = selectedCustomerWithDescription != null && BrdCommonEntitiesManager.Instance.GetAllCustomers().Any(c => !c.Deleted && c.Equals(selectedCustomerWithDescription.Value));
            }
            comboBoxOwnerName.Properties.Buttons[0].Visible = bindToCustomer;
            comboBoxOwnerName.Properties.Buttons[1].Visible = bindToCustomer && !shouldBeButtonEdit;
            comboBoxOwnerName.Properties.Buttons[2].Visible = bindToCustomer && shouldBeButtonEdit;
        }

        private void checkEditBindToCustomerBRD_CheckedChanged(object sender, EventArgs e)
        {
            UpdateVisibilityComboBoxOwnerNameButtons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies localized layout from resources and wires the event
        /// handlers. The owner combo's three buttons are added here in the order that
        /// UpdateVisibilityComboBoxOwnerNameButtons relies on. The card number is limited to 64
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountCardEditor));
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.labelNumber = new DevExpress.XtraEditors.LabelControl();
            this.comboType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.buttonEditCardNum = new DevExpress.XtraEditors.ButtonEdit();
            this.labelCategory = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxOwnerName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.completionPriceCategory = new Brarovo.UI.Common.BrarovoCompletion();
            this.checkEditBindToCustomerBRD = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCardNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOwnerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completionPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBindToCustomerBRD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // comboType
            // 
            resources.ApplyResources(this.comboType, "comboType");
            this.comboType.Name = "comboType";
            this.comboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboType.Properties.Buttons"))))});
            this.comboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboType.EditValueChanged += new System.EventHandler(this.comboType_EditValueChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // buttonEditCardNum
            // 
            resources.ApplyResources(this.buttonEditCardNum, "buttonEditCardNum");
            this.buttonEditCardNum.Name = "buttonEditCardNum";
            this.buttonEditCardNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditCardNum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditCardNum.Properties.Mask.MaskType")));
            this.buttonEditCardNum.Properties.MaxLength = 64;
            this.buttonEditCardNum.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditCardNum_ButtonClick);
            this.buttonEditCardNum.EditValueChanged += new System.EventHandler(this.buttonEditCardNum_EditValueChanged);
            // 
            // labelCategory
            // 
            resources.ApplyResources(this.labelCategory, "labelCategory");
            this.labelCategory.Name = "labelCategory";
            // 
            // comboBoxOwnerName
            // 
            resources.ApplyResources(this.comboBoxOwnerName, "comboBoxOwnerName");
            this.comboBoxOwnerName.Name = "comboBoxOwnerName";
            this.comboBoxOwnerName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxOwnerName.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxOwnerName.Properties.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxOwnerName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBoxOwnerName_ButtonClick);
            this.comboBoxOwnerName.EditValueChanged += new System.EventHandler(this.comboBoxOwnerName_EditValueChanged);
            // 
            // completionPriceCategory
            // 
            this.completionPriceCategory.EnterMoveNextControl = true;
            resources.ApplyResources(this.completionPriceCategory, "completionPriceCategory");
            this.completionPriceCategory.Name = "completionPriceCategory";
            this.completionPriceCategory.Properties.AddIfNotExists = false;
            this.completionPriceCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.completionPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("completionPriceCategory.Properties.Buttons"))))});
            this.completionPriceCategory.Properties.CurrentObject = null;
            this.completionPriceCategory.Properties.DataModel = null;
            this.completionPriceCategory.Properties.DropDownRows = 13;
            this.completionPriceCategory.Properties.ExactNameDeletedITemsShow = true;
            this.completionPriceCategory.Properties.FirstColumnWidth = 20;
            this.completionPriceCategory.Properties.HotTrackItems = false;
            this.completionPriceCategory.Properties.ImmediatePopup = true;
            this.completionPriceCategory.Properties.NullText = resources.GetString("completionPriceCategory.Properties.NullText");
            this.completionPriceCategory.Properties.ShowAddButton = false;
            this.completionPriceCategory.Properties.ShowEditButton = false;
            this.completionPriceCategory.Properties.ShowFooter = false;
            this.completionPriceCategory.Properties.ShowHeader = false;
            this.completionPriceCategory.Properties.ShowPopupShadow = false;
            this.completionPriceCategory.Properties.SortData = true;
            this.completionPriceCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.completionPriceCategory.Properties.ValidateOnEnterKey = true;
            this.completionPriceCategory.EditValueChanged += new System.EventHandler(this.completionPriceCategory_EditValueChanged);
            // 
            // checkEditBindToCustomerBRD
            // 
            resources.ApplyResources(this.checkEditBindToCustomerBRD, "checkEditBindToCustomerBRD");
            this.checkEditBindToCustomerBRD.Name = "checkEditBindToCustomerBRD";
            this.checkEditBindToCustomerBRD.Properties.Caption = resources.GetString("checkEditBindToCustomerBRD.Properties.Caption");
            this.checkEditBindToCustomerBRD.CheckedChanged += new System.EventHandler(this.checkEditBindToCustomerBRD_CheckedChanged);
            // 
            // DiscountCardEditor
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.checkEditBindToCustomerBRD);
            this.Controls.Add(this.comboBoxOwnerName);
            this.Controls.Add(this.completionPriceCategory);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.buttonEditCardNum);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscountCardEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.comboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCardNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOwnerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completionPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBindToCustomerBRD.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
