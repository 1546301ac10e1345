/*
 * A pick-list dialog over a DataTable with input_code, item_code and item_name columns: typing in
 * the top box narrows the grid to rows whose input_code starts with the text, and a chosen row's
 * code and name are copied into m_codeStruc. Setting DialogResult closes the modal dialog, so both
 * selectRow and the Escape key end ShowDialog. Keys are caught at form level, so the arrow keys
 * and Enter work while the focus stays in the text box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// 字典输入窗口：输入框按输入码前缀过滤字典，上下键移动，回车或双击选中，Esc取消
    /// </summary>
    public class frmCodeInput : Form
    {
        /// <summary>
        /// 选中项的代码和名称；取消时都为""
        /// </summary>
        public codeStruc m_codeStruc = new codeStruc();
        /// <summary>
        /// The grid is bound to this table's DefaultView, so a filter set on that view changes the
        /// rows shown.
        /// </summary>
        private DataTable m_dtDict;
        private TextBox txtInput;
        private DataGridView gridDict;

        /// <param name="dtDict">字典（input_code、item_code、item_name三列）</param>
        /// <param name="strText">输入框的初始内容</param>
        public frmCodeInput(DataTable dtDict, string strText)
        {
            m_dtDict = dtDict;
            this.Text = "字典输入";
            this.ClientSize = new Size(420, 360);
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;

            gridDict = new DataGridView();
            gridDict.Dock = DockStyle.Fill;
            gridDict.ReadOnly = true;
            gridDict.AllowUserToAddRows = false;
            gridDict.AllowUserToDeleteRows = false;
            gridDict.RowHeadersVisible = false;
            gridDict.MultiSelect = false;
            gridDict.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With column generation off, only the two columns added below appear; item_code stays
            // hidden but is still read through DataBoundItem.
            gridDict.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderText = "名称";
            col.DataPropertyName = "item_name";
            col.Width = 280;
            gridDict.Columns.Add(col);
            col = new DataGridViewTextBoxColumn();
            col.HeaderText = "输入码";
            col.DataPropertyName = "input_code";
            col.Width = 110;
            gridDict.Columns.Add(col);
            gridDict.DataSource = m_dtDict.DefaultView;
            gridDict.CellDoubleClick += new DataGridViewCellEventHandler(gridDict_CellDoubleClick);

            txtInput = new TextBox();
            txtInput.Dock = DockStyle.Top;
            txtInput.TextChanged += new EventHandler(txtInput_TextChanged);

            // Docking is laid out from the last-added control back, so the text box added after
            // the grid takes the top strip and the grid fills what remains.
            this.Controls.Add(gridDict);
            this.Controls.Add(txtInput);
            this.ActiveControl = txtInput;
            // Set last, after the handler is hooked up, so the initial text filters the list at
            // once.
            txtInput.Text = strText;
        }

        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            // Without an input_code column, as with the empty table given when no dictionary is
            // configured, no filter is set.
            if (m_dtDict.Columns.Contains("input_code"))
            {
                // Single quotes are doubled so the text stays inside the literal; the text is
                // uppercased and followed by %, so typing "ab" keeps rows whose input_code starts
                // with "AB".
                m_dtDict.DefaultView.RowFilter = "input_code like '" + txtInput.Text.Replace("'", "''").ToUpper() + "%'";
            }
        }

        private void gridDict_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the column header, which is ignored.
            if (e.RowIndex >= 0) selectRow(e.RowIndex);
        }

        private void selectRow(int nRow)
        {
            // DataBoundItem is a DataRowView of the filtered view, so the row index counts visible
            // rows only.
            DataRowView drv = (DataRowView)gridDict.Rows[nRow].DataBoundItem;
            m_codeStruc.code = drv["item_code"].ToString();
            m_codeStruc.codename = drv["item_name"].ToString();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 上下键移动字典中的当前行（焦点可留在输入框），回车选中当前行，Esc关闭
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int nRow = gridDict.CurrentRow == null ? -1 : gridDict.CurrentRow.Index;
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                    // Up from the first row or Down from the last gives an index out of range and
                    // the current row stays; with no current row, -1 + 1 makes Down go to row 0.
                    nRow += keyData == Keys.Up ? -1 : 1;
                    if (nRow >= 0 && nRow < gridDict.Rows.Count)
                        gridDict.CurrentCell = gridDict.Rows[nRow].Cells[0];
                    return true;
                case Keys.Enter:
                    // Enter with no current row, e.g. when the filter leaves no rows, is swallowed
                    // and the dialog stays open.
                    if (nRow >= 0) selectRow(nRow);
                    return true;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    return true;
            }
            // Every other key goes on to the text box as usual.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
