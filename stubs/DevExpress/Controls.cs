// Stand-in for the plain DevExpress.XtraEditors controls (user control, form, label, button, group):
// Windows Forms controls with the members the parts call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance(this, Appearance);
        }

        public AppearanceObject Appearance { get; private set; }

        internal static void ApplyAppearance(Control control, AppearanceObject appearance)
        {
            if (appearance.BackColor != Color.Empty)
                control.BackColor = appearance.BackColor;
            if (appearance.ForeColor != Color.Empty)
                control.ForeColor = appearance.ForeColor;
            if (appearance.Font != null)
                control.Font = appearance.Font;
        }
    }

    public class XtraForm : Form
    {
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => XtraUserControl.ApplyAppearance(this, Appearance);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
        }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), value == ImageLocation.Default ? "MiddleLeft" : value.ToString());
                TextImageRelation = value == ImageLocation.MiddleRight || value == ImageLocation.TopRight
                    ? TextImageRelation.TextBeforeImage
                    : TextImageRelation.ImageBeforeText;
            }
        }
    }

    /// <summary>
    /// A group box whose caption can be hidden.
    /// </summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        private bool showCaption = true;
        private string caption = string.Empty;

        [DefaultValue(true)]
        public bool ShowCaption
        {
            get { return showCaption; }
            set { showCaption = value; base.Text = value ? caption : string.Empty; }
        }

        public override string Text
        {
            get { return caption; }
            set { caption = value ?? string.Empty; base.Text = showCaption ? caption : string.Empty; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
