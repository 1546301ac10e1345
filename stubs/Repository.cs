// Stand-in for DevExpress (XtraEditors repository items and editor enums), written on
// System.Windows.Forms. A repository item only describes how a grid column edits and shows its
// cells; the grid (Grid.cs) reads these settings.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Down, Ellipsis, OK, Close, Delete }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum ShowDropDown { SingleClick, DoubleClick, Never }

    public enum BorderStyles { Default, NoBorder, Simple, Flat, Style3D }

    /// <summary>A button of a button editor (look only).</summary>
    public class EditorButton
    {
        public EditorButton() { }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible,
            bool isLeft, HorzAlignment imageAlignment, Image image)
        {
            Kind = kind;
            Caption = caption;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
    }

    /// <summary>Base of the editor descriptions that grid columns use (ColumnEdit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Plain text editing; MaxLength limits the typed text (0 = no limit).</summary>
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public int MaxLength { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
        public TextEditStyles TextEditStyle { get; set; } = TextEditStyles.Standard;
    }

    /// <summary>Edits through a drop-down list of Items; the picked item is stored.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public List<object> Items { get; } = new List<object>();
        public bool CaseSensitiveSearch { get; set; }
        public bool ImmediatePopup { get; set; }
    }

    /// <summary>
    /// Shows DisplayMember of the DataSource row whose ValueMember equals the cell value, and
    /// stores the ValueMember of the row picked.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public string NullText { get; set; } = "";
        public bool CaseSensitiveSearch { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool PopupSizeable { get; set; } = true;

        /// <summary>The (value, display text) pairs of the DataSource, in its order.</summary>
        internal List<KeyValuePair<object, string>> GetPairs()
        {
            List<KeyValuePair<object, string>> list = new List<KeyValuePair<object, string>>();
            DataView dv = DataSource as DataView;
            if (dv == null && DataSource is DataTable) dv = ((DataTable)DataSource).DefaultView;
            if (dv == null || dv.Table == null) return list;
            DataColumn vc = FindColumn(dv.Table, ValueMember);
            DataColumn dc = FindColumn(dv.Table, DisplayMember);
            if (vc == null) return list;
            foreach (DataRowView rv in dv)
            {
                object v = rv.Row[vc];
                list.Add(new KeyValuePair<object, string>(v, Convert.ToString(dc != null ? rv.Row[dc] : v)));
            }
            return list;
        }

        /// <summary>Display text of a stored value; "" when the list does not hold it.</summary>
        internal string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return NullText ?? "";
            foreach (KeyValuePair<object, string> p in GetPairs())
                if (SameValue(p.Key, value)) return p.Value;
            return "";
        }

        internal static DataColumn FindColumn(DataTable t, string name)
        {
            if (t == null || string.IsNullOrEmpty(name)) return null;
            try { return t.Columns[name]; }
            catch (ArgumentException) { return null; }
        }

        /// <summary>
        /// Compares two cell values whatever their types: numbers by value (int 1, short 1 and
        /// decimal 1.00 are the same), anything else by its text without trailing blanks.
        /// </summary>
        internal static bool SameValue(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull)
                return (a == null || a is DBNull) && (b == null || b is DBNull);
            if (IsNumber(a) && IsNumber(b))
            {
                try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); }
                catch (OverflowException) { }
            }
            return string.Equals(a.ToString().TrimEnd(), b.ToString().TrimEnd());
        }

        private static bool IsNumber(object o)
        {
            TypeCode tc = Type.GetTypeCode(o.GetType());
            return tc >= TypeCode.SByte && tc <= TypeCode.Decimal;
        }
    }

    /// <summary>Dates are edited as text (look-only settings kept as plain properties).</summary>
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }
}
