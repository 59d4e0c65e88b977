// Stand-in for the DevExpress editor base (BaseEdit, TextEdit, ButtonEdit), their repository items, masks,
// editor buttons and editor events: Windows Forms controls with the members the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }

        public MaskType MaskType { get; set; }

        public bool IgnoreMaskBlank { get; set; }

        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        OK,
        Plus,
        Minus,
        Redo,
        Undo,
        Combo,
        Delete,
        Ellipsis,
        SpinUp,
        SpinDown,
        SpinRight,
        SpinLeft,
        DropDown,
        Clear,
        Search
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }

    public enum CheckStyles
    {
        Standard,
        Radio
    }

    public class EditorButton
    {
        private bool visible = true;

        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        internal event EventHandler Changed;

        public ButtonPredefines Kind { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }

        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; private set; }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor; a grid column shares one among the editors that it opens in its cells.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public event EventHandler PropertiesChanged;

        public string Name { get; set; }

        public bool ReadOnly { get; set; }

        public bool AutoHeight { get; set; }

        public AppearanceObject Appearance { get; private set; }

        public FormatInfo DisplayFormat { get; private set; }

        public FormatInfo EditFormat { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            OnPropertiesChanged();
        }

        /// <summary>
        /// An editor for a grid cell, working on these settings.
        /// </summary>
        public virtual BaseEdit CreateEditor()
        {
            return new TextEdit((RepositoryItemTextEdit)this);
        }

        protected internal void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public MaskProperties Mask { get; private set; }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle { get; set; }

        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public bool ValidateOnEnterKey { get; set; }

        public DefaultBoolean AllowNullInput { get; set; }

        /// <summary>
        /// A key typed in an editor of these settings.
        /// </summary>
        public event KeyPressEventHandler KeyPress;

        internal void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPress != null)
                KeyPress(sender, e);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        public override BaseEdit CreateEditor()
        {
            return new ButtonEdit(this);
        }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor of one value (EditValue), shown as text. Setting the value raises EditValueChanging, which may
    /// cancel it, then EditValueChanged.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        private readonly RepositoryItem properties;
        private object editValue;

        protected BaseEdit(RepositoryItem properties)
        {
            this.properties = properties;
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get { return properties; }
        }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                var args = new ChangingEventArgs(editValue, value);
                OnEditValueChanging(args);
                if (args.Cancel)
                {
                    UpdateDisplay();
                    return;
                }
                editValue = args.NewValue;
                UpdateDisplay();
                OnEditValueChanged();
            }
        }

        /// <summary>
        /// The text shown for the value, after CustomDisplayText.
        /// </summary>
        public string DisplayText
        {
            get
            {
                var args = new CustomDisplayTextEventArgs(EditValue, FormatValue(EditValue));
                if (CustomDisplayText != null)
                    CustomDisplayText(this, args);
                return args.DisplayText;
            }
        }

        /// <summary>
        /// Sets the value without raising EditValueChanging.
        /// </summary>
        protected void SetEditValueCore(object value)
        {
            if (Equals(editValue, value))
                return;
            editValue = value;
            UpdateDisplay();
            OnEditValueChanged();
        }

        protected virtual string FormatValue(object value)
        {
            return properties.DisplayFormat.Format(value);
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            if (EditValueChanging != null)
                EditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null)
                EditValueChanged(this, EventArgs.Empty);
        }

        protected internal virtual void OnPropertiesChanged()
        {
            UpdateDisplay();
        }

        protected abstract void UpdateDisplay();

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateDisplay();
        }
    }

    /// <summary>
    /// A text box editor. Its EditValue is the text; editors of other values (numbers, times) parse the text
    /// when the user leaves the box or presses Enter.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBox textBox;
        private bool updating;

        public TextEdit()
            : this(new RepositoryItemTextEdit())
        {
        }

        protected internal TextEdit(RepositoryItemTextEdit properties)
            : base(properties)
        {
            textBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            textBox.TextChanged += TextBoxTextChanged;
            textBox.Leave += (s, e) => CommitText();
            textBox.Enter += (s, e) => { if (!textBox.ReadOnly) SetText(EditText); };
            textBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) CommitText(); };
            textBox.Validating += (s, e) => OnValidating(e);
            textBox.KeyPress += (s, e) => Properties.OnKeyPress(this, e);
            Controls.Add(textBox);
            Size = new Size(100, 20);
            UpdateDisplay();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { EditValue = value; }
        }

        protected TextBox TextBox
        {
            get { return textBox; }
        }

        /// <summary>
        /// True where the value is the text itself, so that each change of the text changes it.
        /// </summary>
        protected virtual bool TextIsValue
        {
            get { return true; }
        }

        /// <summary>
        /// The text that the user edits.
        /// </summary>
        protected virtual string EditText
        {
            get { return Convert.ToString(EditValue); }
        }

        protected override string FormatValue(object value)
        {
            return value is string ? (string)value : base.FormatValue(value);
        }

        /// <summary>
        /// The value that the typed text stands for; false where it stands for none.
        /// </summary>
        protected virtual bool TryParseText(string text, out object value)
        {
            value = text;
            return true;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            textBox.Focus();
        }

        protected override void UpdateDisplay()
        {
            textBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            textBox.ReadOnly = Properties.ReadOnly || !TextIsValue && !AllowTextInput;
            SetText(textBox.Focused && !textBox.ReadOnly ? EditText : DisplayText);
        }

        protected virtual bool AllowTextInput
        {
            get { return true; }
        }

        private void SetText(string text)
        {
            if (textBox.Text == text)
                return;
            updating = true;
            try
            {
                textBox.Text = text;
            }
            finally
            {
                updating = false;
            }
        }

        private void TextBoxTextChanged(object sender, EventArgs e)
        {
            if (!updating && TextIsValue)
                EditValue = textBox.Text;
            OnTextChanged(e);
        }

        private void CommitText()
        {
            object value;
            if (!TextIsValue && !textBox.ReadOnly && TryParseText(textBox.Text, out value))
                EditValue = value;
            UpdateDisplay();
        }
    }

    /// <summary>
    /// A text editor with a button at its right, or with the buttons of Properties.Buttons once they are given
    /// (each shown while Visible; a click raises ButtonClick, and a combo button also drops the editor's list).
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Control> buttons = new List<Control>();
        private int shownButtons;

        public ButtonEdit()
            : this(new RepositoryItemButtonEdit())
        {
        }

        protected internal ButtonEdit(RepositoryItemButtonEdit properties)
            : base(properties)
        {
            buttons.AddRange(CreateButtons());
            foreach (var button in buttons)
                Controls.Add(button);
        }

        public event ButtonPressedEventHandler ButtonClick;

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (!ButtonsFromProperties || Properties.Buttons.Count == 0 || Properties.Buttons.Count == shownButtons)
                return;
            foreach (var button in buttons)
            {
                Controls.Remove(button);
                button.Dispose();
            }
            buttons.Clear();
            shownButtons = Properties.Buttons.Count;
            foreach (var editorButton in Properties.Buttons)
            {
                var kind = editorButton;
                var button = CreateGlyphButton(Glyph(kind.Kind));
                button.Visible = kind.Visible;
                button.Click += (s, e) =>
                {
                    if (kind.Kind == ButtonPredefines.Combo || kind.Kind == ButtonPredefines.DropDown)
                        OnButtonClick();
                    if (ButtonClick != null)
                        ButtonClick(this, new ButtonPressedEventArgs(kind));
                };
                kind.Changed += (s, e) => button.Visible = kind.Visible;
                buttons.Insert(0, button);
            }
            foreach (var button in buttons)
                Controls.Add(button);
        }

        private static string Glyph(ButtonPredefines kind)
        {
            switch (kind)
            {
                case ButtonPredefines.Combo:
                case ButtonPredefines.DropDown:
                case ButtonPredefines.Down:
                    return "▾";
                case ButtonPredefines.Ellipsis:
                    return "…";
                case ButtonPredefines.Right:
                    return "▸";
                case ButtonPredefines.Plus:
                    return "+";
                default:
                    return kind.ToString().Substring(0, 1);
            }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override bool AllowTextInput
        {
            get { return Properties.TextEditStyle == TextEditStyles.Standard; }
        }

        /// <summary>
        /// Whether the editor shows the buttons of Properties.Buttons instead of its own (a spin editor keeps its spin buttons).
        /// </summary>
        protected virtual bool ButtonsFromProperties
        {
            get { return true; }
        }

        protected virtual IEnumerable<Control> CreateButtons()
        {
            var button = CreateGlyphButton("▾");
            button.Click += (s, e) => OnButtonClick();
            yield return button;
        }

        /// <summary>
        /// A button at the editor's right showing the glyph (drawn by hand: Mono leaves no room for text on so
        /// narrow a button).
        /// </summary>
        protected static Button CreateGlyphButton(string glyph)
        {
            var button = new Button { Dock = DockStyle.Right, Width = 18, TabStop = false, FlatStyle = FlatStyle.Flat };
            button.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, glyph, button.Font, button.ClientRectangle,
                button.Enabled ? button.ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            return button;
        }

        protected virtual void OnButtonClick()
        {
        }
    }
}
