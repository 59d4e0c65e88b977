using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common.Controls.Buttons
{
    /// <summary>
    /// The row of a screen's buttons (OK, Save, Cancel, ...), at its right; each raises its Click event.
    /// </summary>
    public class ButtonsPanelControl : XtraUserControl
    {
        public enum ButtonType
        {
            Apply,
            Cancel,
            Close,
            ExitWithoutSave,
            Ok,
            Refresh,
            Save,
            SaveAndClose
        }

        /// <summary>
        /// A button of the panel; its type gives its text and the event that it raises.
        /// </summary>
        public class PanelButton : SimpleButton
        {
            private ButtonType type;

            public ButtonType Type
            {
                get { return type; }
                set
                {
                    type = value;
                    Text = Resources.ResourceManager.GetString("Button" + value);
                }
            }
        }

        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };

        public ButtonsPanelControl()
        {
            ButtonClose = Add(ButtonType.Close);
            ButtonCancel = Add(ButtonType.Cancel);
            ButtonExitWithoutSave = Add(ButtonType.ExitWithoutSave);
            ButtonSaveAndClose = Add(ButtonType.SaveAndClose);
            ButtonSave = Add(ButtonType.Save);
            ButtonApply = Add(ButtonType.Apply);
            ButtonOk = Add(ButtonType.Ok);
            ButtonRefresh = Add(ButtonType.Refresh);
            Controls.Add(panel);
            Size = new Size(400, 32);
        }

        public event EventHandler ClickOk;

        public event EventHandler ClickCancel;

        public event EventHandler ClickSave;

        public event EventHandler ClickSaveAndClose;

        public event EventHandler ClickExitWithoutSave;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonOk { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonCancel { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonApply { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonClose { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonSave { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonSaveAndClose { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonExitWithoutSave { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelButton ButtonRefresh { get; private set; }

        private PanelButton Add(ButtonType type)
        {
            var button = new PanelButton { Type = type, AutoSize = true, MinimumSize = new Size(75, 25) };
            button.Click += (s, e) => OnButtonClick(button.Type);
            panel.Controls.Add(button);
            return button;
        }

        private void OnButtonClick(ButtonType type)
        {
            var handler = type == ButtonType.Ok ? ClickOk
                : type == ButtonType.Cancel ? ClickCancel
                : type == ButtonType.Save ? ClickSave
                : type == ButtonType.SaveAndClose ? ClickSaveAndClose
                : type == ButtonType.ExitWithoutSave ? ClickExitWithoutSave
                : null;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
