using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI;
using Brarovo.UI.DbMaintenance;
using Brarovo.UI.DiscountCards;
using Brarovo.UI.Franchise;

namespace Brarovo
{
    /// <summary>
    /// The main window: its menu opens the screens and panels that the parts hold.
    /// </summary>
    public class MainForm : Form
    {
        private readonly MenuStrip menu = new MenuStrip();

        public MainForm()
        {
            Text = "Brarovo";
            Width = 1024;
            Height = 768;
            IsMdiContainer = true;
            MainMenuStrip = menu;
            var file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Exit", null, (s, e) => Close());
            menu.Items.Add(file);
            menu.Items.Add(new ToolStripMenuItem("Export to 1C", null, (s, e) => new Export1CForm(EntityManager.INSTANCE.GetAll<Store>()).Show(this)));
            var settings = new ToolStripMenuItem("Настройки");
            settings.DropDownItems.Add("Системные настройки", null, (s, e) => OpenSettings(new SystemSettingsTab("Системные настройки")));
            settings.DropDownItems.Add("Обслуживание БД", null, (s, e) => OpenSettings(new DbMaintenanceTab("Обслуживание БД")));
            settings.DropDownItems.Add("Франчайзи", null, (s, e) => OpenSettings(new FranchiseSettingsTab("Франчайзи")));
            settings.DropDownItems.Add("События системы", null, (s, e) => OpenSettings(new SystemEventsPageTab("События системы")));
            menu.Items.Add(settings);
            menu.Items.Add(new ToolStripMenuItem("Print templates", null, (s, e) => new PrintTemplatesForm { MdiParent = this }.Show()));
            menu.Items.Add(new ToolStripMenuItem("Reports", null, (s, e) => new ReportsForm().Show(this)));
            menu.Items.Add(new ToolStripMenuItem("Дисконтные карты", null, (s, e) => ShowDiscountCards()));
            Controls.Add(menu);
        }

        private SettingsForm settingsForm;

        /// <summary>
        /// Opens a settings screen (014) as a tab of the settings window.
        /// </summary>
        public UserControl OpenSettings(BaseTabPage page)
        {
            if (settingsForm == null || settingsForm.IsDisposed)
                settingsForm = new SettingsForm { Owner = this };
            return settingsForm.Open(page);
        }

        /// <summary>
        /// The discount-card list (003) in a window of its own (it is wider than the space between the panels), filled
        /// from the entity cache; the cache is read before the list listens to its changes, as the list takes changes
        /// only once it holds its data.
        /// </summary>
        private void ShowDiscountCards()
        {
            var cards = EntityManager.INSTANCE.GetAll<DiscountCard>();
            var cardTypes = EntityManager.INSTANCE.GetAllNotDeleted<DiscountCardType>();
            var list = new DiscountCardList { Dock = DockStyle.Fill };
            list.SetData(cards, cardTypes);
            var form = new Form { Text = "Дисконтные карты", ClientSize = list.Size };
            form.Controls.Add(list);
            form.Show(this);
        }
    }
}
