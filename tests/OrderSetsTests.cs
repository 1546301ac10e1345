// The order sets window (frmOrderGroupDefine) on the sample data, driven through its
// own handlers as the grid and the buttons call them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using ELBEREX.EMRDoctOrder;
using Xunit;

namespace EMRDoctOrder.Tests
{
    /// <summary>
    /// Every test starts from a new form opened on department "0101" with freshly loaded sample
    /// data; Dispose closes the form without saving.
    /// </summary>
    public class OrderSetsTests : IDisposable
    {
        private frmOrderGroupDefine m_frm;

        public OrderSetsTests() { Open("0101"); }

        /// <summary>
        /// Tests that need another department call this again; the current form is closed first,
        /// and the sample data is reloaded for the given department code before the form is created
        /// and its load handlers run.
        /// </summary>
        private void Open(string strDeptCode)
        {
            if (m_frm != null) Dispose();
            Harness.LoadSample(strDeptCode);
            m_frm = new frmOrderGroupDefine();
            m_frm.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Closing may ask whether to save unsaved edits; answering No closes without writing
            // them.
            Harness.Dialogs(() => m_frm.Close(), DialogResult.No);
            m_frm.Dispose();
        }

        private BandedGridView View { get { return Harness.Get<BandedGridView>(m_frm, "gridViewGroupOrderItems"); } }
        private DataTable Items { get { return Harness.Get<DataTable>(m_frm, "dtGroupOrderItems"); } }
        private ComboBox Combo(string strName) { return Harness.Get<ComboBox>(m_frm, strName); }
        private string Status { get { return Harness.Get<LabelControl>(m_frm, "toolStripStatusLabelHelp").Text; } }
        private GridColumn Col(string strField) { return View.Columns[strField]; }
        private DataRow Row(int n) { return View.GetDataRow(n); }

        /// <summary>Grid rows as "item/sub:text" joined by ";".</summary>
        private string GridRows()
        {
            // Builds one "item/sub:text" entry per grid row; for example "1/2:氯化钾注射液" is the
            // second drug joined under item 1.
            return string.Join(";", Enumerable.Range(0, View.RowCount).Select(i => Row(i)["ITEM_NO"] + "/" + Row(i)["ITEM_SUB_NO"] + ":" + Row(i)["ORDER_TEXT"]));
        }

        private string DbRows(string strId)
        {
            // Uses the same format as GridRows, ordered by item and sub number, so comparing the
            // two strings checks that a save stored exactly what the grid shows.
            return Harness.Rows("select item_no||'/'||item_sub_no||':'||order_text from group_order_items where group_order_id='" + strId + "' order by item_no, item_sub_no");
        }

        private void Focus(int nRow, string strField)
        {
            // The row is focused before the column, so the column focus applies to the intended
            // row.
            View.FocusedRowHandle = nRow;
            View.FocusedColumn = Col(strField);
        }

        /// <summary>Sets a cell as the cell editor does and raises the view's CellValueChanged.</summary>
        private List<string> Edit(int nRow, string strField, object value, DialogResult answer = DialogResult.OK)
        {
            // The value is written into the data row first, because the handler receives the row
            // and column and may read the row when it reacts; the answer is given to any message
            // box, and the raised messages are returned.
            Focus(nRow, strField);
            Row(nRow)[strField] = value;
            return Harness.Dialogs(() => Harness.Call(m_frm, "gridViewGroupOrderItems_CellValueChanged", View, new CellValueChangedEventArgs(nRow, Col(strField), value)), answer);
        }

        private void Key(Keys key)
        {
            Harness.Call(m_frm, "gridViewGroupOrderItems_KeyDown", View, new KeyEventArgs(key));
        }

        private void Click(string strButton)
        {
            // Button handlers are called by the name pattern "<button>_Click" with the form as the
            // sender.
            Harness.Call(m_frm, strButton + "_Click", m_frm, EventArgs.Empty);
        }

        [Fact]
        public void Open_FillsEditorsDepartmentsSetsAndMarksUnpricedDrugs()
        {
            // Reopening on "0102" makes the second department entry the selected one and lists its
            // single set.
            Open("0102");
            Assert.Equal(9, ((DataTable)Harness.Get<RepositoryItemLookUpEdit>(m_frm, "repositoryItemLookUpDoctorOrderClass").DataSource).Rows.Count);
            Assert.Equal(2, ((DataTable)Harness.Get<RepositoryItemLookUpEdit>(m_frm, "repositoryItemLookUpDoctorRepeatIndicator").DataSource).Rows.Count);
            Assert.Equal(2, ((DataTable)Harness.Get<RepositoryItemLookUpEdit>(m_frm, "repositoryItemLookUpEditDrugBillingAttr").DataSource).Rows.Count);
            Assert.Equal(5, Harness.Get<RepositoryItemComboBox>(m_frm, "repositoryItemComboBoxDosageUnit").Items.Count);
            Assert.Equal(4, Harness.Get<RepositoryItemComboBox>(m_frm, "repositoryItemComboBoxAdministrator").Items.Count);
            Assert.Equal(5, Harness.Get<RepositoryItemComboBox>(m_frm, "repositoryItemComboBoxFrequency").Items.Count);
            Assert.Equal(new object[] { "内科", "外科" }, Combo("cboDept").Items.Cast<object>());
            Assert.Equal(1, Combo("cboDept").SelectedIndex);
            Assert.Equal(new object[] { "术后补液" }, Combo("cboGroupOrderMaster").Items.Cast<object>());
            Assert.Equal("1/1:5%葡萄糖注射液;1/2:氯化钾注射液;2/1:换药", GridRows());
            // The unpriced drug in row 1 must be drawn with a red background, while the priced
            // drug in row 0 must not be.
            RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(1, Col("ORDER_TEXT"), "氯化钾注射液");
            Harness.Call(m_frm, "gridViewGroupOrderItems_CustomDrawCell", View, e);
            Assert.Equal(Color.Red, e.Appearance.BackColor);
            e = new RowCellCustomDrawEventArgs(0, Col("ORDER_TEXT"), "5%葡萄糖注射液");
            Harness.Call(m_frm, "gridViewGroupOrderItems_CustomDrawCell", View, e);
            Assert.NotEqual(Color.Red, e.Appearance.BackColor);
        }

        [Fact]
        public void SwitchDepartment_ListsOnlyThatDepartmentsSetsAndLoadsTheFirst()
        {
            Assert.Equal(new object[] { "高血压", "肺炎" }, Combo("cboGroupOrderMaster").Items.Cast<object>());
            // Switching to the second department must reload the set list and open its first set,
            // with ID "3".
            Combo("cboDept").SelectedIndex = 1;
            Assert.Equal(new object[] { "术后补液" }, Combo("cboGroupOrderMaster").Items.Cast<object>());
            Assert.Equal("3", Harness.Get<string>(m_frm, "m_strGroupOrderID"));
            Assert.Equal("1/1:5%葡萄糖注射液;1/2:氯化钾注射液;2/1:换药", GridRows());
        }

        [Fact]
        public void PickSet_OffersUnsavedChangesForSavingThenLoadsIt()
        {
            // Changing the data row directly is already counted as unsaved; with no answer given,
            // the prompt that follows leads to saving, as the stored dosage of 40 shows.
            Row(0)["DOSAGE"] = 40;
            List<string> lstMsg = Harness.Dialogs(() => Combo("cboGroupOrderMaster").SelectedIndex = 1);
            Assert.Equal(new[] { "医嘱已修改，保存吗？" }, lstMsg);
            Assert.Equal(40m, Harness.Scalar("select dosage from group_order_items where group_order_id='1' and item_no=1"));
            Assert.Equal("1/1:0.9%氯化钠注射液;1/2:注射用头孢曲松钠;2/1:血常规", GridRows());
        }

        [Fact]
        public void NewSet_BlankNameKeepsTheDialogOpen_TheNamedSetIsStoredAndSelected()
        {
            int nBlankTries = 0;
            // This callback runs every time the name dialog appears; the first two times it enters
            // only spaces, which must keep the dialog open, and the third time it enters a real
            // name.
            Harness.Dialogs(() => Click("btnNewGroup"), DialogResult.OK, f =>
            {
                TextEdit txt = Harness.Get<TextEdit>(f, "txtTitle");
                if (nBlankTries++ < 2) txt.Text = "  ";
                else txt.Text = "糖尿病";
                Harness.Get<SimpleButton>(f, "btnOK").PerformClick();
            });
            Assert.True(nBlankTries >= 3);
            // The new set is stored as ID 4 under the current department "0101", selected in the
            // combo box, and opened with no rows.
            Assert.Equal("4|糖尿病|0101", Harness.Rows("select * from group_order_master where title='糖尿病'"));
            Assert.Equal("糖尿病", Combo("cboGroupOrderMaster").SelectedItem);
            Assert.Equal("4", Harness.Get<string>(m_frm, "m_strGroupOrderID"));
            Assert.Equal(0, View.RowCount);
        }

        [Fact]
        public void DeleteSet_AfterYes_RemovesTheSetAndItsOrders()
        {
            // The first click is answered No and must keep both sets; the second click uses the
            // default answer and must delete set 1 and its items, then open the remaining set.
            Harness.Dialogs(() => Click("btnDeleteGroup"), DialogResult.No);
            Assert.Equal(2, Combo("cboGroupOrderMaster").Items.Count);
            Harness.Dialogs(() => Click("btnDeleteGroup"));
            Assert.Null(Harness.Scalar("select title from group_order_master where group_order_id='1'"));
            Assert.Equal("", DbRows("1"));
            Assert.Equal(new object[] { "肺炎" }, Combo("cboGroupOrderMaster").Items.Cast<object>());
            Assert.Equal("1/1:0.9%氯化钠注射液;1/2:注射用头孢曲松钠;2/1:血常规", GridRows());
        }

        [Fact]
        public void AddInsertDeleteRows_RenumberTheItemsAndSaveAsShown()
        {
            // Add appends a blank row numbered 4/1 with class "H"; Insert at row 1 pushes the
            // later items down by one; Delete at row 0 renumbers every item from 1; deleting the
            // blank last row before saving leaves three stored rows.
            Click("btnAdd");
            Assert.Equal("1/1:硝苯地平缓释片;2/1:阿司匹林肠溶片;3/1:二级护理;4/1:", GridRows());
            Assert.Equal("H", Row(3)["ORDER_CLASS"]);
            View.FocusedRowHandle = 1;
            Click("btnInsert");
            Assert.Equal("1/1:硝苯地平缓释片;2/1:;3/1:阿司匹林肠溶片;4/1:二级护理;5/1:", GridRows());
            Row(1)["ORDER_TEXT"] = "吸氧";
            View.FocusedRowHandle = 0;
            Click("btnDelete");
            Assert.Equal("1/1:吸氧;2/1:阿司匹林肠溶片;3/1:二级护理;4/1:", GridRows());
            View.FocusedRowHandle = 3;
            Click("btnDelete");
            Click("btnSave");
            Assert.Equal("1/1:吸氧;2/1:阿司匹林肠溶片;3/1:二级护理", DbRows("1"));
        }

        [Fact]
        public void ChildOrder_JoinsDrugsOfOneRouteAndSplitsThemAgain()
        {
            // Joining row 1 makes it the second drug of item 1 (1/2) and moves the nursing order
            // up to 2/1; a second click splits it back to 2/1 and 3/1.
            View.FocusedRowHandle = 1;
            Click("btnChildorder");
            Assert.Equal("1/1:硝苯地平缓释片;1/2:阿司匹林肠溶片;2/1:二级护理", GridRows());
            Click("btnChildorder");
            Assert.Equal("1/1:硝苯地平缓释片;2/1:阿司匹林肠溶片;3/1:二级护理", GridRows());
            View.FocusedRowHandle = 2;
            // Row 2 is not a drug order, and after row 1's route is changed the two drugs differ
            // in route; each case must give its message and leave the numbering unchanged.
            Assert.Equal(new[] { "不是药疗医嘱不能构成复合医嘱！" }, Harness.Dialogs(() => Click("btnChildorder")));
            Row(1)["ADMINISTRATION"] = "静脉滴注";
            View.FocusedRowHandle = 1;
            Assert.Equal(new[] { "途径不同的医嘱不能构成复合医嘱！" }, Harness.Dialogs(() => Click("btnChildorder")));
            Assert.Equal("1/1:硝苯地平缓释片;2/1:阿司匹林肠溶片;3/1:二级护理", GridRows());
        }

        [Fact]
        public void ChildOrder_SplittingAMiddleSubOrder_TakesTheLaterSubOrdersAlong()
        {
            // Adds a third drug as 1/3 to set 2, so that item 1 has three sub-orders before the
            // middle one is split off.
            Harness.Sql("insert into group_order_items values ('2', 1, 3, 1, 'A', '盐酸氨溴索注射液', NULL, NULL, 30, 'mg', '静脉滴注', 'bid', 2, 1, '日')");
            Combo("cboGroupOrderMaster").SelectedIndex = 1;
            View.FocusedRowHandle = 1;
            Click("btnChildorder");
            // Splitting 1/2 makes it 2/1, the later 1/3 goes along as 2/2, and the blood test
            // moves from 2/1 to 3/1.
            string strRows = "1/1:0.9%氯化钠注射液;2/1:注射用头孢曲松钠;2/2:盐酸氨溴索注射液;3/1:血常规";
            Assert.Equal(strRows, GridRows());
            Click("btnSave");
            Assert.Equal(strRows, DbRows("2"));
        }

        [Fact]
        public void Save_ByF2_WritesExactlyTheGridWhenNewKeysAreOldKeysOfOtherRows()
        {
            // Deleting row 0 renumbers the remaining items 2 and 3 to 1 and 2, so their new keys
            // equal keys other rows had before; the save must still store exactly two rows with
            // the edited dosage.
            View.FocusedRowHandle = 0;
            Click("btnDelete");
            Row(0)["DOSAGE"] = 50;
            Key(Keys.F2);
            Assert.Equal("1/1:阿司匹林肠溶片;2/1:二级护理", DbRows("1"));
            Assert.Equal(50m, Harness.Scalar("select dosage from group_order_items where group_order_id='1' and item_no=1"));
            // After the save, the delete flag and the list of deleted orders are reset, and each
            // row's kept old item and sub number match its saved keys (row 1 is 2/1).
            Assert.False(Harness.Get<bool>(m_frm, "m_bDeleteOperation"));
            Assert.Equal(0, Harness.Get<DataTable>(m_frm, "m_dtDeletedOrders").Rows.Count);
            Assert.Equal(1, Convert.ToInt32(Row(1)["KEEP_OLD_ITEM_SUB_NO"]));
            Assert.Equal(2, Convert.ToInt32(Row(1)["KEEP_OLD_ITEM_NO"]));
        }

        [Fact]
        public void Save_ByF2_WhileACellIsEdited_StoresTheTypedValue()
        {
            // The typed "300" exists only in the open editor; F2 must close the editor and commit
            // the value before saving, so both the database and the row hold 300.
            Focus(0, "DOSAGE");
            View.ShowEditor();
            View.ActiveEditor.Text = "300";
            Key(Keys.F2);
            Assert.Null(View.ActiveEditor);
            Assert.Equal(300m, Harness.Scalar("select dosage from group_order_items where group_order_id='1' and item_no=1"));
            Assert.Equal(300m, Convert.ToDecimal(Row(0)["DOSAGE"]));
        }

        [Fact]
        public void Save_Failure_SaysSoAndKeepsTheEdits()
        {
            // A 300-character text is one the test expects storing to reject; the failure must
            // raise exactly one message, keep the text in the grid and leave the stored rows
            // unchanged.
            Row(0)["ORDER_TEXT"] = new string('药', 300);
            List<string> lstMsg = Harness.Dialogs(() => Click("btnSave"), DialogResult.OK);
            Assert.Single(lstMsg);
            Assert.Equal(300, Row(0)["ORDER_TEXT"].ToString().Length);
            Assert.Equal("1/1:硝苯地平缓释片;2/1:阿司匹林肠溶片;3/1:二级护理", DbRows("1"));
        }

        [Fact]
        public void OrderTextByPinyin_EmptyCellOpensTheList_EnterFillsTheRow()
        {
            // A new drug row with an empty text cell opens the input-code panel when focused;
            // typing "amx" shows the matching name, and Enter must fill text, code, spec, unit and
            // price count and then hide the panel.
            Click("btnAdd");
            Row(3)["ORDER_CLASS"] = "A";
            Focus(3, "ORDER_TEXT");
            Assert.True(Harness.Get<PanelControl>(m_frm, "panelPYInput").Visible);
            Harness.Get<TextEdit>(m_frm, "txtPhone").Text = "amx";
            Assert.Equal("阿莫西林胶囊", Harness.Get<LabelControl>(m_frm, "lblPyItemName").Text);
            Harness.Call(m_frm, "txtPhone_KeyDown", m_frm, new KeyEventArgs(Keys.Enter));
            Assert.False(Harness.Get<PanelControl>(m_frm, "panelPYInput").Visible);
            Assert.Equal("阿莫西林胶囊|D008|0.25g|g|1", string.Join("|", new[] { "ORDER_TEXT", "ORDER_CODE", "ORDER_SPEC", "DOSAGE_UNITS", "ITEM_PRICE_LIST_COUNT" }.Select(s => Row(3)[s])));

            Focus(2, "ORDER_TEXT");
            // F9 on a nursing row lists the two nursing items; double-clicking the first fills its
            // code and leaves the spec empty.
            Key(Keys.F9);
            GridViewRows("gridViewPYInput", "一级护理;二级护理");
            Harness.Get<DevExpress.XtraGrid.Views.Grid.GridView>(m_frm, "gridViewPYInput").FocusedRowHandle = 0;
            Harness.Call(m_frm, "gridViewPYInput_DoubleClick", m_frm, EventArgs.Empty);
            Assert.Equal("一级护理|H101|", string.Join("|", Row(2)["ORDER_TEXT"], Row(2)["ORDER_CODE"], Row(2)["ORDER_SPEC"]));
        }

        private void GridViewRows(string strView, string strExpected)
        {
            DevExpress.XtraGrid.Views.Grid.GridView v = Harness.Get<DevExpress.XtraGrid.Views.Grid.GridView>(m_frm, strView);
            Assert.Equal(strExpected, string.Join(";", Enumerable.Range(0, v.RowCount).Select(i => v.GetDataRow(i)["ITEM_NAME"])));
        }

        [Fact]
        public void OrderTextTyped_KnownNameGetsItsCode_EditedCodedTextLosesItWithAMessage()
        {
            Click("btnAdd");
            Row(3)["ORDER_CLASS"] = "A";
            // A typed name that matches a known drug must get its code and dose unit without any
            // message.
            Assert.Empty(Edit(3, "ORDER_TEXT", "阿司匹林肠溶片"));
            Assert.Equal("D002|mg", Row(3)["ORDER_CODE"] + "|" + Row(3)["DOSAGE_UNITS"]);

            Focus(0, "ORDER_TEXT");
            // ShowingEditor is raised before editing the coded row 0, so the handler sees the text
            // before the change; the changed name must clear the code and raise one message with
            // the shown prefix.
            Harness.Call(m_frm, "gridViewGroupOrderItems_ShowingEditor", View, new CancelEventArgs());
            List<string> lstMsg = Edit(0, "ORDER_TEXT", "硝苯地平片");
            Assert.Equal(DBNull.Value, Row(0)["ORDER_CODE"]);
            Assert.Single(lstMsg);
            Assert.StartsWith("标准定义医嘱内容被手动修改", lstMsg[0]);
        }

        [Fact]
        public void Frequency_PickFillsParts_PartsRebuildText_RepeatAndClassClearFields()
        {
            // Picking "tid" fills the parts 3, 1 and 日; each part edit rebuilds the text as
            // counter/interval plus unit, for example counter 3 with interval 2 gives "3/2日".
            Edit(2, "FREQUENCY", "tid");
            Assert.Equal("3|1|日", Row(2)["FREQ_COUNTER"] + "|" + Row(2)["FREQ_INTERVAL"] + "|" + Row(2)["FREQ_INTERVAL_UNIT"]);
            Edit(2, "FREQ_INTERVAL", 2);
            Assert.Equal("3/2日", Row(2)["FREQUENCY"]);
            Edit(2, "FREQ_COUNTER", 1);
            Assert.Equal("1/2日", Row(2)["FREQUENCY"]);
            Edit(2, "FREQ_INTERVAL_UNIT", "周");
            Assert.Equal("1/2周", Row(2)["FREQUENCY"]);
            // Setting repeat to 0 must clear all four frequency fields, and changing row 0 to
            // class "E" must clear its code, text, route, frequency, dosage and unit.
            Edit(2, "REPEAT_INDICATOR", 0);
            Assert.True(new[] { "FREQUENCY", "FREQ_COUNTER", "FREQ_INTERVAL", "FREQ_INTERVAL_UNIT" }.All(s => Row(2)[s] == DBNull.Value));
            Edit(0, "ORDER_CLASS", "E");
            Assert.True(new[] { "ORDER_CODE", "ORDER_TEXT", "ADMINISTRATION", "FREQUENCY", "DOSAGE", "DOSAGE_UNITS" }.All(s => Row(0)[s] == DBNull.Value));
        }

        [Fact]
        public void Route_DoubleClickFilterByInputCodeAndPick()
        {
            Focus(0, "ADMINISTRATION");
            // Double-clicking a route cell opens the route panel; the input code "jr" filters the
            // list, and Enter writes the selected route and hides the panel.
            Harness.Call(m_frm, "gridViewGroupOrderItems_DoubleClick", View, EventArgs.Empty);
            Assert.True(Harness.Get<PanelControl>(m_frm, "panelAdministrator").Visible);
            Harness.Get<TextEdit>(m_frm, "txtAdministrator").Text = "jr";
            Harness.Call(m_frm, "txtAdministrator_KeyDown", m_frm, new KeyEventArgs(Keys.Enter));
            Assert.Equal("肌肉注射", Row(0)["ADMINISTRATION"]);
            Assert.False(Harness.Get<PanelControl>(m_frm, "panelAdministrator").Visible);
        }

        [Fact]
        public void DosageByPackage_StatusListsSpecs_TotalOfPickedSpecBecomesTheDosage()
        {
            Focus(0, "DOSAGE");
            // Focusing the dosage shows the drug's package specs in the status line; picking 2 of
            // the second spec, 10mg*10, gives 2 × 10 × 10 mg = 200 as the dosage once Enter is
            // pressed.
            Assert.Equal("10mg*1;10mg*10;10mg*30【双击可按型号输入】", Status);
            Harness.Call(m_frm, "gridViewGroupOrderItems_DoubleClick", View, EventArgs.Empty);
            Assert.True(Harness.Get<PanelControl>(m_frm, "panelSpecVsDosage").Visible);
            DevExpress.XtraGrid.Views.Grid.GridView v = Harness.Get<DevExpress.XtraGrid.Views.Grid.GridView>(m_frm, "gridViewSpecVsDosage");
            v.FocusedRowHandle = 1;
            v.GetDataRow(1)["AMOUNT"] = 2;
            Harness.Call(m_frm, "gridViewSpecVsDosage_CellValueChanged", v, new CellValueChangedEventArgs(1, v.Columns["AMOUNT"], 2));
            Harness.Call(m_frm, "gridViewSpecVsDosage_KeyDown", v, new KeyEventArgs(Keys.Enter));
            Assert.Equal(200m, Convert.ToDecimal(Row(0)["DOSAGE"]));
            Assert.False(Harness.Get<PanelControl>(m_frm, "panelSpecVsDosage").Visible);
        }

        [Fact]
        public void DoseWarning_OnLeavingDosageForRoute_FromTenStockUnits()
        {
            // The check runs when focus leaves the dosage column: 90 mg of the 10 mg stock unit
            // stays below ten units and passes without a message, while 100 mg reaches ten units
            // and warns.
            Row(0)["DOSAGE"] = 90;
            Focus(0, "DOSAGE");
            Assert.Empty(Harness.Dialogs(() => View.FocusedColumn = Col("ADMINISTRATION")));
            Row(0)["DOSAGE"] = 100;
            Focus(0, "DOSAGE");
            Assert.Equal(new[] { "请注意药品的用量!" }, Harness.Dialogs(() => View.FocusedColumn = Col("ADMINISTRATION")));
            // A dose of 1 in "g" for row 1's drug must also warn.
            Row(1)["DOSAGE"] = 1;
            Row(1)["DOSAGE_UNITS"] = "g";
            Focus(1, "DOSAGE");
            Assert.Equal(new[] { "请注意药品的用量!" }, Harness.Dialogs(() => View.FocusedColumn = Col("ADMINISTRATION")));
        }

        [Fact]
        public void RowCounter_FollowsTheSetThatLoads()
        {
            // The row is added to set 2 before it loads, so the counter must move from 3 rows for
            // set 1 to 4 rows once set 2 opens.
            Harness.Sql("insert into group_order_items values ('2', 3, 1, 0, 'C', '胸部CT', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL)");
            Assert.Equal("第1行  共3行", Harness.Get<LabelControl>(m_frm, "toolStripStatusLabelRow").Text);
            Combo("cboGroupOrderMaster").SelectedIndex = 1;
            Assert.Equal("第1行  共4行", Harness.Get<LabelControl>(m_frm, "toolStripStatusLabelRow").Text);
        }

        [Fact]
        public void Keys_ClassLettersRepeatDigitsStatusLineAndChildRows()
        {
            // On the repeat column the status line shows the key hint; the digit 0 sets the repeat
            // value and moves focus to the class column, and a class letter sets the class and
            // moves focus to the order text.
            Focus(2, "ORDER_CLASS");
            View.FocusedColumn = Col("REPEAT_INDICATOR");
            Assert.Equal("1--长期; 0--临时", Status);
            Assert.Equal("第3行  共3行", Harness.Get<LabelControl>(m_frm, "toolStripStatusLabelRow").Text);
            Key(Keys.D0);
            Assert.Equal(0, Convert.ToInt32(Row(2)["REPEAT_INDICATOR"]));
            Assert.Equal("ORDER_CLASS", View.FocusedColumn.FieldName);
            Key(Keys.E);
            Assert.Equal("E", Row(2)["ORDER_CLASS"]);
            Assert.Equal("ORDER_TEXT", View.FocusedColumn.FieldName);

            // In set 2, row 1 is the second drug of item 1 (1/2); the class key must be ignored,
            // its route must be drawn blank and its editor refused, while its dosage editor must
            // still open.
            Harness.Dialogs(() => Combo("cboGroupOrderMaster").SelectedIndex = 1, DialogResult.No);
            Focus(1, "ORDER_CLASS");
            Key(Keys.E);
            Assert.Equal("A", Row(1)["ORDER_CLASS"]);
            RowCellCustomDrawEventArgs e = new RowCellCustomDrawEventArgs(1, Col("ADMINISTRATION"), "静脉滴注");
            Harness.Call(m_frm, "gridViewGroupOrderItems_CustomDrawCell", View, e);
            Assert.Equal("", e.DisplayText);
            Focus(1, "ADMINISTRATION");
            CancelEventArgs c = new CancelEventArgs();
            Harness.Call(m_frm, "gridViewGroupOrderItems_ShowingEditor", View, c);
            Assert.True(c.Cancel);
            Focus(1, "DOSAGE");
            c = new CancelEventArgs();
            Harness.Call(m_frm, "gridViewGroupOrderItems_ShowingEditor", View, c);
            Assert.False(c.Cancel);
        }
    }
}
