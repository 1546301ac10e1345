// Stand-in for DevExpress (XtraEditors), written on System.Windows.Forms: forms, buttons, labels,
// panels and the text / drop-down editors that the grid also uses as its cell editors.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form { }

    public class XtraUserControl : UserControl { }

    public class SimpleButton : Button { }

    /// <summary>A Label; Appearance.ForeColor / Font are passed on to the label.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += delegate
            {
                if (!Appearance.ForeColor.IsEmpty) ForeColor = Appearance.ForeColor;
                if (Appearance.Font != null) Font = Appearance.Font;
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get; set; } = LabelAutoSizeMode.Default;

        public new BorderStyles BorderStyle { get; set; }
    }

    /// <summary>A Panel; when shown (and not docked) it comes to the front, above a grid.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (value && Dock == DockStyle.None && Parent != null) BringToFront();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Base of the editors: a Control hosting one real WinForms control. The hosted control's
    /// keys are raised as this control's KeyDown (before the hosted control acts on them), its
    /// double-clicks as DoubleClick and its text changes as TextChanged.
    /// </summary>
    public class BaseEdit : Control
    {
        internal Control Inner;
        /// <summary>Set by the grid while this is a cell editor: handles keys after KeyDown.</summary>
        internal Func<BaseEdit, Keys, bool> CellKeyHook;
        /// <summary>Raised when the hosted control loses the focus.</summary>
        internal event EventHandler InnerLostFocus;

        internal void Host(Control c)
        {
            Inner = c;
            c.Dock = DockStyle.Fill;
            Controls.Add(c);
            c.MouseDown += delegate(object s, MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left && e.Clicks >= 2) OnDoubleClick(EventArgs.Empty);
            };
            c.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            c.LostFocus += delegate { if (InnerLostFocus != null) InnerLostFocus(this, EventArgs.Empty); };
        }

        /// <summary>Called by the hosted control for every key press, before it handles it.</summary>
        internal bool ProcessEditorKey(Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            OnKeyDown(e);
            if (e.Handled || e.SuppressKeyPress) return true;
            return CellKeyHook != null && CellKeyHook(this, keyData);
        }

        internal void FocusInner()
        {
            if (Inner != null) Inner.Focus(); else Focus();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Inner != null && Inner.CanFocus) Inner.Focus();
        }

        public override string Text
        {
            get { return Inner != null ? Inner.Text : base.Text; }
            set { if (Inner != null) Inner.Text = value; else base.Text = value; }
        }
    }

    /// <summary>A text box editor.</summary>
    public class TextEdit : BaseEdit
    {
        internal readonly EditTextBox Box;

        public TextEdit()
        {
            Box = new EditTextBox(this);
            Host(Box);
            Size = new Size(100, 21);
        }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    public class RadioGroup : BaseEdit { }

    /// <summary>A drop-down list editor (grid cells with a combo box or look-up).</summary>
    internal class ComboEdit : BaseEdit
    {
        internal readonly EditComboBox Combo;
        private bool m_dropped;
        /// <summary>Raised when the user picks an item from the opened list.</summary>
        internal event EventHandler Picked;

        internal ComboEdit()
        {
            Combo = new EditComboBox(this);
            Host(Combo);
            Combo.DropDown += delegate { m_dropped = true; };
            Combo.SelectionChangeCommitted += delegate
            {
                if ((m_dropped || Combo.DroppedDown) && Picked != null) Picked(this, EventArgs.Empty);
            };
            Combo.DropDownClosed += delegate
            {
                if (IsHandleCreated) BeginInvoke((MethodInvoker)delegate { m_dropped = false; });
                else m_dropped = false;
            };
        }
    }

    /// <summary>An item of a look-up list: its stored value and its shown text.</summary>
    internal sealed class LookupItem
    {
        internal readonly object Value;
        private readonly string m_text;
        internal LookupItem(object value, string text) { Value = value; m_text = text; }
        public override string ToString() { return m_text; }
    }

    internal sealed class EditTextBox : TextBox
    {
        private readonly BaseEdit m_owner;
        internal EditTextBox(BaseEdit owner) { m_owner = owner; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((msg.Msg == 0x100 || msg.Msg == 0x104) && m_owner.ProcessEditorKey(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    internal sealed class EditComboBox : ComboBox
    {
        private readonly BaseEdit m_owner;
        internal EditComboBox(BaseEdit owner) { m_owner = owner; }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if ((msg.Msg == 0x100 || msg.Msg == 0x104) && m_owner.ProcessEditorKey(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
