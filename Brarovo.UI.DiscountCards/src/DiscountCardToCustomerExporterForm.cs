/*
 * Lists non-deleted discount cards whose track matches no non-deleted customer's card number,
 * optionally splits each owner name into name and surname, and binds the rows to the grid for
 * ticking. discountCardRecords is the shared state: FillDiscountCardsGrid rebuilds it whenever a
 * split option changes, and the select-all buttons and grid checkboxes change only IsSelected. On
 * OK the ticked rows become Customer objects that the caller reads from NewCustomers once the
 * dialog returns OK.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using System.Drawing;
using DevExpress.XtraBars;

using Brarovo.Common;
using Brarovo.Common.DiscountCards;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.BrdCustomers;
using Brarovo.Common.Ui;

namespace Brarovo.UI.DiscountCards
{
    public sealed partial class DiscountCardToCustomerExporterForm : Form
    {
        /// <summary>
        /// Only a single space separates words, so two spaces in a row produce an empty word in the
        /// split.
        /// </summary>
        private const char SeparationChar = ' ';

        public DiscountCardToCustomerExporterForm()
        {
            InitializeComponent();
            // At design time the form only lays out its controls and loads no card or customer
            // data.
            if (VsHelper.IsDesigntime)
                return;

            FillDiscountCardsGrid();
        }

        private void FillDiscountCardsGrid()
        {
            // Ticks are carried over by card number, so a refill after an option change keeps the
            // user's choices. Tracks must be distinct, because ToDictionary takes them as keys.
            var prevSelectedCards = discountCardRecords.ToDictionary(discountCardRecord => discountCardRecord.CardNumber, discountCardRecord => discountCardRecord.IsSelected);

            discountCardRecords.Clear();

            // Customers are reloaded first, so cards already linked to a recently added customer
            // are left out.
            BrdCommonEntitiesManager.Instance.UpdateCustomers();

            var customers = BrdCommonEntitiesManager.Instance.GetAllCustomers().Where(c => !c.Deleted && !string.IsNullOrWhiteSpace(c.CardNumber));
            // A card is dropped if its track and a customer's card number match in either
            // direction through DiscountCardSearcher.IsMatch, or are equal. The customers query is
            // re-run for every card, and the rows are ordered by owner name.
            var discountCard = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCard>().Where(card => !card.Track.IsNullOrWhiteSpace() && !customers.Any(c => DiscountCardSearcher.IsMatch(card.Track, c.CardNumber) || DiscountCardSearcher.IsMatch(c.CardNumber, card.Track) || card.Track == c.CardNumber)).OrderBy(dct => dct.NameLocal);

            bool isSepareteOwnerNamePerform = checkEditSeparateOwnerName.Checked;
            // Index 0 is the first-word option, so the word that goes to surname is the first
            // word; otherwise it is the last word.
            bool isFirstWordSelected = isSepareteOwnerNamePerform && comboBoxOwnerNameSeparateWay.SelectedIndex == 0;

            foreach (var card in discountCard)
            {
                string firstValue, secondValue;
                var ownerName = card.NameLocal.TrimEnd();

                if (isSepareteOwnerNamePerform)
                {
                    if (ownerName.Contains(SeparationChar))
                    {
                        var splitValues = ownerName.Split(SeparationChar);
                        secondValue = isFirstWordSelected ? splitValues.FirstOrDefault() : splitValues.LastOrDefault();
                        // Worked example, "Smith John Paul" (length 15): with first word, surname
                        // is "Smith" and name is Substring(6, 9) = "John Paul". With last word,
                        // surname is "Paul" and name is Substring(0, 10) = "Smith John". TrimEnd
                        // above keeps the last word from being empty.
                        firstValue = isFirstWordSelected ? ownerName.Substring(secondValue.Length + 1, ownerName.Length - secondValue.Length - 1) : ownerName.Substring(0, ownerName.Length - secondValue.Length - 1);
                    }
                    else
                    {
                        // A single word goes wholly into surname in first-word mode and wholly
                        // into name in last-word mode.
                        firstValue = isFirstWordSelected ? string.Empty : ownerName;
                        secondValue = isFirstWordSelected ? ownerName : string.Empty;
                    }
                }
                else
                {
                    // Without splitting, the untrimmed owner name goes whole into the name field.
                    firstValue = card.NameLocal;
                    secondValue = string.Empty;
                }

                bool isSelected;
                // TryGetValue leaves isSelected false when the card was not listed before, so new
                // cards start unticked.
                prevSelectedCards.TryGetValue(card.Track, out isSelected);

                discountCardRecords.Add(new DiscountCardRecord(card.Track, card.NameLocal, firstValue, secondValue, isSelected));
            }
            gdDiscountCards.DataSource = discountCardRecords;
            gdDiscountCards.RefreshDataSource();
        }

        private readonly IList<Customer> newCustomers = new List<Customer>();
        public IEnumerable<Customer> NewCustomers
        {
            get { return newCustomers; }
        }

        /// <summary>
        /// Запись экспортруемой карты со всеми необходимыми полями
        /// </summary>
        public sealed class DiscountCardRecord
        {
            public DiscountCardRecord(string cardNumber, string ownerName, string name, string surname, bool isSelected)
            {
                this.cardNumber = cardNumber;
                this.ownerName = ownerName;
                this.name = name;
                this.surname = surname;
                IsSelected = isSelected;
            }

            private readonly string cardNumber;
            public string CardNumber => cardNumber;

            private readonly string ownerName;
            public string OwnerName => ownerName;

            private readonly string name;
            public string Name => name;

            private readonly string surname;
            public string Surname => surname;

            public bool IsSelected { get; set; }
        }

        /// <summary>
        /// Список отбираемых карт
        /// </summary>
        private readonly IList<DiscountCardRecord> discountCardRecords = new List<DiscountCardRecord>();

        #region Обработчики формы

        /// <summary>
        /// Нажатие кнопки "ОК"
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            foreach (var card in discountCardRecords.Where(card => card.IsSelected)) {
                // Only ticked rows become customers, with the track as card number and consent
                // left null. They are only collected into NewCustomers here.
                newCustomers.Add(new Customer { PersonalDataConsent = default(bool?), PersonalDataStatus = PersonalDataStatus.PROVIDED, Name = card.Name, Surname = card.Surname, CardNumber = card.CardNumber });
            }
            // DialogResult is set before Close so that the ShowDialog caller sees OK and reads
            // NewCustomers.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Нажатие кнопки "разделить поля"
        /// </summary>
        private void checkEditSeparateOwnerName_CheckedChanged(object sender, EventArgs e)
        {
            FillDiscountCardsGrid();
        }

        private void comboBoxOwnerNameSepareteWay_SelectedValueChanged(object sender, EventArgs e)
        {
            FillDiscountCardsGrid();
        }

        /// <summary>
        ///     Нажатие на кнопку "Включить все"
        /// </summary>
        private void barButtonSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (var card in discountCardRecords) {
                card.IsSelected = true;
            }

            // The records send no change notifications, so the grid must be refreshed to show the
            // new checkbox values.
            gdDiscountCards.RefreshDataSource();
        }

        /// <summary>
        ///     Нажатие на кнопку "Исключить все"
        /// </summary>
        private void barButtonUnselectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            foreach (var card in discountCardRecords) {
                card.IsSelected = false;
            }

            // Refresh for the same reason as in select-all.
            gdDiscountCards.RefreshDataSource();
        }

        #endregion Обработчики формы

        #region Popup-menu под правой кнопкой

        /// <summary>
        ///     Показывает popup-menu для кнопки actions под правой кнопкой мыши
        /// </summary>
        /// <param name="location"> Координаты отображения </param>
        private void ShowPopupActions(Point location)
        {
            popupMenuButtonActions.ShowPopup(location);
        }

        /// <summary>
        ///     Обработка нажатия мышкой на таблице карт: правая кнопка показывает popup-menu
        /// </summary>
        [SuppressMessage("UectCSharpCoding.Semantic.General", "US0061:MethodParameterValidationCheck", Justification = "e и sender не могут быть null."), SuppressMessage("UectCSharpCoding.Semantic.General", "US0061:MethodParameterValidationCheck", Justification = "Параметры не могут быть null")]
        private void gdDiscountCards_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) {
                // MousePosition is in screen coordinates, which the popup menu expects.
                ShowPopupActions(MousePosition);
            }
        }

        #endregion Popup-menu под правой кнопкой
    }
}
