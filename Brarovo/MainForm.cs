using System.Windows.Forms;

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
            Controls.Add(menu);
        }
    }
}
