using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Brarovo;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.BrdCustomers;
using Brarovo.UI.Common;
using Brarovo.UI.Common.CardProcessing;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.DiscountCards;
using Data.Tests;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Grid;
using Stimulsoft.Report.Viewer;
using Xunit;

namespace DiscountCards.Tests
{
    /// <summary>
    /// The discount-card list (003) as the start program's menu opens it, with its editor, card dialog, exporter and
    /// print, against the server stand-in and the cards, types and customers of its Seed.txt.
    /// </summary>
    public class DiscountCardsTests : IDisposable
    {
        private readonly ServerRun run = new ServerRun();
        private readonly MainForm mainForm = new MainForm();
        private readonly Form listForm;
        private readonly DiscountCardList list;

        public DiscountCardsTests()
        {
            EntityManager.INSTANCE = new EntityManager();
            MainFormInstance.MainForm = mainForm;
            mainForm.Show();
            mainForm.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Дисконтные карты").PerformClick();
            listForm = mainForm.OwnedForms.Single();
            list = (DiscountCardList)listForm.Controls[0];
            Application.DoEvents();
        }

        public void Dispose()
        {
            listForm.Dispose();
            mainForm.Dispose();
            run.Dispose();
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().Single();
        }

        private static string Text(string key)
        {
            return (string)typeof(DiscountCardList).Assembly.GetType("Brarovo.UI.DiscountCards.Properties.Resources")
                .GetProperty(key, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static string Error(DiscountCardEditor editor, string control)
        {
            return ((DXErrorProvider)Field(editor, "errorProvider")).GetError(Find<Control>(editor, control));
        }

        private static void Choose(ComboBoxEdit combo, Func<object, bool> item)
        {
            combo.SelectedItem = combo.Properties.Items.Cast<object>().Single(item);
        }

        private static void PressButton(ButtonEdit edit, string glyphKind)
        {
            var index = edit.Properties.Buttons.FindIndex(b => b.Kind.ToString() == glyphKind);
            edit.Controls.OfType<Button>().Reverse().ElementAt(index).PerformClick();
        }

        private GridView View
        {
            get { return (GridView)Find<BrarovoGrid>(list, "gridControlDiscount").MainView; }
        }

        private List<DiscountCardRecord> Rows()
        {
            return Enumerable.Range(0, View.RowCount).Select(handle => (DiscountCardRecord)View.GetRow(handle)).ToList();
        }

        private string Shown()
        {
            return string.Join("; ", Rows().Select(r => r.Number + " " + r.OwnerName + " " + r.CardTypeName));
        }

        private int Handle(string number)
        {
            return Rows().FindIndex(r => r.Number == number);
        }

        private void Select(params string[] numbers)
        {
            var grid = Find<BrarovoGrid>(list, "gridControlDiscount");
            View.FocusedRowHandle = Handle(numbers[0]);
            grid.ClearSelection();
            foreach (var number in numbers)
                grid.Rows[Handle(number)].Selected = true;
        }

        /// <summary>
        /// Runs what opens the windows that the dialogs answer, and checks that each was answered.
        /// </summary>
        private static void Run(Dialogs dialogs, Action action)
        {
            using (dialogs)
            {
                action();
                Application.DoEvents();
                if (dialogs.Failure != null)
                    throw new Exception("A window's answer failed", dialogs.Failure);
                Assert.Equal(0, dialogs.Pending);
            }
        }

        private void DoubleClick(string number)
        {
            View.FocusedRowHandle = Handle(number);
            typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Find<BrarovoGrid>(list, "gridControlDiscount"), new object[] { new DataGridViewCellMouseEventArgs(0, Handle(number), 5, 5, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
        }

        private void Click(string button)
        {
            Find<Button>(list, button).PerformClick();
        }

        private DiscountCard ServerCard(string track)
        {
            return run.Store.All<DiscountCard>().Single(c => c.Track == track);
        }

        private Customer ServerCustomer(string name)
        {
            return run.Store.All<Customer>().Single(c => c.Name == name);
        }

        [Fact]
        public void ListsSearchesGroupsAndShowsDeletedCards()
        {
            Assert.Equal("7780000000011 Elena Volkova Silver 5%; 7780000000022 Ivanov Sergey Petrovich Gold 10%; 7780000000033 Olga Smirnova Wholesale", Shown());

            var search = Find<SearchTextEdit>(list, "searchTextEdit");
            search.Text = "SMIR";
            Assert.Equal("7780000000033 Olga Smirnova Wholesale", Shown());
            Assert.True(Find<Button>(list, "sbClear").Enabled);
            search.Text = "022";
            Assert.Equal("7780000000022 Ivanov Sergey Petrovich Gold 10%", Shown());
            Click("sbClear");
            Assert.Equal(3, Rows().Count);
            Assert.False(Find<Button>(list, "sbClear").Enabled);

            Click("sbGroup");
            Assert.Equal(new[] { "Olga Smirnova", "Ivanov Sergey Petrovich", "Elena Volkova" }, Rows().Select(r => r.OwnerName));
            Assert.Equal(Text("UnGroup"), Find<Button>(list, "sbGroup").Text);
            Click("sbGroup");
            Assert.Equal(Text("Group"), Find<Button>(list, "sbGroup").Text);

            Find<CheckEdit>(list, "checkShowDeleted").Checked = true;
            Assert.Equal(new[] { "7780000000044", "7780000000011", "7780000000022", "7780000000055", "7780000000033" }, Rows().Select(r => r.Number));
            Assert.Equal(new[] { true, false, false, true, false }, Rows().Select(r => r.Deleted));
            Assert.True(View.Columns.ColumnByFieldName("Deleted").Visible);
        }

        [Fact]
        public void AddsACardWhoseNumberIsReadBySwiping()
        {
            Run(new Dialogs()
                .Then<DiscountCardEditor>(editor =>
                {
                    PressButton(Find<ButtonEdit>(editor, "buttonEditCardNum"), "Ellipsis");
                    Choose(Find<ComboBoxEdit>(editor, "comboType"), type => type.ToString() == "Gold 10%");
                    Find<ComboBoxEdit>(editor, "comboBoxOwnerName").Text = "Petr Sidorov";
                    Find<Button>(editor, "buttonOK").PerformClick();
                })
                .Then<CardSlideDialog>(dialog => CardSlideDialog.OnCardRolled(this,
                    new EventArgs<MagnetTrackData>(new MagnetTrackData(null, ";7780000000099=2612?", null, "7780000000099=2612")))),
                () => Click("buttonAdd"));

            var card = ServerCard("7780000000099=2612");
            Assert.Equal(("Petr Sidorov", "Gold 10%", false), (card.NameLocal, card.Type.NameLocal, card.Deleted));
            Assert.Contains("7780000000099=2612 Petr Sidorov Gold 10%", Shown());
        }

        [Fact]
        public void EditorRefusesAnEmptyOrTakenNumberAndACardWithNeitherTypeNorPriceCategory()
        {
            Run(new Dialogs().Then<DiscountCardEditor>(editor =>
                {
                    var number = Find<ButtonEdit>(editor, "buttonEditCardNum");
                    var ok = Find<Button>(editor, "buttonOK");
                    var type = Find<ComboBoxEdit>(editor, "comboType");
                    Choose(type, t => t.ToString() == "Silver 5%");
                    Find<CheckEdit>(editor, "checkEditBindToCustomerBRD").Checked = true;
                    ok.PerformClick();
                    Assert.Equal(Text("CardNumberIsEmptyError"), Error(editor, "buttonEditCardNum"));
                    Assert.Equal(string.Empty, Error(editor, "comboBoxOwnerName"));
                    Find<CheckEdit>(editor, "checkEditBindToCustomerBRD").Checked = false;

                    number.Text = "7780000000022";
                    ok.PerformClick();
                    Assert.Equal(Text("CardNumberExistError"), Error(editor, "buttonEditCardNum"));

                    number.Text = "7780000000100";
                    type.SelectedItem = null;
                    ok.PerformClick();
                    Assert.Equal(Text("CardTypeIsEmptyError"), Error(editor, "comboType"));
                    Assert.True(editor.Visible);

                    var category = Find<BrarovoCompletion>(editor, "completionPriceCategory");
                    category.EditValue = EntityManager.INSTANCE.GetAll<ClientPriceCategory>().Single(c => c.NameLocal == "Wholesale");
                    Assert.False(type.Enabled);
                    ok.PerformClick();
                }),
                () => Click("buttonAdd"));

            var card = ServerCard("7780000000100");
            Assert.Equal(("Wholesale", null), (card.PriceCategory.NameLocal, card.Type));
            Assert.Equal(4, run.Store.All<DiscountCard>().Count(c => !c.Deleted));
        }

        [Fact]
        public void EditingBindsTheCardToACustomerWhoseOtherCardIsDeleted()
        {
            var messages = new List<string>();
            Run(new Dialogs()
                .Then<DiscountCardEditor>(editor =>
                {
                    Find<CheckEdit>(editor, "checkEditBindToCustomerBRD").Checked = true;
                    Choose(Find<ComboBoxEdit>(editor, "comboBoxOwnerName"), item => ((ValueWithDescription<Customer>)item).Value.Name == "Elena");
                    Find<Button>(editor, "buttonOK").PerformClick();
                    Assert.False(ServerCard("7780000000011").Deleted);
                    Find<Button>(editor, "buttonOK").PerformClick();
                })
                .ThenMessage(DialogResult.OK)
                .ThenMessage(DialogResult.Cancel)
                .ThenMessage(DialogResult.OK, messages.Add)
                .ThenMessage(DialogResult.OK, messages.Add),
                () => DoubleClick("7780000000022"));

            Assert.Equal(new[]
            {
                string.Format(Text("DeleteDuplicateDiscountCardConfirmation"), "7780000000011", "Elena", "7780000000022"),
                string.Format(Text("ReplaceCustomerCardNumberConfirmation"), "Elena", "7780000000011", "7780000000022")
            }, messages);
            Assert.True(ServerCard("7780000000011").Deleted);
            Assert.Equal("7780000000022", ServerCustomer("Elena").CardNumber);
            Assert.Equal("Elena Volkova", ServerCard("7780000000022").NameLocal);
            Assert.Equal("7780000000022 Elena Volkova Gold 10%; 7780000000033 Olga Smirnova Wholesale", Shown());
        }

        [Fact]
        public void EditingTheTypeOfACardThatItsCustomerHoldsKeepsItBound()
        {
            Run(new Dialogs().Then<DiscountCardEditor>(editor =>
                {
                    Assert.True(Find<CheckEdit>(editor, "checkEditBindToCustomerBRD").Checked);
                    Choose(Find<ComboBoxEdit>(editor, "comboType"), type => type.ToString() == "Gold 10%");
                    Find<Button>(editor, "buttonOK").PerformClick();
                }),
                () => DoubleClick("7780000000011"));

            Assert.Equal("Gold 10%", ServerCard("7780000000011").Type.NameLocal);
            Assert.Equal("7780000000011", ServerCustomer("Elena").CardNumber);
        }

        [Fact]
        public void DeletesCardsAndRestoresThoseWithATypeOrPriceCategory()
        {
            Select("7780000000033");
            Run(new Dialogs().Then(f => f.Controls.OfType<Button>().Any(b => b.DialogResult == DialogResult.Yes), f => f.DialogResult = DialogResult.Yes),
                () => Click("sbDelete"));
            Assert.True(ServerCard("7780000000033").Deleted);
            Assert.Equal(-1, Handle("7780000000033"));
            var restoredElsewhere = ServerCard("7780000000033");
            restoredElsewhere.Deleted = false;
            run.Store.Save(restoredElsewhere);
            EntityManager.INSTANCE.Refresh();
            Assert.NotEqual(-1, Handle("7780000000033"));

            Find<CheckEdit>(list, "checkShowDeleted").Checked = true;
            Select("7780000000044", "7780000000055");
            string message = null;
            Run(new Dialogs().ThenMessage(DialogResult.OK, text => message = text), () => Click("sbRestore"));

            Assert.Equal(string.Format(Text("DiscountCardListFailedRestoreCards"), "7780000000055"), message);
            Assert.False(ServerCard("7780000000044").Deleted);
            Assert.True(ServerCard("7780000000055").Deleted);
            Assert.False(Rows()[Handle("7780000000044")].Deleted);
        }

        [Fact]
        public void ExportsCardsOfNoCustomerAsNewCustomersWithTheOwnerNameSplit()
        {
            run.Store.Save(new DiscountCard(GuidGenerator.Next(), new LocalizableValue("Cher"), new Card { Slip = "7780000000111" }) { Type = run.Store.All<DiscountCardType>().First() });
            EntityManager.INSTANCE.Refresh();
            var shown = new List<string>();
            Run(new Dialogs().Then<DiscountCardToCustomerExporterForm>(exporter =>
                {
                    var view = (GridView)Find<BrarovoGrid>(exporter, "gdDiscountCards").MainView;
                    Func<string> rows = () => string.Join("; ", Enumerable.Range(0, view.RowCount)
                        .Select(h => (DiscountCardToCustomerExporterForm.DiscountCardRecord)view.GetRow(h)).Select(r => r.CardNumber + " [" + r.Name + "|" + r.Surname + "]"));
                    shown.Add(rows());
                    Find<ComboBoxEdit>(exporter, "comboBoxOwnerNameSeparateWay").SelectedIndex = 1;
                    shown.Add(rows());
                    Find<CheckEdit>(exporter, "checkEditSeparateOwnerName").Checked = false;
                    shown.Add(rows());
                    Find<CheckEdit>(exporter, "checkEditSeparateOwnerName").Checked = true;
                    view.SetRowCellValue(0, view.Columns["IsSelected"], true);
                    view.SetRowCellValue(1, view.Columns["IsSelected"], true);
                    Find<Button>(exporter, "buttonOK").PerformClick();
                }),
                () => ((DevExpress.XtraBars.BarItem)Field(list, "barButtonExportDiscountCardToCustomer")).PerformClick());

            Assert.Equal(new[]
            {
                "7780000000111 [|Cher]; 7780000000022 [Sergey Petrovich|Ivanov]; 7780000000033 [Smirnova|Olga]",
                "7780000000111 [Cher|]; 7780000000022 [Ivanov Sergey|Petrovich]; 7780000000033 [Olga|Smirnova]",
                "7780000000111 [Cher|]; 7780000000022 [Ivanov Sergey Petrovich|]; 7780000000033 [Olga Smirnova|]"
            }, shown);
            Assert.Equal(("Petrovich", "7780000000022", PersonalDataStatus.PROVIDED), (ServerCustomer("Ivanov Sergey").Surname, ServerCustomer("Ivanov Sergey").CardNumber, ServerCustomer("Ivanov Sergey").PersonalDataStatus));
            Assert.Equal("7780000000111", ServerCustomer("Cher").CardNumber);
            Assert.DoesNotContain(run.Store.All<Customer>(), c => c.CardNumber == "7780000000033");
            Assert.Contains(BrdCommonEntitiesManager.Instance.GetAllCustomers(), c => c.Name == "Cher");
        }

        [Fact]
        public void PrintsTheListAsShownUnderTheCompanyTitle()
        {
            Find<SearchTextEdit>(list, "searchTextEdit").Text = "ol";
            string[] lines = null;
            Run(new Dialogs().Then<StiPreviewForm>(preview =>
                {
                    lines = preview.Controls.OfType<TextBox>().Single().Lines;
                    preview.Close();
                }),
                () => Click("simpleButtonPrint"));

            Assert.Equal(new[]
            {
                "Brarovo Restaurants LLC",
                "Дисконтные карты на " + DateTime.Now.ToShortDateString(),
                "7780000000011 | Elena Volkova | Silver 5%",
                "7780000000033 | Olga Smirnova | Wholesale"
            }, lines);
        }
    }
}
