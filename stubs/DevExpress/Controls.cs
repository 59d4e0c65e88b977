// Stand-in for the plain DevExpress.XtraEditors controls (user control, form, label, button, group, panel), the
// error provider and the look and feel:
// Windows Forms controls with the members the parts call.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => ApplyAppearance(this, Appearance);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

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

namespace DevExpress.XtraEditors
{
    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// Shows an error icon with its text beside the controls given an error (a Windows Forms ErrorProvider).
    /// </summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider provider = new ErrorProvider();
        private readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();

        public DXErrorProvider(IContainer container)
        {
            container.Add(this);
        }

        public ContainerControl ContainerControl
        {
            get { return provider.ContainerControl; }
            set { provider.ContainerControl = value; }
        }

        public bool HasErrors
        {
            get { return errors.Count > 0; }
        }

        public void SetError(Control control, string errorText)
        {
            provider.SetError(control, errorText ?? string.Empty);
            if (string.IsNullOrEmpty(errorText))
                errors.Remove(control);
            else
                errors[control] = errorText;
        }

        public string GetError(Control control)
        {
            string errorText;
            return errors.TryGetValue(control, out errorText) ? errorText : string.Empty;
        }

        public void ClearErrors()
        {
            foreach (var control in new List<Control>(errors.Keys))
                SetError(control, null);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                provider.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Flat,
        UltraFlat,
        Style3D,
        Office2003,
        Skin
    }

    /// <summary>
    /// The look of a control; the stand-in's controls keep the Windows Forms look.
    /// </summary>
    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
    }
}
