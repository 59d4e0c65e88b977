/*
 * Shows discount cards in a grid and keeps two local lists in step with entity change events:
 * `cardList` is the grid's data source, and `cardTypeList` holds the card types. The add, edit,
 * delete and restore actions do not touch `cardList` themselves. They send asynchronous service
 * calls, and the grid changes when the matching `DiscountCard` event reaches
 * `DiscountCardChanged`. `SetData` must run before any card type event arrives, because
 * `cardTypeList` is null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.Common.ControlExtentions;
using Brarovo.UI.PrintTemplates;
using Brarovo.UI.PrintTemplates.Documents.DiscountCards;
using Brarovo.UI.DiscountCards.Properties;

namespace Brarovo.UI.DiscountCards
{
    public partial class DiscountCardList : XtraUserControl
    {
        /// <summary>
        /// Null until `SetData` assigns a copy of the supplied types.
        /// </summary>
        List<DiscountCardType> cardTypeList;
        /// <summary>
        /// Tracks whether the card type column is currently grouped, so `sbGroup_Click` can toggle
        /// it.
        /// </summary>
        bool isGroup = false;
        
        public List<DiscountCardType> CardTypeList { get { return cardTypeList; } }
        private bool ShowDeleted { get { return checkShowDeleted.Checked; } }
        /// <summary>
        /// This one instance is bound as the grid's data source; `SetData` clears and refills it
        /// rather than replacing it.
        /// </summary>
        readonly CardList cardList = new CardList();
        /// <summary>
        /// Returns the records for all rows selected in the multi-select grid view.
        /// </summary>
        private IEnumerable<DiscountCardRecord> SelectedDiscountCards
        {
            get
            {
                return gridView.GetSelectedRecords<DiscountCardRecord>();
            }
        }

        //Allowed symbols for card edit
        const string validCardNumberChars = "=*?";

        /// <summary>
        /// `InitializeComponent` must run first, because the filter hook, listeners and search
        /// columns below use controls it creates.
        /// </summary>
        public DiscountCardList()
        {
            InitializeComponent();
            gridView.ActiveFilter.Changed += ActiveFilter_Changed;

            this.SubscribeEntityListener<DiscountCard>(DiscountCardChanged);
            this.SubscribeEntityListener<DiscountCardType>(DiscountCardTypeChanged);

            gridControlDiscount.UpdateSettings();

            searchTextEdit.Add(colcardNum);
            searchTextEdit.Add( colownerName );
        }

        /// <summary>
        /// After the export form closes with OK, each new customer is saved through its own
        /// asynchronous call; on cancel nothing is saved.
        /// </summary>
        void barButtonSalesSelectedSessions_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var exporter = new DiscountCardToCustomerExporterForm())
            {
                if (exporter.ShowDialog() != DialogResult.OK)
                    return;

                foreach (Customer customer in exporter.NewCustomers)
                {
                    var callCustomer = ServiceClientFactory.CustomerService.SaveCustomer(customer);
                    new AsyncCallHelper(this).Call(callCustomer);
                }
            }
        }

        #region grid methods

        /// <summary>
        /// Applies one card event to `cardList`. With show-deleted on, a DELETE or a deleting
        /// UPDATE keeps the record so it can be drawn struck out. With it off, such a record is
        /// removed. An UPDATE for a non-deleted card that is not in the list adds it, for example
        /// after it has been restored. Begin and End data update are paired in try/finally so the
        /// grid is released even if a step throws.
        /// </summary>
        void DiscountCardChanged(DiscountCard card, EntityEventType eventType)
        {
            gridView.BeginDataUpdate();
            try
            {
                if(cardList == null) return;
                var record = cardList.GetRecordByCard(card);

                switch (eventType)
                {
                    case EntityEventType.INSERT:
                        if (record == null)
                            cardList.Add(new DiscountCardRecord(card));
                        break;
                    case EntityEventType.DELETE:
                        if(record != null && !ShowDeleted)
                            cardList.Remove(record);
                        break;

                    case EntityEventType.UPDATE:
                        if (card.Deleted && record != null && !ShowDeleted)
                        {
                            cardList.Remove(record);
                        }
                        else if (!card.Deleted && record == null)
                        {
                            cardList.Add(new DiscountCardRecord(card));
                        }
                        break;
                }

                gridView.RefreshData();
                // Printing is possible only while at least one record is loaded.
                EnablePrintButton(cardList.Count > 0);
            }
            finally
            {
                gridView.EndDataUpdate();
            }
            
        }

        /// <summary>
        /// Keeps `cardTypeList` to types that are cards and not deleted. INSERT adds a card type
        /// without checking for a duplicate id, while UPDATE adds or removes by matching the id.
        /// </summary>
        void DiscountCardTypeChanged(DiscountCardType cardType, EntityEventType eventType)
        {
            gridView.BeginDataUpdate();
            try
            {
                switch (eventType)
                {
                    case EntityEventType.INSERT:
                        if (cardType.IsCard)
                        {
                            cardTypeList.Add(cardType);
                        }
                        break;
                    case EntityEventType.UPDATE:
                        // Example: an UPDATE that marks a listed type Deleted finds it here by id
                        // and removes it below; an UPDATE that makes an unlisted type `IsCard` and
                        // not deleted adds it.
                        DiscountCardType cardTypeInSetup = cardTypeList.FirstOrDefault(cardTypeInList => cardTypeInList.Id.Equals(cardType.Id));
                        if (cardTypeInSetup == null && !cardType.Deleted && cardType.IsCard)
                        {
                            cardTypeList.Add(cardType);
                        }
                        else
                        {
                            if (cardTypeInSetup != null && (cardType.Deleted || !cardType.IsCard))
                            {
                                cardTypeList.Remove(cardTypeInSetup);
                            }
                        }

                        break;
                    case EntityEventType.DELETE:
                        DiscountCardType cardTypeToDelete = cardTypeList.FirstOrDefault(cardTypeInList => cardTypeInList.Id.Equals(cardType.Id));
                        if (cardTypeToDelete != null)
                        {
                            cardTypeList.Remove(cardTypeToDelete);
                        }
                        break;
                }

                gridView.RefreshData();
            }
            finally
            {
                gridView.EndDataUpdate();
            }

        }

        /// <summary>
        /// Rebuilds `cardList` from the given cards, skipping deleted ones unless show-deleted is
        /// checked. The types are copied into a new list, so later events do not change the
        /// caller's list.
        /// </summary>
        public void SetData(IList<DiscountCard> list, IList<DiscountCardType> cardTypes)
        {
            cardList.Clear();

            foreach (DiscountCard cardData in list)
            {
                if (!ShowDeleted)
                {
                    if (!cardData.Deleted)
                    {
                        cardList.Add(new DiscountCardRecord(cardData));
                    }
                }
                else
                {
                    cardList.Add(new DiscountCardRecord(cardData));
                }
            }

            cardTypeList = new List<DiscountCardType>(cardTypes);

            gridControlDiscount.DataSource = cardList;
            EnablePrintButton(cardList.Count > 0);
        }
        #endregion

        #region button methods

        /// <summary>
        /// `Columns[2]` is the card type column, by the designer's column order. A `GroupIndex` of
        /// 0 makes it the first grouping level, and -1 removes the grouping.
        /// </summary>
        private void sbGroup_Click(object sender, EventArgs e)
        {
            int ind = isGroup ? -1 : 0;
            gridView.Columns[2].GroupIndex = ind;
            isGroup = !isGroup;
            sbGroup.Text = isGroup ? Properties.Resources.UnGroup : Properties.Resources.Group;
        }

        /// <summary>
        /// Only selected records that are already deleted are restored. A record with no price
        /// category whose type is not a discount card type is skipped, and its number is collected.
        /// The skipped numbers are joined with ", ", for example "100, 205", into one error message
        /// shown after the valid restores are sent.
        /// </summary>
        private void RestoreSelectedItems()
        {
            var selectedCardsForRestore = SelectedDiscountCards.Where(card => card.Deleted);
            var failedRestoreCards = new List<string>();
            foreach (var record in selectedCardsForRestore)
            {
                if ((record.PriceCategory == null)
                    && (!DiscountCardEditor.IsDiscountCardType(record.CardType)))
                {
                    failedRestoreCards.Add(record.Number);
                    continue;
                }

                new AsyncCallHelper(this).Call(ServiceClientFactory.UsersService.UndeleteDiscountCard(record.Card));
            }
            if (failedRestoreCards.Count > 0)
            {
                var relatedCardsListBuilder = new StringBuilder();
                for (var i = 0; i < failedRestoreCards.Count; i++)
                {
                    if (i > 0)
                    {
                        relatedCardsListBuilder.Append(", ");
                    }
                    relatedCardsListBuilder.Append(failedRestoreCards[i]);
                }
                GuiUtil.ShowErrorMessage(this,
                    String.Format(Resources.DiscountCardListFailedRestoreCards, relatedCardsListBuilder));
            }
        }

        /// <summary>
        /// Returns true when a different card, by id, in `cardList` already uses the number.
        /// Excluding `cardId` lets an edited card keep its own number. Cards that are not loaded,
        /// such as deleted ones while show-deleted is off, are not checked.
        /// </summary>
        public bool ExistCardNumber(String cardNUmber, Guid cardId)
        {
            return cardList.FirstOrDefault(c => c.Number == cardNUmber && c.Id != cardId) != null;
        }

        private void sbDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        private void sbRestore_Click(object sender, EventArgs e)
        {
            RestoreSelectedItems();
        }

        /// <summary>
        /// Card number KeyPress
        /// </summary>
        private void CardNumberEdit_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through control keys such as backspace, digits, and the symbols in
            // `validCardNumberChars`; setting `Handled` suppresses every other character.
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || validCardNumberChars.Contains(e.KeyChar))
                return;
            e.Handled = true;
        }

        /// <summary>
        /// Records that are already deleted, or whose card id is `Guid.Empty`, are dropped first.
        /// For one card, the confirmation names its track, name and type; for several, it gives
        /// only the count. Nothing is removed locally here.
        /// </summary>
        void DeleteSelectedItems()
        {
            var selectedCards = SelectedDiscountCards.Where(card => !card.Deleted && (card.Card.Id != Guid.Empty)).ToList();
            var selectedDiscounts = selectedCards.Select(c => c.Card).ToList();

            if (!selectedCards.Any())
                return;

            var question = selectedCards.Count == 1 ? string.Format(Properties.Resources.DiscountCardListDeleteCardConfirmation,
                selectedDiscounts.Single().Track, selectedDiscounts.Single().NameLocal, selectedDiscounts.Single().Type) : String.Format(UI.Common.Properties.Resources.ConfirmDeletionForAllSelectedRecords, selectedCards.Count);
            var caption = selectedCards.Count == 1 ? Properties.Resources.DiscountCardListDeleteCardConfirmButtonCaption : UI.Common.Properties.Resources.DeleteActionCaption;
            var yesCaption = selectedCards.Count == 1 ? UI.Common.Properties.Resources.YesButtonCaption : UI.Common.Properties.Resources.Delete;
            if (UI.Common.Helpers.GuiUtil.ShowConfirmationDialog(this,
                question,
                caption,
                yesCaption) != DialogResult.Yes) return;

            new AsyncCallHelper(this).Call(ServiceClientFactory.UsersService.DeleteDiscountCards(selectedDiscounts));
        }

        /// <summary>
        /// The company name is used when the configuration is a chain, otherwise the legal name.
        /// Rows are taken from the grid, and the date is today's date in short format.
        /// </summary>
        private void simpleButtonPrint_Click(object sender, EventArgs e)
        {
            string companyTitle = VisualConfiguration.INSTANCE.IsChain ? Brarovo.Common.CompanySetup.INSTANCE.CompanyName : Brarovo.Common.CompanySetup.INSTANCE.LegalName;
            var templateProperties = new DiscountCardsTemplateProperties(companyTitle, DateTime.Now.ToShortDateString());
            var templateItems = gridControlDiscount.GetRows<DiscountCardRecord>(false).Select(
                c => new DiscountCardsTemplateItem(c.Number, c.OwnerName, c.CardTypeName)).ToList();
            using (var templateContainer = new DiscountCardsTemplateContainer(templateProperties, templateItems))
                PrintTemplateProvider.Instance.ShowReport(templateContainer, false);
        }

        /// <summary>
        /// Opens the editor on a fresh record and sends a create call only when the dialog returns
        /// OK.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            using (var editor = new DiscountCardEditor(new DiscountCardRecord()))
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    var asyncCall = ServiceClientFactory.UsersService.CreateDiscountCard(new ByValue<DiscountCard>(editor.Card));
                    new AsyncCallHelper(this).Call(asyncCall);
                }
            }
        }

        /// <summary>
        /// The grid's focused row handle is mapped to a data source index, because sorting and
        /// grouping make the row order differ from `cardList` order. A negative handle or index, as
        /// on a group row, means there is no card to edit.
        /// </summary>
        private void gridView_DoubleClick(object sender, EventArgs e)
        {
            if (cardList == null || gridView.FocusedRowHandle < 0 || gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle) < 0) return;

            using (var editor = new DiscountCardEditor(cardList[gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle)]))
            {
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    var asyncCall = ServiceClientFactory.UsersService.UpdateDiscountCard(new ByValue<DiscountCard>(editor.Card));
                    new AsyncCallHelper(this).Call(asyncCall);
                }
            }
        }

        /// <summary>
        /// Delete and Restore are enabled only when the focused row maps to a real data row; group
        /// rows and an empty grid leave them disabled.
        /// </summary>
        private void gridView_FocusedDataRecordChanged(object sender, FocusedDataRecordChangedEventArgs e)
        {
            sbDelete.Enabled = e.FocusedRowHandle < 0 || gridView.GetDataSourceRowIndex(e.FocusedRowHandle) < 0 ? false : true;
            sbRestore.Enabled = e.FocusedRowHandle < 0 || gridView.GetDataSourceRowIndex(e.FocusedRowHandle) < 0 ? false : true;
        }

        #endregion

        #region textbox filter

        private void sbClear_Click(object sender, EventArgs e)
        {
            searchTextEdit.Text = String.Empty;
        }

        /// <summary>
        /// Runs on every grid filter change, so the clear button tracks whether any search text is
        /// present.
        /// </summary>
        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            sbClear.Enabled = searchTextEdit.Text != String.Empty;
        }

        #endregion

        #region visual clue for deleted discount cards
        /// <summary>
        /// Reloads every card, including deleted ones, and only non-deleted types. `SetData` then
        /// filters the cards by the new checkbox state, and the Deleted column is shown only while
        /// deleted cards are listed.
        /// </summary>
        private void checkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            SetData(EntityManager.INSTANCE.GetAll<DiscountCard>(), EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>());
            gridView.Columns.ColumnByFieldName("Deleted").Visible = ShowDeleted;
        }

        /// <summary>
        /// Each cell of a deleted record is drawn struck out.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var record = gridView.GetRow<DiscountCardRecord>(e.RowHandle);
            e.StrikeOutDeletable(record);
        }
        #endregion

        /// <summary>
        /// Enables or disables the "print" button
        /// </summary>
        private void EnablePrintButton(bool enable)
        {
            simpleButtonPrint.Enabled = enable;
        }

        /// <summary>
        /// The Delete key runs the same path as the delete button, including its confirmation.
        /// </summary>
        private void gridControlDiscount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedItems();
            }
        }

        /// <summary>
        /// Shows the actions menu, which holds the export item, below the actions button.
        /// </summary>
        private void buttonActions_Click(object sender, EventArgs e)
        {
            popupMenuActions.PopupUnder(buttonActions.Parent, buttonActions);
        }
    }
}
