// Stand-in for the DevExpress checked list box (DevExpress.XtraEditors.CheckedListBoxControl): a Windows Forms
// checked list box whose items are the objects of its data source, shown by their text.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        private IList dataSource;

        /// <summary>
        /// The objects listed; the checked ones are in CheckedItems.
        /// </summary>
        public new object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = (IList)value;
                Items.Clear();
                if (dataSource != null)
                {
                    Items.AddRange(dataSource.Cast<object>().ToArray());
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
