using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;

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
            menu.Items.Add(new ToolStripMenuItem("Export to 1C", null, (s, e) => new Export1CForm(EntityManager.INSTANCE.GetAll<Store>()) { MdiParent = this }.Show()));
            Controls.Add(menu);
        }
    }
}
