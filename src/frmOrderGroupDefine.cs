/*
 * Lets a user keep named sets of doctor orders for each of their departments and edit the order
 * rows inside a set. Loading fills the lookup editors from a shared dictionary data set and the
 * department combo from the user's department rows. Choosing a department fills the set combo, and
 * choosing a set loads its item rows into the banded grid. Item rows carry ITEM_NO for the order
 * and ITEM_SUB_NO for its place in a combined order; the add, insert, delete and child-order
 * commands renumber these in dtGroupOrderItems. Three hidden panels open over the grid to pick
 * order text by pinyin code, pick a route, or compute a dose from pack counts, and each writes
 * into the focused row. Edits stay in the DataTable until cmdSave sends one batch of deletes then
 * inserts and reloads; switching sets and closing the form first ask whether to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using ELBEREX.EmrSysDAL;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRDoctOrderPub;
using DevExpress.XtraGrid.Views.Grid;
namespace ELBEREX.EMRDoctOrder
{
    public partial class frmOrderGroupDefine : DevExpress.XtraEditors.XtraForm, ELBEREX.EmrSysCom.EMRDynamicFormInterface
    {
        private IContainer components = null;

        /// <summary>
        /// Connection name passed to every DALUseSpecial call in this form; FillUserDept uses
        /// DALUse.Query, which takes no connection name.
        /// </summary>
        private string m_strDBConnet = "HISConnect";
        /// <summary>
        /// Set when cmdDelete queues a row that exists in the database. cmdCheckIsUnSave needs it
        /// because a removed row leaves no trace in the data set's change state.
        /// FillGroupOrderItems clears it.
        /// </summary>
        private bool m_bDeleteOperation = false;
        /// <summary>
        /// Departments of the current user; row i pairs with cboDept item i, so the combo index
        /// reads the row directly.
        /// </summary>
        private DataTable dtUserDept = new DataTable();
        /// <summary>
        /// Department whose sets are listed; written by cboDept_SelectedIndexChanged and stamped on
        /// new sets in btnNewGroup_Click.
        /// </summary>
        private string m_strDeptCode = "";
        /// <summary>
        /// Set rows for the current department; row i pairs with cboGroupOrderMaster item i, and
        /// every add or remove keeps both lists in step.
        /// </summary>
        private DataTable dtGroupOrderMaster = new DataTable();
        private string m_strGroupOrderID = "";

        /// <summary>
        /// Item rows of the shown set: the first table of m_dsDoctorOrders, shown in the grid
        /// through its DefaultView, and the table every edit command indexes by row position.
        /// </summary>
        private DataTable dtGroupOrderItems = new DataTable();
        /// <summary>
        /// Data set whose Added, Modified and Deleted rows cmdCheckIsUnSave looks for; it is
        /// replaced on every load.
        /// </summary>
        private DataSet m_dsDoctorOrders = new DataSet();

        /// <summary>
        /// Storage code used by getSpec for the stock query, read from the order_dispensary_code
        /// setting with a fixed default.
        /// </summary>
        private string m_strDispensary = "";

        /// <summary>
        /// Rows behind the order-text pinyin panel; txtPhone filters its DefaultView by INPUT_CODE
        /// prefix.
        /// </summary>
        private DataTable m_dtPyInputDict = new DataTable();
        /// <summary>
        /// Route dictionary. Load fills it with a copy from the shared data set; each double-click
        /// on the route column replaces it with a fresh query.
        /// </summary>
        private DataTable m_dtAdministratorDict = new DataTable();

        /// <summary>
        /// Order text as it was when the ORDER_TEXT editor opened, or as a lookup last wrote it.
        /// CellValueChanged compares the new text against it to detect a hand edit of a coded
        /// order.
        /// </summary>
        private string m_strKeepOldOrderText = "";
        /// <summary>
        /// The open in-cell editor whose KeyDown and DoubleClick are hooked to the grid handlers,
        /// so keys typed inside an editor still reach them; null while none is hooked.
        /// </summary>
        private DevExpress.XtraEditors.BaseEdit m_gridViewActiveEditor = null;

        /// <summary>
        /// Queue of ITEM_NO/ITEM_SUB_NO keys of saved rows removed from the grid; cmdSave deletes
        /// them by key and every load empties it.
        /// </summary>
        private DataTable m_dtDeletedOrders = new DataTable();

        /// <summary>
        /// When set (debuging_system above 0), choosing a department uses a fixed department code
        /// instead of the chosen one.
        /// </summary>
        private bool m_bIsDebugingSystem = false;

        /// <summary>
        /// Builds the controls only; data loading waits for the Load event.
        /// </summary>
        public frmOrderGroupDefine()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Builds the layout and wires every handler used below. The row-editing buttons start
        /// disabled until FillGroupOrderItems turns them on, and the three lookup panels start
        /// hidden. Sorting is off on each visible item column and columns cannot be moved, so grid
        /// handles keep table order, which the commands rely on when they index
        /// dtGroupOrderItems.Rows by the focused handle. ORDER_CODE, ITEM_NO, ITEM_SUB_NO and the
        /// two KEEP_OLD columns are bound but not shown.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.cboDept = new System.Windows.Forms.ComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.cboGroupOrderMaster = new System.Windows.Forms.ComboBox();
            this.gridGroupOrderItems = new DevExpress.XtraGrid.GridControl();
            this.gridViewGroupOrderItems = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemLookUpDoctorRepeatIndicator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bandedGridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemLookUpDoctorOrderClass = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bandedGridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.bandedGridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemComboBoxDosageUnit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bandedGridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemComboBoxAdministrator = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridBand8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemComboBoxFrequency = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bandedGridColumn18 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemComboBoxDurationUnits = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bandedGridColumn16 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn27 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn28 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn29 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn17 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.repositoryItemLookUpEditDrugBillingAttr = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.panelSpecVsDosage = new DevExpress.XtraEditors.PanelControl();
            this.gridSpecVsDosage = new DevExpress.XtraGrid.GridControl();
            this.gridViewSpecVsDosage = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelAdministrator = new DevExpress.XtraEditors.PanelControl();
            this.txtAdministrator = new DevExpress.XtraEditors.TextEdit();
            this.gridAdministrator = new DevExpress.XtraGrid.GridControl();
            this.gridViewAdministrator = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelPYInput = new DevExpress.XtraEditors.PanelControl();
            this.gridPYInput = new DevExpress.XtraGrid.GridControl();
            this.gridViewPYInput = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblPyItemName = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnInsert = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnChildorder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.toolStripStatusLabelHelp = new DevExpress.XtraEditors.LabelControl();
            this.toolStripStatusLabelRow = new DevExpress.XtraEditors.LabelControl();
            this.btnNewGroup = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteGroup = new DevExpress.XtraEditors.SimpleButton();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupOrderItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGroupOrderItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpDoctorRepeatIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpDoctorOrderClass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDosageUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAdministrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDurationUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDrugBillingAttr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSpecVsDosage)).BeginInit();
            this.panelSpecVsDosage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSpecVsDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSpecVsDosage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdministrator)).BeginInit();
            this.panelAdministrator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdministrator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdministrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdministrator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPYInput)).BeginInit();
            this.panelPYInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPYInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPYInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(32, 16);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "科室";
            // 
            // cboDept
            // 
            this.cboDept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDept.FormattingEnabled = true;
            this.cboDept.Location = new System.Drawing.Point(56, 9);
            this.cboDept.Name = "cboDept";
            this.cboDept.Size = new System.Drawing.Size(153, 20);
            this.cboDept.TabIndex = 2;
            this.cboDept.SelectedIndexChanged += new System.EventHandler(this.cboDept_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(217, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(96, 16);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "套餐医嘱名称";
            // 
            // cboGroupOrderMaster
            // 
            this.cboGroupOrderMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroupOrderMaster.FormattingEnabled = true;
            this.cboGroupOrderMaster.Location = new System.Drawing.Point(319, 11);
            this.cboGroupOrderMaster.Name = "cboGroupOrderMaster";
            this.cboGroupOrderMaster.Size = new System.Drawing.Size(176, 20);
            this.cboGroupOrderMaster.TabIndex = 4;
            this.cboGroupOrderMaster.SelectedIndexChanged += new System.EventHandler(this.cboGroupOrderMaster_SelectedIndexChanged);
            // 
            // gridGroupOrderItems
            // 
            this.gridGroupOrderItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridGroupOrderItems.EmbeddedNavigator.Name = "";
            this.gridGroupOrderItems.Location = new System.Drawing.Point(10, 37);
            this.gridGroupOrderItems.MainView = this.gridViewGroupOrderItems;
            this.gridGroupOrderItems.Name = "gridGroupOrderItems";
            this.gridGroupOrderItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpDoctorOrderClass,
            this.repositoryItemDateEdit1,
            this.repositoryItemLookUpDoctorRepeatIndicator,
            this.repositoryItemComboBoxDosageUnit,
            this.repositoryItemComboBoxAdministrator,
            this.repositoryItemComboBoxFrequency,
            this.repositoryItemComboBoxDurationUnits,
            this.repositoryItemTextEdit1,
            this.repositoryItemLookUpEditDrugBillingAttr,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3});
            this.gridGroupOrderItems.Size = new System.Drawing.Size(749, 325);
            this.gridGroupOrderItems.TabIndex = 5;
            this.gridGroupOrderItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGroupOrderItems});
            // 
            // gridViewGroupOrderItems
            // 
            this.gridViewGroupOrderItems.Appearance.FocusedRow.BackColor = System.Drawing.Color.Blue;
            this.gridViewGroupOrderItems.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewGroupOrderItems.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewGroupOrderItems.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewGroupOrderItems.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBand6,
            this.gridBand7,
            this.gridBand8});
            this.gridViewGroupOrderItems.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumn4,
            this.bandedGridColumn5,
            this.bandedGridColumn7,
            this.bandedGridColumn8,
            this.bandedGridColumn9,
            this.bandedGridColumn10,
            this.bandedGridColumn11,
            this.bandedGridColumn16,
            this.bandedGridColumn18,
            this.bandedGridColumn27,
            this.bandedGridColumn28,
            this.bandedGridColumn29,
            this.bandedGridColumn2,
            this.bandedGridColumn3,
            this.bandedGridColumn17,
            this.bandedGridColumn1});
            this.gridViewGroupOrderItems.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.gridViewGroupOrderItems.GridControl = this.gridGroupOrderItems;
            this.gridViewGroupOrderItems.Name = "gridViewGroupOrderItems";
            this.gridViewGroupOrderItems.OptionsBehavior.AutoSelectAllInEditor = false;
            this.gridViewGroupOrderItems.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewGroupOrderItems.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewGroupOrderItems.OptionsMenu.EnableColumnMenu = false;
            this.gridViewGroupOrderItems.OptionsMenu.EnableFooterMenu = false;
            this.gridViewGroupOrderItems.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewGroupOrderItems.OptionsView.ColumnAutoWidth = false;
            this.gridViewGroupOrderItems.OptionsView.ShowGroupPanel = false;
            this.gridViewGroupOrderItems.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewGroupOrderItems_FocusedRowChanged);
            this.gridViewGroupOrderItems.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewGroupOrderItems_FocusedColumnChanged);
            this.gridViewGroupOrderItems.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewGroupOrderItems_CellValueChanged);
            this.gridViewGroupOrderItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewGroupOrderItems_KeyDown);
            this.gridViewGroupOrderItems.DoubleClick += new System.EventHandler(this.gridViewGroupOrderItems_DoubleClick);
            this.gridViewGroupOrderItems.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewGroupOrderItems_ShowingEditor);
            this.gridViewGroupOrderItems.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewGroupOrderItems_CustomDrawCell);
            this.gridViewGroupOrderItems.HiddenEditor += new System.EventHandler(this.gridViewGroupOrderItems_HiddenEditor);
            this.gridViewGroupOrderItems.ShownEditor += new System.EventHandler(this.gridViewGroupOrderItems_ShownEditor);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "gridBand1";
            this.gridBand1.MinWidth = 20;
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Visible = false;
            this.gridBand1.Width = 22;
            // 
            // gridBand6
            // 
            this.gridBand6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand6.Caption = "医嘱信息";
            this.gridBand6.Columns.Add(this.bandedGridColumn4);
            this.gridBand6.Columns.Add(this.bandedGridColumn5);
            this.gridBand6.Columns.Add(this.bandedGridColumn7);
            this.gridBand6.MinWidth = 20;
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.Width = 291;
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = "长期";
            this.bandedGridColumn4.ColumnEdit = this.repositoryItemLookUpDoctorRepeatIndicator;
            this.bandedGridColumn4.FieldName = "REPEAT_INDICATOR";
            this.bandedGridColumn4.Name = "bandedGridColumn4";
            this.bandedGridColumn4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn4.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn4.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn4.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn4.Visible = true;
            this.bandedGridColumn4.Width = 36;
            // 
            // repositoryItemLookUpDoctorRepeatIndicator
            // 
            this.repositoryItemLookUpDoctorRepeatIndicator.AutoHeight = false;
            this.repositoryItemLookUpDoctorRepeatIndicator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemLookUpDoctorRepeatIndicator.CaseSensitiveSearch = true;
            this.repositoryItemLookUpDoctorRepeatIndicator.DisplayMember = "REPEAT_INDICATOR_NAME";
            this.repositoryItemLookUpDoctorRepeatIndicator.ImmediatePopup = true;
            this.repositoryItemLookUpDoctorRepeatIndicator.Name = "repositoryItemLookUpDoctorRepeatIndicator";
            this.repositoryItemLookUpDoctorRepeatIndicator.ShowFooter = false;
            this.repositoryItemLookUpDoctorRepeatIndicator.ShowHeader = false;
            this.repositoryItemLookUpDoctorRepeatIndicator.ValueMember = "REPEAT_INDICATOR";
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = "类别";
            this.bandedGridColumn5.ColumnEdit = this.repositoryItemLookUpDoctorOrderClass;
            this.bandedGridColumn5.FieldName = "ORDER_CLASS";
            this.bandedGridColumn5.Name = "bandedGridColumn5";
            this.bandedGridColumn5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn5.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn5.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn5.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.Width = 34;
            // 
            // repositoryItemLookUpDoctorOrderClass
            // 
            this.repositoryItemLookUpDoctorOrderClass.AutoHeight = false;
            this.repositoryItemLookUpDoctorOrderClass.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemLookUpDoctorOrderClass.CaseSensitiveSearch = true;
            this.repositoryItemLookUpDoctorOrderClass.DisplayMember = "ORDER_CLASS_NAME";
            this.repositoryItemLookUpDoctorOrderClass.ImmediatePopup = true;
            this.repositoryItemLookUpDoctorOrderClass.Name = "repositoryItemLookUpDoctorOrderClass";
            this.repositoryItemLookUpDoctorOrderClass.PopupSizeable = false;
            this.repositoryItemLookUpDoctorOrderClass.ShowFooter = false;
            this.repositoryItemLookUpDoctorOrderClass.ShowHeader = false;
            this.repositoryItemLookUpDoctorOrderClass.ValueMember = "ORDER_CLASS";
            // 
            // bandedGridColumn7
            // 
            this.bandedGridColumn7.Caption = "医嘱内容";
            this.bandedGridColumn7.FieldName = "ORDER_TEXT";
            this.bandedGridColumn7.Name = "bandedGridColumn7";
            this.bandedGridColumn7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn7.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn7.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn7.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn7.Visible = true;
            this.bandedGridColumn7.Width = 221;
            // 
            // gridBand7
            // 
            this.gridBand7.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand7.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand7.Caption = "用法用量/标本";
            this.gridBand7.Columns.Add(this.bandedGridColumn8);
            this.gridBand7.Columns.Add(this.bandedGridColumn9);
            this.gridBand7.Columns.Add(this.bandedGridColumn10);
            this.gridBand7.MinWidth = 20;
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.Width = 196;
            // 
            // bandedGridColumn8
            // 
            this.bandedGridColumn8.Caption = "剂量";
            this.bandedGridColumn8.ColumnEdit = this.repositoryItemTextEdit1;
            this.bandedGridColumn8.DisplayFormat.FormatString = "#,##0.####";
            this.bandedGridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bandedGridColumn8.FieldName = "DOSAGE";
            this.bandedGridColumn8.Name = "bandedGridColumn8";
            this.bandedGridColumn8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn8.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn8.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn8.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn8.Visible = true;
            this.bandedGridColumn8.Width = 60;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.EditFormat.FormatString = "###0.####";
            this.repositoryItemTextEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // bandedGridColumn9
            // 
            this.bandedGridColumn9.Caption = "单位";
            this.bandedGridColumn9.ColumnEdit = this.repositoryItemComboBoxDosageUnit;
            this.bandedGridColumn9.FieldName = "DOSAGE_UNITS";
            this.bandedGridColumn9.Name = "bandedGridColumn9";
            this.bandedGridColumn9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn9.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn9.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn9.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn9.Visible = true;
            this.bandedGridColumn9.Width = 49;
            // 
            // repositoryItemComboBoxDosageUnit
            // 
            this.repositoryItemComboBoxDosageUnit.AutoHeight = false;
            this.repositoryItemComboBoxDosageUnit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemComboBoxDosageUnit.CaseSensitiveSearch = true;
            this.repositoryItemComboBoxDosageUnit.ImmediatePopup = true;
            this.repositoryItemComboBoxDosageUnit.Name = "repositoryItemComboBoxDosageUnit";
            this.repositoryItemComboBoxDosageUnit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // bandedGridColumn10
            // 
            this.bandedGridColumn10.Caption = "途径";
            this.bandedGridColumn10.ColumnEdit = this.repositoryItemComboBoxAdministrator;
            this.bandedGridColumn10.FieldName = "ADMINISTRATION";
            this.bandedGridColumn10.Name = "bandedGridColumn10";
            this.bandedGridColumn10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn10.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn10.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn10.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn10.Visible = true;
            this.bandedGridColumn10.Width = 87;
            // 
            // repositoryItemComboBoxAdministrator
            // 
            this.repositoryItemComboBoxAdministrator.AutoHeight = false;
            this.repositoryItemComboBoxAdministrator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemComboBoxAdministrator.CaseSensitiveSearch = true;
            this.repositoryItemComboBoxAdministrator.ImmediatePopup = true;
            this.repositoryItemComboBoxAdministrator.Name = "repositoryItemComboBoxAdministrator";
            this.repositoryItemComboBoxAdministrator.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gridBand8
            // 
            this.gridBand8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand8.Caption = "用药频率";
            this.gridBand8.Columns.Add(this.bandedGridColumn11);
            this.gridBand8.Columns.Add(this.bandedGridColumn18);
            this.gridBand8.Columns.Add(this.bandedGridColumn2);
            this.gridBand8.Columns.Add(this.bandedGridColumn16);
            this.gridBand8.Columns.Add(this.bandedGridColumn1);
            this.gridBand8.MinWidth = 20;
            this.gridBand8.Name = "gridBand8";
            this.gridBand8.Width = 226;
            // 
            // bandedGridColumn11
            // 
            this.bandedGridColumn11.Caption = "频次";
            this.bandedGridColumn11.ColumnEdit = this.repositoryItemComboBoxFrequency;
            this.bandedGridColumn11.FieldName = "FREQUENCY";
            this.bandedGridColumn11.Name = "bandedGridColumn11";
            this.bandedGridColumn11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn11.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn11.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn11.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn11.Visible = true;
            this.bandedGridColumn11.Width = 64;
            // 
            // repositoryItemComboBoxFrequency
            // 
            this.repositoryItemComboBoxFrequency.AutoHeight = false;
            this.repositoryItemComboBoxFrequency.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemComboBoxFrequency.CaseSensitiveSearch = true;
            this.repositoryItemComboBoxFrequency.ImmediatePopup = true;
            this.repositoryItemComboBoxFrequency.Name = "repositoryItemComboBoxFrequency";
            this.repositoryItemComboBoxFrequency.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // bandedGridColumn18
            // 
            this.bandedGridColumn18.Caption = "频";
            this.bandedGridColumn18.FieldName = "FREQ_INTERVAL";
            this.bandedGridColumn18.Name = "bandedGridColumn18";
            this.bandedGridColumn18.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn18.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn18.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn18.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn18.Visible = true;
            this.bandedGridColumn18.Width = 27;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "/";
            this.bandedGridColumn2.ColumnEdit = this.repositoryItemComboBoxDurationUnits;
            this.bandedGridColumn2.FieldName = "FREQ_INTERVAL_UNIT";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn2.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn2.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn2.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.Width = 20;
            // 
            // repositoryItemComboBoxDurationUnits
            // 
            this.repositoryItemComboBoxDurationUnits.AutoHeight = false;
            this.repositoryItemComboBoxDurationUnits.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemComboBoxDurationUnits.CaseSensitiveSearch = true;
            this.repositoryItemComboBoxDurationUnits.ImmediatePopup = true;
            this.repositoryItemComboBoxDurationUnits.Items.AddRange(new object[] {
            "周",
            "日",
            "小时",
            "分钟"});
            this.repositoryItemComboBoxDurationUnits.Name = "repositoryItemComboBoxDurationUnits";
            this.repositoryItemComboBoxDurationUnits.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // bandedGridColumn16
            // 
            this.bandedGridColumn16.Caption = "次";
            this.bandedGridColumn16.FieldName = "FREQ_COUNTER";
            this.bandedGridColumn16.Name = "bandedGridColumn16";
            this.bandedGridColumn16.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn16.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn16.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn16.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn16.Visible = true;
            this.bandedGridColumn16.Width = 25;
            // 
            // bandedGridColumn27
            // 
            this.bandedGridColumn27.Caption = "医嘱代码";
            this.bandedGridColumn27.FieldName = "ORDER_CODE";
            this.bandedGridColumn27.Name = "bandedGridColumn27";
            this.bandedGridColumn27.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn27.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn27.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn27.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // bandedGridColumn28
            // 
            this.bandedGridColumn28.Caption = "医嘱序号";
            this.bandedGridColumn28.FieldName = "ITEM_NO";
            this.bandedGridColumn28.Name = "bandedGridColumn28";
            this.bandedGridColumn28.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn28.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn28.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn28.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // bandedGridColumn29
            // 
            this.bandedGridColumn29.Caption = "医嘱子号";
            this.bandedGridColumn29.FieldName = "ITEM_SUB_NO";
            this.bandedGridColumn29.Name = "bandedGridColumn29";
            this.bandedGridColumn29.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn29.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn29.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn29.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "数据库保存得编码，用于删除使用";
            this.bandedGridColumn3.FieldName = "KEEP_OLD_ITEM_NO";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            // 
            // bandedGridColumn17
            // 
            this.bandedGridColumn17.Caption = "bandedGridColumn17";
            this.bandedGridColumn17.FieldName = "KEEP_OLD_ITEM_SUB_NO";
            this.bandedGridColumn17.Name = "bandedGridColumn17";
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemDateEdit1.DisplayFormat.FormatString = "g";
            this.repositoryItemDateEdit1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit1.EditFormat.FormatString = "g";
            this.repositoryItemDateEdit1.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemDateEdit1.Mask.EditMask = "g";
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // repositoryItemLookUpEditDrugBillingAttr
            // 
            this.repositoryItemLookUpEditDrugBillingAttr.AutoHeight = false;
            this.repositoryItemLookUpEditDrugBillingAttr.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.repositoryItemLookUpEditDrugBillingAttr.CaseSensitiveSearch = true;
            this.repositoryItemLookUpEditDrugBillingAttr.DisplayMember = "DRUG_BILLING_ATTR_NAME";
            this.repositoryItemLookUpEditDrugBillingAttr.ImmediatePopup = true;
            this.repositoryItemLookUpEditDrugBillingAttr.Name = "repositoryItemLookUpEditDrugBillingAttr";
            this.repositoryItemLookUpEditDrugBillingAttr.NullText = "";
            this.repositoryItemLookUpEditDrugBillingAttr.ShowFooter = false;
            this.repositoryItemLookUpEditDrugBillingAttr.ShowHeader = false;
            this.repositoryItemLookUpEditDrugBillingAttr.ValueMember = "DRUG_BILLING_ATTR";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.DisplayFormat.FormatString = "yyyy-mm-dd hh:mm";
            this.repositoryItemTextEdit2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemTextEdit2.EditFormat.FormatString = "yyyy-mm-dd hh:mm";
            this.repositoryItemTextEdit2.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.MaxLength = 8;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // panelSpecVsDosage
            // 
            this.panelSpecVsDosage.Controls.Add(this.gridSpecVsDosage);
            this.panelSpecVsDosage.Location = new System.Drawing.Point(93, 99);
            this.panelSpecVsDosage.Name = "panelSpecVsDosage";
            this.panelSpecVsDosage.Size = new System.Drawing.Size(213, 144);
            this.panelSpecVsDosage.TabIndex = 6;
            this.panelSpecVsDosage.Visible = false;
            // 
            // gridSpecVsDosage
            // 
            this.gridSpecVsDosage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSpecVsDosage.EmbeddedNavigator.Name = "";
            this.gridSpecVsDosage.Location = new System.Drawing.Point(2, 2);
            this.gridSpecVsDosage.MainView = this.gridViewSpecVsDosage;
            this.gridSpecVsDosage.Name = "gridSpecVsDosage";
            this.gridSpecVsDosage.Size = new System.Drawing.Size(209, 140);
            this.gridSpecVsDosage.TabIndex = 0;
            this.gridSpecVsDosage.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSpecVsDosage});
            // 
            // gridViewSpecVsDosage
            // 
            this.gridViewSpecVsDosage.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.gridColumn14});
            this.gridViewSpecVsDosage.GridControl = this.gridSpecVsDosage;
            this.gridViewSpecVsDosage.Name = "gridViewSpecVsDosage";
            this.gridViewSpecVsDosage.OptionsView.ColumnAutoWidth = false;
            this.gridViewSpecVsDosage.OptionsView.ShowColumnHeaders = false;
            this.gridViewSpecVsDosage.OptionsView.ShowDetailButtons = false;
            this.gridViewSpecVsDosage.OptionsView.ShowGroupPanel = false;
            this.gridViewSpecVsDosage.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewSpecVsDosage_FocusedRowChanged);
            this.gridViewSpecVsDosage.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewSpecVsDosage_CellValueChanged);
            this.gridViewSpecVsDosage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridViewSpecVsDosage_KeyDown);
            this.gridViewSpecVsDosage.DoubleClick += new System.EventHandler(this.gridViewSpecVsDosage_DoubleClick);
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "gridColumn11";
            this.gridColumn11.FieldName = "AMOUNT";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn11.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn11.OptionsFilter.AllowFilter = false;
            this.gridColumn11.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 0;
            this.gridColumn11.Width = 46;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "gridColumn12";
            this.gridColumn12.FieldName = "DRUG_SPEC";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.OptionsColumn.AllowEdit = false;
            this.gridColumn12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn12.OptionsColumn.ReadOnly = true;
            this.gridColumn12.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn12.OptionsFilter.AllowFilter = false;
            this.gridColumn12.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 1;
            this.gridColumn12.Width = 72;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "gridColumn13";
            this.gridColumn13.FieldName = "TOTAL_DOSAGE";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.OptionsColumn.AllowEdit = false;
            this.gridColumn13.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn13.OptionsColumn.ReadOnly = true;
            this.gridColumn13.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn13.OptionsFilter.AllowFilter = false;
            this.gridColumn13.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 2;
            this.gridColumn13.Width = 53;
            // 
            // gridColumn14
            // 
            this.gridColumn14.Caption = "gridColumn14";
            this.gridColumn14.FieldName = "DOSAGE";
            this.gridColumn14.Name = "gridColumn14";
            // 
            // panelAdministrator
            // 
            this.panelAdministrator.Controls.Add(this.txtAdministrator);
            this.panelAdministrator.Controls.Add(this.gridAdministrator);
            this.panelAdministrator.Location = new System.Drawing.Point(500, 65);
            this.panelAdministrator.Name = "panelAdministrator";
            this.panelAdministrator.Size = new System.Drawing.Size(164, 156);
            this.panelAdministrator.TabIndex = 7;
            this.panelAdministrator.Visible = false;
            // 
            // txtAdministrator
            // 
            this.txtAdministrator.Location = new System.Drawing.Point(7, 4);
            this.txtAdministrator.Name = "txtAdministrator";
            this.txtAdministrator.Size = new System.Drawing.Size(150, 21);
            this.txtAdministrator.TabIndex = 1;
            this.txtAdministrator.TextChanged += new System.EventHandler(this.txtAdministrator_TextChanged);
            this.txtAdministrator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdministrator_KeyDown);
            // 
            // gridAdministrator
            // 
            this.gridAdministrator.EmbeddedNavigator.Name = "";
            this.gridAdministrator.Location = new System.Drawing.Point(7, 29);
            this.gridAdministrator.MainView = this.gridViewAdministrator;
            this.gridAdministrator.Name = "gridAdministrator";
            this.gridAdministrator.Size = new System.Drawing.Size(150, 123);
            this.gridAdministrator.TabIndex = 0;
            this.gridAdministrator.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdministrator});
            this.gridAdministrator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridAdministrator_KeyDown);
            // 
            // gridViewAdministrator
            // 
            this.gridViewAdministrator.Appearance.FocusedCell.BackColor = System.Drawing.Color.Blue;
            this.gridViewAdministrator.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.gridViewAdministrator.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewAdministrator.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewAdministrator.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn15});
            this.gridViewAdministrator.GridControl = this.gridAdministrator;
            this.gridViewAdministrator.Name = "gridViewAdministrator";
            this.gridViewAdministrator.OptionsView.ColumnAutoWidth = false;
            this.gridViewAdministrator.OptionsView.ShowColumnHeaders = false;
            this.gridViewAdministrator.OptionsView.ShowDetailButtons = false;
            this.gridViewAdministrator.OptionsView.ShowGroupPanel = false;
            this.gridViewAdministrator.DoubleClick += new System.EventHandler(this.gridViewAdministrator_DoubleClick);
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "gridColumn15";
            this.gridColumn15.FieldName = "ADMINISTRATION_NAME";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn15.OptionsColumn.ReadOnly = true;
            this.gridColumn15.OptionsFilter.AllowAutoFilter = false;
            this.gridColumn15.OptionsFilter.AllowFilter = false;
            this.gridColumn15.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 0;
            this.gridColumn15.Width = 108;
            // 
            // panelPYInput
            // 
            this.panelPYInput.Controls.Add(this.gridPYInput);
            this.panelPYInput.Controls.Add(this.lblPyItemName);
            this.panelPYInput.Controls.Add(this.txtPhone);
            this.panelPYInput.Location = new System.Drawing.Point(145, 65);
            this.panelPYInput.Name = "panelPYInput";
            this.panelPYInput.Size = new System.Drawing.Size(398, 190);
            this.panelPYInput.TabIndex = 8;
            this.panelPYInput.Visible = false;
            // 
            // gridPYInput
            // 
            this.gridPYInput.EmbeddedNavigator.Name = "";
            this.gridPYInput.Location = new System.Drawing.Point(5, 30);
            this.gridPYInput.MainView = this.gridViewPYInput;
            this.gridPYInput.Name = "gridPYInput";
            this.gridPYInput.Size = new System.Drawing.Size(388, 156);
            this.gridPYInput.TabIndex = 2;
            this.gridPYInput.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPYInput});
            this.gridPYInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPYInput_KeyDown);
            // 
            // gridViewPYInput
            // 
            this.gridViewPYInput.Appearance.FocusedCell.BackColor = System.Drawing.Color.Blue;
            this.gridViewPYInput.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.gridViewPYInput.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewPYInput.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewPYInput.Appearance.FocusedRow.BackColor = System.Drawing.Color.Blue;
            this.gridViewPYInput.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewPYInput.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewPYInput.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewPYInput.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.gridViewPYInput.GridControl = this.gridPYInput;
            this.gridViewPYInput.Name = "gridViewPYInput";
            this.gridViewPYInput.OptionsView.ColumnAutoWidth = false;
            this.gridViewPYInput.OptionsView.ShowColumnHeaders = false;
            this.gridViewPYInput.OptionsView.ShowGroupPanel = false;
            this.gridViewPYInput.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPYInput_FocusedRowChanged);
            this.gridViewPYInput.DoubleClick += new System.EventHandler(this.gridViewPYInput_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.FieldName = "ITEM_NAME";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 250;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "gridColumn2";
            this.gridColumn2.FieldName = "ITEM_CODE";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "gridColumn3";
            this.gridColumn3.FieldName = "INPUT_CODE";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // lblPyItemName
            // 
            this.lblPyItemName.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblPyItemName.Appearance.Options.UseForeColor = true;
            this.lblPyItemName.Location = new System.Drawing.Point(111, 8);
            this.lblPyItemName.Name = "lblPyItemName";
            this.lblPyItemName.Size = new System.Drawing.Size(8, 14);
            this.lblPyItemName.TabIndex = 1;
            this.lblPyItemName.Text = "  ";
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(5, 5);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(100, 21);
            this.txtPhone.TabIndex = 0;
            this.txtPhone.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPhone_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Enabled = false;
            this.btnAdd.Location = new System.Drawing.Point(263, 397);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(76, 26);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "新增(&A)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInsert.Enabled = false;
            this.btnInsert.Location = new System.Drawing.Point(345, 397);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(76, 26);
            this.btnInsert.TabIndex = 10;
            this.btnInsert.Text = "插入(&I)";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(427, 397);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(76, 26);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "删除(&D)";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnChildorder
            // 
            this.btnChildorder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChildorder.Enabled = false;
            this.btnChildorder.Location = new System.Drawing.Point(509, 397);
            this.btnChildorder.Name = "btnChildorder";
            this.btnChildorder.Size = new System.Drawing.Size(76, 26);
            this.btnChildorder.TabIndex = 12;
            this.btnChildorder.Text = "子医嘱(&H)";
            this.btnChildorder.Click += new System.EventHandler(this.btnChildorder_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point(591, 397);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(76, 26);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(673, 397);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(76, 26);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "关闭(&C)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolStripStatusLabelHelp
            // 
            this.toolStripStatusLabelHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.toolStripStatusLabelHelp.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.toolStripStatusLabelHelp.Location = new System.Drawing.Point(11, 367);
            this.toolStripStatusLabelHelp.Name = "toolStripStatusLabelHelp";
            this.toolStripStatusLabelHelp.Size = new System.Drawing.Size(374, 18);
            this.toolStripStatusLabelHelp.TabIndex = 15;
            this.toolStripStatusLabelHelp.Text = "Ready";
            // 
            // toolStripStatusLabelRow
            // 
            this.toolStripStatusLabelRow.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.toolStripStatusLabelRow.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.toolStripStatusLabelRow.Location = new System.Drawing.Point(384, 367);
            this.toolStripStatusLabelRow.Name = "toolStripStatusLabelRow";
            this.toolStripStatusLabelRow.Size = new System.Drawing.Size(285, 18);
            this.toolStripStatusLabelRow.TabIndex = 16;
            this.toolStripStatusLabelRow.Text = "Ready";
            // 
            // btnNewGroup
            // 
            this.btnNewGroup.Location = new System.Drawing.Point(506, 9);
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.Size = new System.Drawing.Size(75, 23);
            this.btnNewGroup.TabIndex = 17;
            this.btnNewGroup.Text = "新增套餐";
            this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // btnDeleteGroup
            // 
            this.btnDeleteGroup.Location = new System.Drawing.Point(584, 9);
            this.btnDeleteGroup.Name = "btnDeleteGroup";
            this.btnDeleteGroup.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteGroup.TabIndex = 18;
            this.btnDeleteGroup.Text = "删除套餐";
            this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "gridColumn4";
            this.gridColumn4.FieldName = "DRUG_SPEC";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            this.gridColumn4.Width = 90;
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "药品规格";
            this.bandedGridColumn1.FieldName = "ORDER_SPEC";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.bandedGridColumn1.OptionsFilter.AllowAutoFilter = false;
            this.bandedGridColumn1.OptionsFilter.AllowFilter = false;
            this.bandedGridColumn1.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.Width = 90;
            // 
            // frmOrderGroupDefine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(766, 435);
            this.Controls.Add(this.btnDeleteGroup);
            this.Controls.Add(this.btnNewGroup);
            this.Controls.Add(this.toolStripStatusLabelRow);
            this.Controls.Add(this.toolStripStatusLabelHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnChildorder);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.panelPYInput);
            this.Controls.Add(this.panelAdministrator);
            this.Controls.Add(this.panelSpecVsDosage);
            this.Controls.Add(this.gridGroupOrderItems);
            this.Controls.Add(this.cboGroupOrderMaster);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.cboDept);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOrderGroupDefine";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "套餐医嘱定义";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOrderGroupDefine_FormClosing);
            this.Load += new System.EventHandler(this.frmOrderGroupDefine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridGroupOrderItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGroupOrderItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpDoctorRepeatIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpDoctorOrderClass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDosageUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxAdministrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxDurationUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDrugBillingAttr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSpecVsDosage)).EndInit();
            this.panelSpecVsDosage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSpecVsDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSpecVsDosage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdministrator)).EndInit();
            this.panelAdministrator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtAdministrator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAdministrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdministrator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelPYInput)).EndInit();
            this.panelPYInput.ResumeLayout(false);
            this.panelPYInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPYInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPYInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ComboBox cboDept;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.ComboBox cboGroupOrderMaster;
        /// <summary>
        /// Main item grid; its banded view groups the columns under order information, usage/dose
        /// and frequency bands.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridGroupOrderItems;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView gridViewGroupOrderItems;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand6;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpDoctorRepeatIndicator;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpDoctorOrderClass;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn7;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDrugBillingAttr;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand7;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn8;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxDosageUnit;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn10;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxAdministrator;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand8;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn11;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxFrequency;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxDurationUnits;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn18;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn16;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn27;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn28;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn29;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn17;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        /// <summary>
        /// Pop-up pack calculator for the DOSAGE column, filled by getSpecVsDosage.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelSpecVsDosage;
        private DevExpress.XtraGrid.GridControl gridSpecVsDosage;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSpecVsDosage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
        /// <summary>
        /// Pop-up route picker: txtAdministrator filters, gridAdministrator lists names.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelAdministrator;
        private DevExpress.XtraEditors.TextEdit txtAdministrator;
        private DevExpress.XtraGrid.GridControl gridAdministrator;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAdministrator;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        /// <summary>
        /// Pop-up order-text picker: txtPhone filters by input code, lblPyItemName shows the
        /// focused item's name.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelPYInput;
        private DevExpress.XtraGrid.GridControl gridPYInput;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPYInput;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.LabelControl lblPyItemName;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnInsert;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnChildorder;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        /// <summary>
        /// Context help for the focused column; the DOSAGE column shows the drug's pack specs here.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl toolStripStatusLabelHelp;
        /// <summary>
        /// Shows the focused row's position and the row count.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl toolStripStatusLabelRow;
        private DevExpress.XtraEditors.SimpleButton btnNewGroup;
        private DevExpress.XtraEditors.SimpleButton btnDeleteGroup;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
        #endregion

        #region private method

        /// <summary>
        /// 根据Key得到AppSetting中的值
        /// </summary>
        /// <param name="strKey"></param>
        /// <returns></returns>
        private string getAppSettings(string strKey, string strDefaultValue)
        {
            // Keys are compared upper-cased on both sides, so a setting stored as DEBUGING_SYSTEM
            // is found for debuging_system.
            strKey = strKey.ToUpper();
            string tValue;
            string tKey;
            // The first key that matches wins; each call scans all keys again.
            foreach (string item in System.Configuration.ConfigurationManager.AppSettings.Keys)
            {
                tValue = System.Configuration.ConfigurationManager.AppSettings[item];
                tKey = item.ToUpper();
                if (tKey.Equals(strKey))
                {
                    return tValue;
                }
            }
            // No key matched, so the caller's default is used.
            return strDefaultValue;
        }
        /// <summary>
        /// //得到医嘱是否有收费项目
        /// </summary>
        /// <param name="strOrderClass"></param>
        /// <param name="strOrderCode"></param>
        /// <returns></returns>
        private int getItemPriceListCount(string strOrderClass, string strOrderCode)
        {
            // Only drug orders (class A) are checked against prices. Any other class, and a drug
            // with no code yet, counts as priced (1), so CustomDrawCell never paints those rows
            // red.
            if (!strOrderClass.Equals("A")) return 1;   //不是药品都按有收费项目处理
            if (strOrderCode.Length == 0) return 1;
            // Counts price items still in force (stop_date null) that are linked to this clinic
            // item through clinic_vs_charge; the code's single quotes are doubled.
            string strSql = "SELECT COUNT(*) as totalCount from price_list a,clinic_vs_charge b where b.CLINIC_ITEM_CLASS='" + strOrderClass + "' ";
            strSql = strSql + "  and b.CLINIC_ITEM_CODE='" + strOrderCode.Replace("'", "''") + "' and a.ITEM_CLASS=b.CHARGE_ITEM_CLASS and a.ITEM_CODE=b.CHARGE_ITEM_CODE  and (a.stop_date is null)";
            // A null or empty result leaves the count at 0, which CustomDrawCell shows as a red
            // row.
            object ob = DALUseSpecial.GetSingle(strSql, m_strDBConnet);
            int nCount = 0;
            if (ob != null)
            {
                if (ob.ToString().Length > 0)
                    nCount = Convert.ToInt32(ob.ToString());
            }
            return nCount;
        }

        #endregion

        #region 初始化
        private void frmOrderGroupDefine_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 throws if the setting is not a whole number, so a bad value stops
            // the load.
            m_bIsDebugingSystem = Convert.ToInt32(getAppSettings("debuging_system", "0")) > 0;
            // Storage code for stock lookups; the fixed default applies when the setting is
            // absent.
            m_strDispensary = getAppSettings("order_dispensary_code", "43010220");
            
            // The delete queue gets only the two key columns; cmdDelete fills them from a row's
            // KEEP_OLD values.
            m_dtDeletedOrders.Columns.Add(new DataColumn("ITEM_NO", typeof(int)));
            m_dtDeletedOrders.Columns.Add(new DataColumn("ITEM_SUB_NO", typeof(int)));

            //得到下拉菜单值
            DataSet ds = new DataSet();
            // One shared data set supplies every dictionary; each table is used only if present,
            // so a missing one leaves its editor empty.
            ds = PubUtil.CreateInstance().getdsPubCommInitRepositoryDataSource();
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    //医嘱类别
                    if (ds.Tables.Contains("ORDER_CLASS_DICT"))
                    {
                        // Lookup editors store the ValueMember code and show the DisplayMember
                        // name.
                        repositoryItemLookUpDoctorOrderClass.DataSource = ds.Tables["ORDER_CLASS_DICT"];
                    }
                    //长期医嘱
                    if (ds.Tables.Contains("REPEAT_INDICATOR"))
                    {
                        repositoryItemLookUpDoctorRepeatIndicator.DataSource = ds.Tables["REPEAT_INDICATOR"];
                    }
                    //费用产生属性
                    if (ds.Tables.Contains("DRUG_BILLING_ATTR"))
                    {
                        repositoryItemLookUpEditDrugBillingAttr.DataSource = ds.Tables["DRUG_BILLING_ATTR"];
                    }
                }
            }
            // The combo editors below get plain text items, so those cells store the shown text
            // itself: the unit, the ADMINISTRATION_NAME and the FREQ_DESC.
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    DataTable dt;
                    DataRow dr;
                    //剂量单位
                    if (ds.Tables.Contains("DOSAGE_UNITS"))
                    {
                        dt = ds.Tables["DOSAGE_UNITS"];
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dr = dt.Rows[i];
                            // Dosage units are taken from the first column of each row.
                            repositoryItemComboBoxDosageUnit.Items.Add(dr[0].ToString());
                        }
                    }
                    // 用药途径
                    if (ds.Tables.Contains("ADMINISTRATION"))
                    {
                        dt = ds.Tables["ADMINISTRATION"];
                        m_dtAdministratorDict = dt.Copy();  //保存用药途径字典副本
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dr = dt.Rows[i];
                            // Route names are what the ADMINISTRATION column holds; the route
                            // panel writes the same names.
                            repositoryItemComboBoxAdministrator.Items.Add(dr["ADMINISTRATION_NAME"].ToString());
                        }
                    }
                    //用药频率
                    if (ds.Tables.Contains("FREQUENCY"))
                    {
                        dt = ds.Tables["FREQUENCY"];
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dr = dt.Rows[i];
                            // The chosen FREQ_DESC text is what CellValueChanged looks up to fill
                            // counter, interval and unit.
                            repositoryItemComboBoxFrequency.Items.Add(dr["FREQ_DESC"].ToString());
                        }
                    }
                }
            }
            // Items are loaded for an empty id before any set is chosen, so dtGroupOrderItems
            // already holds the table this call returns when no set is selected.
            m_dsDoctorOrders = PubUtil.CreateInstance().getGroupOrdersItems("");
            if (m_dsDoctorOrders.Tables.Count > 0)
            {
                dtGroupOrderItems = m_dsDoctorOrders.Tables[0];
            }
            //科室
            FillUserDept();
        }
        /// <summary>
        /// 初始化科室
        /// </summary>
        private void FillUserDept()
        {
            DataSet dsTemp = new DataSet();
            // Joins the user's department links with DEPT_DICT for names; the user id is null-safe
            // through the empty-string prefix and its quotes are doubled.
            string strSql = "SELECT USER_DEPT,DEPT_NAME,DEFAULT_DEPT_FLAG FROM USER_DEPT a, DEPT_DICT b  ";
            strSql = strSql + " WHERE a.USER_DEPT=b.DEPT_CODE AND  a.USER_ID='" + ("" + EmrSysPubVar.getUserID()).Replace("'", "''") + "'";
            dsTemp = DALUse.Query(strSql);
            if (dsTemp.Tables.Count > 0)
            {
                dtUserDept = dsTemp.Tables[0];
                int i = 0;
                bool bTrue = false;
                // Combo item i mirrors dtUserDept row i. The first row matching the session
                // department is selected, and setting SelectedIndex raises
                // cboDept_SelectedIndexChanged, which loads that department's sets.
                foreach (DataRow dr in dtUserDept.Rows)
                {
                    cboDept.Items.Add(dr["DEPT_NAME"].ToString());
                    if (EmrSysPubVar.getDeptCode().Equals(dr["USER_DEPT"].ToString()) && !bTrue)
                    {
                        cboDept.SelectedIndex = i;
                        bTrue = true;
                    }
                    i++;
                }
                // If the session department is not among the user's departments, the first one is
                // chosen instead.
                if (!bTrue && cboDept.Items.Count > 0)
                {
                    cboDept.SelectedIndex = 0;
                }
            }
        }
        #endregion
        #region 科室
        private void cboDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dtUserDept != null)
            {
                if (dtUserDept.IsInitialized)
                {
                    // The combo index reads the matching dtUserDept row because both lists were
                    // filled in the same order.
                    if (dtUserDept.Rows.Count > cboDept.SelectedIndex)
                    {
                        DataRow dr = dtUserDept.Rows[cboDept.SelectedIndex];
                        // In debug mode the fixed code replaces the chosen department for both
                        // listing and new sets.
                        if (m_bIsDebugingSystem)
                            m_strDeptCode = "320101";
                        else
                            m_strDeptCode = dr["USER_DEPT"].ToString();
                        // An empty title is passed as the second argument to the set query.
                        FillGroupOrderMaster(m_strDeptCode, "");
                    }
                }
            }
        }

        private void FillGroupOrderMaster(string strDeptCode, string strSelectTitle)
        {
            DataSet dsTemp = new DataSet();
            // The returned table replaces the set list for this department; a call that yields no
            // table leaves the combo and table as they were.
            dsTemp = PubUtil.CreateInstance().getGroupOrderMaster(strDeptCode, strSelectTitle);
            if (dsTemp.Tables.Count > 0)
            {
                dtGroupOrderMaster = dsTemp.Tables[0];
                // The selection is dropped first (Items.Clear raises no SelectedIndexChanged), so the
                // set left behind is offered for saving and the grid emptied; then the list is
                // emptied, so that the combo index and the dtGroupOrderMaster row index stay paired.
                cboGroupOrderMaster.SelectedIndex = -1;
                cboGroupOrderMaster.Items.Clear();
                // Combo items are added in table order to keep index pairing.
                foreach (DataRow dr in dtGroupOrderMaster.Rows)
                    cboGroupOrderMaster.Items.Add(dr["TITLE"].ToString());
                // Selecting index 0 loads the first set through
                // cboGroupOrderMaster_SelectedIndexChanged; an empty list stays at -1.
                if (cboGroupOrderMaster.Items.Count > 0)
                {
                    cboGroupOrderMaster.SelectedIndex = 0;
                }
            }
        }
        #endregion

        #region 套餐医嘱
        /// <summary>
        /// Each change of the selected set passes through here: buttons are reset, unsaved edits
        /// are offered for saving, then the new set is loaded.
        /// </summary>
        private void cboGroupOrderMaster_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1: no set is selected (the list is refilled for another department, or the
            // selected set was deleted). Unsaved edits are offered for saving, then the grid is
            // emptied.
            if (cboGroupOrderMaster.SelectedIndex < 0)
            {
                cmdCheckIsUnSave();
                m_strGroupOrderID = "";
                FillGroupOrderItems(m_strGroupOrderID);
            }
            // All editing buttons go off; FillGroupOrderItems turns them on again when a set
            // loads. For index -1 this also undoes the enabling done by the reload just above, so
            // nothing can be edited without a set.
            btnAdd.Enabled = false;
            btnInsert.Enabled = false;
            btnChildorder.Enabled = false;
            btnSave.Enabled = false;
            btnDelete.Enabled = false;
            if (dtGroupOrderMaster != null)
            {
                if (dtGroupOrderMaster.IsInitialized)
                {
                    if (cboGroupOrderMaster.SelectedIndex >= 0 && dtGroupOrderMaster.Rows.Count > cboGroupOrderMaster.SelectedIndex)
                    {
                        // The save prompt runs before m_strGroupOrderID changes, because cmdSave
                        // writes under the current id and would otherwise store the old rows under
                        // the new set.
                        cmdCheckIsUnSave();
                        DataRow dr = dtGroupOrderMaster.Rows[cboGroupOrderMaster.SelectedIndex];
                        // The set's id is read from the paired master row.
                        m_strGroupOrderID = dr["GROUP_ORDER_ID"].ToString();
                        FillGroupOrderItems(m_strGroupOrderID);
                    }
                }
            }
        }
        #region 加载
        /// <summary>
        /// 加载套餐医嘱
        /// </summary>
        /// <param name="strGroupOrderID"></param>
        private void FillGroupOrderItems(string strGroupOrderID)
        {
            // Loading a set, even an empty one, turns editing on.
            btnAdd.Enabled = true;
            btnInsert.Enabled = true;
            btnChildorder.Enabled = true;
            btnSave.Enabled = true;
            btnDelete.Enabled = true;
            // The queued deletes belong to the rows that this load replaces.
            m_dtDeletedOrders.Rows.Clear();
            m_bDeleteOperation = false;
            // Fresh items replace the old data set, so any unsaved changes to the previous rows
            // are gone from here on.
            m_dsDoctorOrders = PubUtil.CreateInstance().getGroupOrdersItems(strGroupOrderID);
            if (m_dsDoctorOrders.Tables.Count > 0)
            {
                dtGroupOrderItems = m_dsDoctorOrders.Tables[0];
                // Each row gets ITEM_PRICE_LIST_COUNT; a coded drug with no price in force gets 0
                // and is painted red. AcceptChanges then marks the row Unchanged, so this computed
                // value is not taken for a user edit by cmdCheckIsUnSave or skipped rows in
                // cmdSave.
                foreach (DataRow dr in dtGroupOrderItems.Rows)
                {
                    if (dr["ORDER_CODE"] != DBNull.Value)
                    {
                        //是否有收费项目
                        dr["ITEM_PRICE_LIST_COUNT"] = getItemPriceListCount(dr["ORDER_CLASS"].ToString(), dr["ORDER_CODE"].ToString());
                    }
                    else
                        dr["ITEM_PRICE_LIST_COUNT"] = 1;
                    dr.AcceptChanges();
                }
                // The grid binds to the DefaultView, so row handles follow the table order while
                // no filter or sort applies.
                gridGroupOrderItems.DataSource = dtGroupOrderItems.DefaultView;
            }
            else
            {
                // No table came back: the previous table is emptied and rebound, so the grid shows
                // no rows.
                dtGroupOrderItems.Rows.Clear();
                gridGroupOrderItems.DataSource = dtGroupOrderItems.DefaultView;
            }
        }
        #endregion

        #region 套餐医嘱的新增、删除
        #endregion
        #endregion
        #region 药物
        /// <summary>
        /// Returns dose per unit, dose unit, spec and firm for stock rows of a drug at the given
        /// storage with SUPPLY_INDICATOR 1; an empty table when nothing matches.
        /// FocusedColumnChanged reads only the first row.
        /// </summary>
        private DataTable getSpec(string strCode, string strDispensary)
        {
            DataTable dtTemp = new DataTable();
            DataSet dsTemp = new DataSet();
            //不能用药品规格做库存条件，因这样是传入一特定值，不通用。
            string strSql = "SELECT DISTINCT a.DOSE_PER_UNIT,a.DOSE_UNITS,b.DRUG_SPEC,b.FIRM_ID FROM DRUG_DICT a,DRUG_STOCK b ";
            strSql += " where a.DRUG_CODE=b.DRUG_CODE and a.DRUG_SPEC=b.DRUG_SPEC ";
            strSql += " AND  b.DRUG_CODE='" + strCode.Replace("'", "''") + "' AND b.STORAGE='" + strDispensary.Replace("'", "''") + "' AND b.SUPPLY_INDICATOR=1 ";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (dsTemp.Tables.Count > 0)
                dtTemp = dsTemp.Tables[0];
            return dtTemp;
        }
        /// <summary>
        /// Dosage units in SERIAL_NO order; an empty table if the query yields none.
        /// </summary>
        private DataTable getDosageUnitDict()
        {
            DataTable dtTemp = new DataTable();
            DataSet dsTemp = new DataSet();
            string strSql = "SELECT DOSAGE_UNITS FROM DOSAGE_UNITS_DICT ORDER BY  SERIAL_NO ";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (dsTemp.Tables.Count > 0)
                dtTemp = dsTemp.Tables[0];
            return dtTemp;
        }
        /// <summary>
        /// Route names with their input codes in SERIAL_NO order; the route panel filters on
        /// INPUT_CODE and writes ADMINISTRATION_NAME.
        /// </summary>
        private DataTable getAdministratorDict()
        {
            DataTable dtTemp = new DataTable();
            DataSet dsTemp = new DataSet();
            string strSql = "SELECT ADMINISTRATION_NAME,INPUT_CODE FROM\tADMINISTRATION_DICT  ORDER BY  SERIAL_NO ";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (dsTemp.Tables.Count > 0)
                dtTemp = dsTemp.Tables[0];
            return dtTemp;
        }
        /// <summary>
        /// Frequency dictionary rows in SERIAL_NO order with counter, interval and interval unit.
        /// </summary>
        private DataTable getFrequencyDict()
        {
            DataTable dtTemp = new DataTable();
            DataSet dsTemp = new DataSet();
            string strSql = "SELECT SERIAL_NO , FREQ_DESC, FREQ_COUNTER , FREQ_INTERVAL , FREQ_INTERVAL_UNITS FROM PERFORM_FREQ_DICT  ORDER BY  SERIAL_NO ";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (dsTemp.Tables.Count > 0)
                dtTemp = dsTemp.Tables[0];
            return dtTemp;
        }
        /// <summary>
        /// Builds the pack calculator rows for one drug. AMOUNT and TOTAL_DOSAGE start at 0.00;
        /// DRUG_SPEC is the pack spec prefixed with '*'; DOSAGE is dose per unit times units per
        /// package, so 0.25 per tablet and 24 tablets per package give 6. Only prices in force are
        /// used, ordered by DOSAGE.
        /// </summary>
        private DataTable getSpecVsDosage(string strDrugCode)
        {
            DataTable dtTemp = new DataTable();
            DataSet dsTemp = new DataSet();
            string strSql = "SELECT distinct 0.00 AMOUNT,'*'||p.drug_spec DRUG_SPEC,d.dose_per_unit*p.amount_per_package DOSAGE,0.00 TOTAL_DOSAGE ";
            strSql += " from drug_dict d,drug_price_list p ";
            strSql = strSql + " where d.drug_code ='" + strDrugCode.Replace("'", "''") + "'";
            strSql += " and d.drug_code = p.drug_code";
            strSql += " and d.drug_spec= p.min_spec";
            strSql += " and p.stop_date is null";
            strSql += " order by dosage";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (dsTemp.Tables.Count > 0)
                dtTemp = dsTemp.Tables[0];
            return dtTemp;
        }
        #endregion
        #region 拼音输入
        /// <summary>
        /// Two-step lookup: the topic maps through OUTER_CODING_CONFIG to one OUTER_GENERATION row
        /// naming a table and its input, code, name, filter and spec fields; a second query reads
        /// that table into INPUT_CODE, ITEM_CODE, ITEM_NAME and DRUG_SPEC columns.
        /// </summary>
        private DataTable getPyInput(string strClass)
        {
            DataTable dtTemp = new DataTable();
            DataSet dsTemp = new DataSet();
            string strSql = "SELECT b.DATA_TABLE_NAME,b.DATA_INPUT_FIELD,b.DATA_CODE_FIELD,b.DATA_NAME_FIELD,b.DATA_FILTER,b.DATA_SPEC_FIELD FROM OUTER_CODING_CONFIG a,OUTER_GENERATION b ";
            // Topic and TOPIC are compared upper-cased, so 'Drug' matches a row stored as 'DRUG'.
            strSql = strSql + " WHERE upper(a.TOPIC)='" + strClass.ToUpper().Replace("'", "''") + "' AND upper(a.DICT_FILE_NAME)=upper(b.DICT_FILE_NAME)";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (dsTemp.Tables.Count > 0)
            {
                // Zero or several configuration rows give an empty table, which keeps the pinyin
                // panel closed.
                if (dsTemp.Tables[0].Rows.Count == 1)
                {
                    string strDATA_TABLE_NAME = "",
                    strDATA_INPUT_FIELD = "",
                    strDATA_CODE_FIELD = "",
                    strDATA_NAME_FIELD = "",
                    strDATA_FILTER = "",
                    strDATA_SPEC_FIELD = "";
                    DataRow dr = dsTemp.Tables[0].Rows[0];
                    if (dr["DATA_TABLE_NAME"] != DBNull.Value) strDATA_TABLE_NAME = dr["DATA_TABLE_NAME"].ToString();
                    if (dr["DATA_INPUT_FIELD"] != DBNull.Value) strDATA_INPUT_FIELD = dr["DATA_INPUT_FIELD"].ToString();
                    if (dr["DATA_CODE_FIELD"] != DBNull.Value) strDATA_CODE_FIELD = dr["DATA_CODE_FIELD"].ToString();
                    if (dr["DATA_NAME_FIELD"] != DBNull.Value) strDATA_NAME_FIELD = dr["DATA_NAME_FIELD"].ToString();
                    if (dr["DATA_FILTER"] != DBNull.Value) strDATA_FILTER = dr["DATA_FILTER"].ToString();
                    if (dr["DATA_SPEC_FIELD"] != DBNull.Value) strDATA_SPEC_FIELD = dr["DATA_SPEC_FIELD"].ToString();
                    // No table name, or the value '0', means the topic has no dictionary; the
                    // empty table is returned.
                    if (strDATA_TABLE_NAME.Length == 0 || strDATA_TABLE_NAME.Equals("0")) return dtTemp;
                    strSql = "SELECT " + strDATA_INPUT_FIELD + " as INPUT_CODE,  ";
                    strSql = strSql + " " + strDATA_CODE_FIELD + " as ITEM_CODE,  ";
                    strSql = strSql + " " + strDATA_NAME_FIELD + " as ITEM_NAME,  ";
                    // A dictionary without a spec field gives NULL, so the picked row carries no spec.
                    strSql = strSql + " " + (strDATA_SPEC_FIELD.Length > 0 ? strDATA_SPEC_FIELD : "NULL") + " as DRUG_SPEC  ";
                    strSql = strSql + " FROM " + strDATA_TABLE_NAME + "  ";
                    // The configured filter text is appended as the WHERE clause when present.
                    if (strDATA_FILTER.Length > 0)
                        strSql = strSql + " WHERE  " + strDATA_FILTER + "  ";
                    // Sorted by name then input code, so the first match after filtering is the
                    // alphabetically first name.
                    strSql += " ORDER BY  ITEM_NAME, INPUT_CODE";
                    dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
                    if (dsTemp.Tables.Count > 0)
                        dtTemp = dsTemp.Tables[0];
                }
            }
            return dtTemp;
        }

        /// <summary>
        /// Writes a picked lookup item into the focused grid row: name into the focused column,
        /// code into order_code, spec into ORDER_SPEC, and the dose unit for drugs.
        /// </summary>
        private void setCellValueByPYInput(string strCode, string strName, string strOrderSpec)
        {
            if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
            string strOrderClass;
            string strColumnName = gridViewGroupOrderItems.FocusedColumn.FieldName.ToUpper();
            strOrderClass = drTemp["order_class"].ToString();
            // The price count is refreshed for the new code before anything else, so the red
            // marking follows the picked item.
            drTemp["ITEM_PRICE_LIST_COUNT"] = getItemPriceListCount(strOrderClass, strCode);
            if (strColumnName.Length == 0) return;

            // The panel is hidden whenever the focused row changes or focus leaves ORDER_TEXT, so
            // the focused column here is ORDER_TEXT.
            drTemp[strColumnName] = strName;
            drTemp["order_code"] = strCode;
            //保存旧医嘱内容
            m_strKeepOldOrderText = strName;
            // An empty spec is stored as null, so ORDER_SPEC is cleared when the new item has
            // none.
            if (strOrderSpec.Length > 0)
            {
                drTemp["ORDER_SPEC"] = strOrderSpec;
            }
            else
                drTemp["ORDER_SPEC"] = DBNull.Value;
            // Drug rows take the lower-cased dose unit of the picked code; other classes keep
            // their unit.
            if (strOrderClass.Equals("A"))
            {
                string strTemp = "";
                //得到剂量单位
                strTemp = PubUtil.CreateInstance().getDoseUnits(strCode);
                drTemp["dosage_units"] = strTemp.ToLower();
            }
        }
        /// <summary>
        /// 医嘱内容选择窗口
        /// </summary>
        /// <param name="bByPhone">True表示获取默认值，False表示用F9输入对应值</param>
        private void cmdOrderTextInPut(bool bByPhone)
        {
            // Works only on the focused row's ORDER_TEXT cell; other columns return at once.
            if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
            int nItem_sub_no = Convert.ToInt32(drTemp["item_sub_no"].ToString());
            string strColumnName = gridViewGroupOrderItems.FocusedColumn.FieldName.ToUpper();
            if (!strColumnName.Equals("ORDER_TEXT")) return;
            // Without a class there is no topic to look up, so the user is told and focus moves to
            // ORDER_CLASS.
            if (drTemp["order_class"] == DBNull.Value)
            {
                MessageBox.Show("请先指定医嘱类别！", "信息");
                gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["ORDER_CLASS"];
            }
            else
            {
                string strOrderClass, strTopic = "";
                strOrderClass = drTemp["order_class"].ToString();
                // The class letter picks the topic name; with bByPhone true it is the getPyInput
                // topic. An unknown class letter returns here.
                switch (strOrderClass)
                {
                    case "A": if (bByPhone) strTopic = "Drug"; else strTopic = "西药"; break;
                    case "E": if (bByPhone) strTopic = "CLTreat"; else strTopic = ""; break;
                    case "D": if (bByPhone) strTopic = "CLExam"; else strTopic = ""; break;
                    case "C": if (bByPhone) strTopic = "CLLab"; else strTopic = ""; break;
                    case "F": if (bByPhone) strTopic = "OPERC"; else strTopic = "手术"; break;
                    case "G": if (bByPhone) strTopic = "Anes"; else strTopic = ""; break;
                    case "H": if (bByPhone) strTopic = "Nurse"; else strTopic = ""; break;//护理
                    case "I": if (bByPhone) strTopic = "Diet"; else strTopic = ""; break; // 膳食--饮食
                    case "Z": if (bByPhone) strTopic = "Clmis"; else strTopic = ""; break;   //其他医嘱
                    default: return;
                }
                // The panel opens only when the topic yields rows; the filter box is emptied first
                // so the whole list shows, and focus goes to the box.
                if (bByPhone)
                {
                    m_dtPyInputDict = getPyInput(strTopic);
                    if (m_dtPyInputDict.Rows.Count > 0)
                    {
                        txtPhone.Text = "";
                        gridPYInput.DataSource = m_dtPyInputDict.DefaultView;
                        panelPYInput.Visible = true;
                        txtPhone.Focus();
                    }
                    else
                        panelPYInput.Visible = false;
                }
                else
                {
                    if (strTopic.Length == 0) return;
                }
            }
        }
        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            if (m_dtPyInputDict != null)
            {
                if (m_dtPyInputDict.Rows.Count > 0)
                {
                    // Prefix filter on INPUT_CODE: typing 'qm' keeps codes starting with 'QM'.
                    // Quotes are doubled so the RowFilter expression stays valid.
                    m_dtPyInputDict.DefaultView.RowFilter = "INPUT_CODE like '" + txtPhone.Text.Replace("'", "''").ToUpper() + "%'";
                    // The first match is focused and named, so Enter takes it without arrow keys;
                    // no match clears the label.
                    if (gridViewPYInput.RowCount > 0)
                    {
                        DataRow dr = gridViewPYInput.GetDataRow(0);
                        lblPyItemName.Text = dr["ITEM_NAME"].ToString();
                        gridViewPYInput.MakeRowVisible(0, false);
                        gridViewPYInput.FocusedRowHandle = 0;
                    }
                    else
                        lblPyItemName.Text = "";
                }
            }
        }
        #endregion

        #region 拼音输入
        //拼音输入
        private void txtPhone_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move focus into the list and replay the key there, so arrows browse
            // matches while typing stays in the box.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    gridViewPYInput.Focus();
                    SendKeys.Send("{UP}");
                    break;
                case Keys.Down:
                    gridViewPYInput.Focus();
                    SendKeys.Send("{DOWN}");
                    break;
                // Escape closes the panel and returns to the item grid without changing the row.
                case Keys.Escape:
                    panelPYInput.Visible = false;
                    gridViewGroupOrderItems.Focus();
                    break;
                // Enter takes the focused match; a null spec is passed as empty, which
                // setCellValueByPYInput stores as null.
                case Keys.Enter:
                    if (gridViewPYInput.FocusedRowHandle >= 0)
                    {
                        DataRow dr = gridViewPYInput.GetDataRow(gridViewPYInput.FocusedRowHandle);
                        string strOrder_Spec = "";
                        if (dr["DRUG_SPEC"] != DBNull.Value)
                        {
                            strOrder_Spec = dr["DRUG_SPEC"].ToString();
                        }
                        setCellValueByPYInput(dr["ITEM_CODE"].ToString(), dr["ITEM_NAME"].ToString(), strOrder_Spec);
                        panelPYInput.Visible = false;
                        gridViewGroupOrderItems.Focus();
                    }
                    break;
                case Keys.Right:
                    break;
            }
        }

        //通过 Up与Down键控制从拼音输入表中选择
        private void gridPYInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Right send focus back to the text box and replay the key there, moving its
            // caret; Enter and Escape act as in txtPhone_KeyDown.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    txtPhone.Focus();
                    SendKeys.Send("{LEFT}");
                    break;
                case Keys.Right:
                    txtPhone.Focus();
                    SendKeys.Send("{RIGHT}");
                    break;
                case Keys.Escape:
                    panelPYInput.Visible = false;
                    gridViewGroupOrderItems.Focus();
                    break;
                case Keys.Enter:
                    if (gridViewPYInput.FocusedRowHandle >= 0)
                    {
                        DataRow dr = gridViewPYInput.GetDataRow(gridViewPYInput.FocusedRowHandle);
                        string strOrder_Spec = "";
                        if (dr["DRUG_SPEC"] != DBNull.Value)
                        {
                            strOrder_Spec = dr["DRUG_SPEC"].ToString();
                        }
                        setCellValueByPYInput(dr["ITEM_CODE"].ToString(), dr["ITEM_NAME"].ToString(), strOrder_Spec);
                        panelPYInput.Visible = false;
                        gridViewGroupOrderItems.Focus();
                    }
                    break;
                case Keys.Up:
                    break;
            }
        }
        //在焦点行
        private void gridViewPYInput_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Keeps the label on the focused match's name while browsing.
            if (e.FocusedRowHandle < 0)
                return;
            DataRow dr = gridViewPYInput.GetDataRow(e.FocusedRowHandle);
            lblPyItemName.Text = dr["ITEM_NAME"].ToString();
        }
        /// <summary>
        /// Double-click takes the focused match the same way Enter does.
        /// </summary>
        private void gridViewPYInput_DoubleClick(object sender, EventArgs e)
        {
            if (gridViewPYInput.FocusedRowHandle >= 0)
            {
                DataRow dr = gridViewPYInput.GetDataRow(gridViewPYInput.FocusedRowHandle);
                string strOrder_Spec = "";
                if (dr["DRUG_SPEC"] != DBNull.Value)
                {
                    strOrder_Spec = dr["DRUG_SPEC"].ToString();
                }
                setCellValueByPYInput(dr["ITEM_CODE"].ToString(), dr["ITEM_NAME"].ToString(), strOrder_Spec);
                panelPYInput.Visible = false;
                gridViewGroupOrderItems.Focus();
            }
        }
        #endregion

        #region 用法用量选择
        /// <summary>
        /// Moving to another pack row zeroes AMOUNT and TOTAL_DOSAGE on every row, so only one pack
        /// size counts toward the dose at a time.
        /// </summary>
        private void gridViewSpecVsDosage_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            for (int i = 0; i < gridViewSpecVsDosage.DataRowCount; i++)
            {
                DataRow drTemp = gridViewSpecVsDosage.GetDataRow(i);
                drTemp["TOTAL_DOSAGE"] = 0;
                drTemp["AMOUNT"] = 0;
            }

        }

        /// <summary>
        /// Only AMOUNT edits recompute: TOTAL_DOSAGE = DOSAGE × AMOUNT, so 2 packs of DOSAGE 6 give
        /// 12.
        /// </summary>
        private void gridViewSpecVsDosage_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (gridViewSpecVsDosage.FocusedRowHandle < 0) return;
            if (!e.Column.FieldName.Equals("AMOUNT")) return;
            DataRow drTemp = gridViewSpecVsDosage.GetDataRow(gridViewSpecVsDosage.FocusedRowHandle);
            drTemp["TOTAL_DOSAGE"] = Convert.ToDecimal(drTemp["DOSAGE"].ToString()) * Convert.ToDecimal(drTemp["AMOUNT"].ToString());
        }

        /// <summary>
        /// The panel closes before any check, so Enter or double-click always dismisses it; if a
        /// pack row and an item row are focused, the pack's TOTAL_DOSAGE becomes the item's DOSAGE.
        /// </summary>
        private void gridViewSpecVsDosage_DoubleClick(object sender, EventArgs e)
        {
            panelSpecVsDosage.Visible = false;
            gridViewGroupOrderItems.Focus();
            if (gridViewSpecVsDosage.FocusedRowHandle < 0) return;
            if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
            DataRow drSource = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
            DataRow drTarget = gridViewSpecVsDosage.GetDataRow(gridViewSpecVsDosage.FocusedRowHandle);
            drSource["DOSAGE"] = drTarget["TOTAL_DOSAGE"];

        }

        /// <summary>
        /// Enter reuses the double-click handler; it passes null for the event args, which that
        /// handler does not read.
        /// </summary>
        private void gridViewSpecVsDosage_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    panelSpecVsDosage.Visible = false;
                    gridViewGroupOrderItems.Focus();
                    return;
                case Keys.Enter:
                    gridViewSpecVsDosage_DoubleClick(sender, null);
                    break;
            }
        }
        #endregion

        #region 用药途径
        private void txtAdministrator_TextChanged(object sender, EventArgs e)
        {
            if (m_dtAdministratorDict != null)
            {
                if (m_dtAdministratorDict.Rows.Count > 0)
                {
                    // Prefix filter on the route input codes, built the same way as the pinyin
                    // filter.
                    m_dtAdministratorDict.DefaultView.RowFilter = "INPUT_CODE like '" + txtAdministrator.Text.Replace("'", "''").ToUpper() + "%'";
                    // The first remaining route is focused so Enter picks it directly.
                    if (gridViewAdministrator.RowCount > 0)
                    {
                        gridViewAdministrator.MakeRowVisible(0, false);
                        gridViewAdministrator.FocusedRowHandle = 0;
                    }
                }
            }
        }
        //拼音输入
        private void txtAdministrator_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move into the route list and replay the key there; typing stays in the
            // filter box.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    gridViewAdministrator.Focus();
                    SendKeys.Send("{UP}");
                    break;
                case Keys.Down:
                    gridViewAdministrator.Focus();
                    SendKeys.Send("{DOWN}");
                    break;
                case Keys.Escape:
                    panelAdministrator.Visible = false;
                    gridViewGroupOrderItems.Focus();
                    break;
                // Enter writes the route name into the focused item row, if any, then closes the
                // panel.
                case Keys.Enter:
                    if (gridViewAdministrator.FocusedRowHandle >= 0)
                    {
                        DataRow dr = gridViewAdministrator.GetDataRow(gridViewAdministrator.FocusedRowHandle);
                        if (gridViewGroupOrderItems.FocusedRowHandle >= 0)
                        {
                            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
                            drTemp["ADMINISTRATION"] = dr["ADMINISTRATION_NAME"].ToString();
                        }
                        panelAdministrator.Visible = false;
                        gridViewGroupOrderItems.Focus();
                    }
                    break;
                case Keys.Right:
                    break;
            }
        }

        //通过 Up与Down键控制从用药途径中选择
        private void gridAdministrator_KeyDown(object sender, KeyEventArgs e)
        {
            // Left and Right return focus to the filter box and replay the key; Enter and Escape
            // act as in txtAdministrator_KeyDown.
            switch (e.KeyCode)
            {
                case Keys.Left:
                    txtAdministrator.Focus();
                    SendKeys.Send("{LEFT}");
                    break;
                case Keys.Right:
                    txtAdministrator.Focus();
                    SendKeys.Send("{RIGHT}");
                    break;
                case Keys.Escape:
                    panelAdministrator.Visible = false;
                    gridViewGroupOrderItems.Focus();
                    break;
                case Keys.Enter:
                    if (gridViewAdministrator.FocusedRowHandle >= 0)
                    {
                        DataRow dr = gridViewAdministrator.GetDataRow(gridViewAdministrator.FocusedRowHandle);
                        if (gridViewGroupOrderItems.FocusedRowHandle >= 0)
                        {
                            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
                            drTemp["ADMINISTRATION"] = dr["ADMINISTRATION_NAME"].ToString();
                        }
                        panelAdministrator.Visible = false;
                        gridViewGroupOrderItems.Focus();
                    }
                    break;
                case Keys.Up:
                    break;
            }
        }

        /// <summary>
        /// Double-click picks the focused route the same way Enter does.
        /// </summary>
        private void gridViewAdministrator_DoubleClick(object sender, EventArgs e)
        {
            if (gridViewAdministrator.FocusedRowHandle >= 0)
            {
                DataRow dr = gridViewAdministrator.GetDataRow(gridViewAdministrator.FocusedRowHandle);
                if (gridViewGroupOrderItems.FocusedRowHandle >= 0)
                {
                    DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
                    drTemp["ADMINISTRATION"] = dr["ADMINISTRATION_NAME"].ToString();
                }
                panelAdministrator.Visible = false;
                gridViewGroupOrderItems.Focus();
            }
        }
        #endregion
        #region 套餐医嘱编辑
        /// <summary>
        /// 窗体是否被修改，询问是否保存
        /// </summary>
        public void cmdCheckIsUnSave()
        {
            // Any Added, Modified or Deleted row in m_dsDoctorOrders counts as unsaved, and so
            // does a queued delete flagged by m_bDeleteOperation.
            DataSet dsTemp = m_dsDoctorOrders.GetChanges(DataRowState.Added);
            DataSet dsTemp1 = m_dsDoctorOrders.GetChanges(DataRowState.Modified);
            DataSet dsTemp2 = m_dsDoctorOrders.GetChanges(DataRowState.Deleted);
            if (dsTemp == null && dsTemp1 == null && dsTemp2 == null && !m_bDeleteOperation) return;
            // Answering No only skips the save; nothing is cancelled, so the set switch or form
            // close goes on and the edits are lost at the next load.
            if (MessageBox.Show("医嘱已修改，保存吗？", "信息", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                cmdSave();
            return;
        }
        /// <summary>
        /// 保存套餐医嘱：删除已删除的医嘱和修改前的医嘱，再插入新增和修改的医嘱（同一事务），然后重新加载
        /// </summary>
        private void cmdSave()
        {
            // An open cell editor's value must stand in the row before the rows are written.
            gridViewGroupOrderItems.CloseEditor();
            // All deletes come before the inserts, so a renumbered row may take another row's old
            // key without writing over it.
            string strSql = "";
            // @id is shared by every statement; all other parameters carry a running suffix n so
            // names stay unique across the batch, e.g. no0/sub0 for the first delete and ITEM_NO2
            // for an insert after two deletes.
            List<NpgsqlParameter> lstParms = new List<NpgsqlParameter>();
            lstParms.Add(new NpgsqlParameter("id", m_strGroupOrderID));
            int n = 0;
            // Queued removals are deleted by their stored keys.
            foreach (DataRow dr in m_dtDeletedOrders.Rows)
            {
                strSql += "DELETE FROM GROUP_ORDER_ITEMS WHERE GROUP_ORDER_ID=@id AND ITEM_NO=@no" + n + " AND ITEM_SUB_NO=@sub" + n + ";";
                lstParms.Add(new NpgsqlParameter("no" + n, dr["ITEM_NO"]));
                lstParms.Add(new NpgsqlParameter("sub" + n, dr["ITEM_SUB_NO"]));
                n++;
            }
            // A modified row is deleted under its KEEP_OLD key and inserted again below with its
            // current values; this is how an edited or renumbered row is updated.
            foreach (DataRow dr in dtGroupOrderItems.Rows)
            {
                if (dr.RowState != DataRowState.Modified) continue;
                strSql += "DELETE FROM GROUP_ORDER_ITEMS WHERE GROUP_ORDER_ID=@id AND ITEM_NO=@no" + n + " AND ITEM_SUB_NO=@sub" + n + ";";
                lstParms.Add(new NpgsqlParameter("no" + n, dr["KEEP_OLD_ITEM_NO"]));
                lstParms.Add(new NpgsqlParameter("sub" + n, dr["KEEP_OLD_ITEM_SUB_NO"]));
                n++;
            }
            // Columns written for each row; anything else in the table, such as
            // ITEM_PRICE_LIST_COUNT and the KEEP_OLD pair, is not saved.
            string[] strFields = { "ITEM_NO", "ITEM_SUB_NO", "REPEAT_INDICATOR", "ORDER_CLASS", "ORDER_TEXT", "ORDER_CODE", "ORDER_SPEC", "DOSAGE",
                "DOSAGE_UNITS", "ADMINISTRATION", "FREQUENCY", "FREQ_COUNTER", "FREQ_INTERVAL", "FREQ_INTERVAL_UNIT" };
            foreach (DataRow dr in dtGroupOrderItems.Rows)
            {
                // Unchanged rows are left as they stand in the database; only added and modified
                // rows are inserted.
                if (dr.RowState != DataRowState.Added && dr.RowState != DataRowState.Modified) continue;
                string strValues = "@id";
                foreach (string strField in strFields)
                {
                    strValues += ",@" + strField + n;
                    lstParms.Add(new NpgsqlParameter(strField + n, dr[strField]));
                }
                strSql += "INSERT INTO GROUP_ORDER_ITEMS (GROUP_ORDER_ID," + string.Join(",", strFields) + ") VALUES (" + strValues + ");";
                n++;
            }
            // With no deletes or inserts nothing is sent, but the set is still reloaded.
            if (strSql.Length > 0)
            {
                try
                {
                    // The whole batch goes out in one ExecuteSql call with all parameters.
                    DALUseSpecial.ExecuteSql(strSql, m_strDBConnet, lstParms.ToArray());
                }
                catch (Exception ex)
                {
                    // On failure the method returns before the reload, so the edits and the delete
                    // queue stay in place for another try.
                    MessageBox.Show("保存失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Reloading replaces the table with fresh unchanged rows and clears the delete queue
            // and flag.
            FillGroupOrderItems(m_strGroupOrderID);
        }
        #region 新增 插入 删除
        private void cmdNew()
        {
            // The row is added before its values are set, so after Add the previous last row sits
            // at Count-2.
            DataRow drTemp = dtGroupOrderItems.NewRow();
            dtGroupOrderItems.Rows.Add(drTemp);
            // The first row of an empty set is item 1, class A, with repeat indicator 0.
            if (dtGroupOrderItems.Rows.Count == 1)
            {
                drTemp["item_no"] = 1;
                drTemp["REPEAT_INDICATOR"] = 0;
                drTemp["order_class"] = "A";
            }
            else
            {
                // Otherwise it takes the last row's item_no plus one and copies its class and
                // repeat indicator: after items 1 to 3 the new row is 4/1.
                drTemp["item_no"] = Convert.ToInt32(dtGroupOrderItems.Rows[dtGroupOrderItems.Rows.Count - 2]["item_no"].ToString()) + 1;
                drTemp["order_class"] = dtGroupOrderItems.Rows[dtGroupOrderItems.Rows.Count - 2]["order_class"].ToString();
                drTemp["repeat_indicator"] = Convert.ToInt32(dtGroupOrderItems.Rows[dtGroupOrderItems.Rows.Count - 2]["repeat_indicator"].ToString());
            }
            // A new row is always a main order (sub 1) of the current set.
            drTemp["item_sub_no"] = 1;
            drTemp["GROUP_ORDER_ID"] = m_strGroupOrderID;
            gridViewGroupOrderItems.ClearSelection();
            // The table index is used as the grid handle, which matches while the view keeps table
            // order.
            gridViewGroupOrderItems.MakeRowVisible(dtGroupOrderItems.Rows.Count - 1, false);
            gridViewGroupOrderItems.SelectRow(dtGroupOrderItems.Rows.Count - 1);
            gridViewGroupOrderItems.FocusedRowHandle = dtGroupOrderItems.Rows.Count - 1;
            gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["REPEAT_INDICATOR"];
            gridViewGroupOrderItems.Focus();
        }
        private void cmdInsert()
        {

            // With no rows, insert falls back to adding.
            if (dtGroupOrderItems.Rows.Count == 0)
            {
                cmdNew();
                return;
            }
            int nItem_no, nItem_sub_no;
            // The focused handle is used as the table index.
            int nCurrentRow = gridViewGroupOrderItems.FocusedRowHandle;
            if (nCurrentRow < 0) return;
            DataRow drTemp = dtGroupOrderItems.Rows[nCurrentRow];
            nItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
            nItem_sub_no = Convert.ToInt32(drTemp["item_sub_no"].ToString());
            // Finds the insert point: for a main order, the first row with its item_no; for a
            // sub-order, the row with the same item and sub number.
            for (int y = 0; y < dtGroupOrderItems.Rows.Count; y++)
            {
                drTemp = dtGroupOrderItems.Rows[y];
                if (Convert.ToInt32(drTemp["item_no"].ToString()) == nItem_no)
                {
                    if (nItem_sub_no > 1)
                    {
                        if (Convert.ToInt32(drTemp["item_sub_no"].ToString()) == nItem_sub_no)
                        {
                            nCurrentRow = y;
                            break;
                        }
                    }
                    else
                    {
                        nCurrentRow = y;
                        break;
                    }
                }
            }

            //子医嘱时找到下一条主医嘱
            if (nItem_sub_no > 1)
            {
                // From a sub-order, the insert point moves forward to the next main order so the
                // new order does not split the group; if none follows, the user is told to use
                // Add.
                bool bFind = false;
                for (int y = nCurrentRow; y < dtGroupOrderItems.Rows.Count; y++)
                {
                    drTemp = dtGroupOrderItems.Rows[y];
                    if (Convert.ToInt32(drTemp["item_sub_no"].ToString()) == 1)
                    {
                        bFind = true;
                        nCurrentRow = y;
                        break;
                    }
                }
                if (!bFind)
                {
                    System.Windows.Forms.MessageBox.Show("请用‘新增’。", "提示");
                    return;
                }
            }
            // The row at the insert point is read before InsertAt, so class and repeat indicator
            // below are copied from the order the new row goes in front of.
            drTemp = dtGroupOrderItems.Rows[nCurrentRow];
            DataRow newRow = dtGroupOrderItems.NewRow();
            // InsertAt puts the new row at the insert point and pushes that row and all after it
            // down one.
            dtGroupOrderItems.Rows.InsertAt(newRow, nCurrentRow);
            // At position 0 the new row is 1/1. Otherwise it takes the found main order's item_no,
            // or nItem_no+1 when coming from a sub-order; the loop below then moves every later
            // row up one. E.g. items 1, 2, 3 with the insert at 2 give a new 2 and old 2, 3 become
            // 3, 4.
            if (nCurrentRow == 0)
            {
                newRow["item_no"] = 1;
                newRow["item_sub_no"] = 1;
            }
            else
            {
                if (nItem_sub_no > 1)
                    newRow["item_no"] = nItem_no + 1;
                else
                    newRow["item_no"] = nItem_no;
                newRow["item_sub_no"] = 1;
            }
            newRow["order_class"] = drTemp["order_class"];
            newRow["repeat_indicator"] = drTemp["repeat_indicator"];
            // New rows carry the current set's id.
            newRow["GROUP_ORDER_ID"] = m_strGroupOrderID;
            //后面医嘱序号自动加1

            for (int y = nCurrentRow + 1; y < dtGroupOrderItems.Rows.Count; y++)
            {
                // Rows after the new one move up one item_no; rows in Deleted state are skipped.
                drTemp = dtGroupOrderItems.Rows[y];
                if (drTemp.RowState != DataRowState.Deleted)
                    drTemp["item_no"] = Convert.ToInt32(drTemp["item_no"].ToString()) + 1;
            }
            gridViewGroupOrderItems.ClearSelection();
            gridViewGroupOrderItems.MakeRowVisible(nCurrentRow, false);
            gridViewGroupOrderItems.FocusedRowHandle = nCurrentRow;
            gridViewGroupOrderItems.SelectRow(nCurrentRow);
            gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["REPEAT_INDICATOR"];
            gridViewGroupOrderItems.Focus();
            // The editor opens on the new row's REPEAT_INDICATOR cell.
            gridViewGroupOrderItems.ShowEditor();
        }
        /// <summary>
        /// 删除一行医嘱并将后面医嘱序号相应减1
        /// </summary>
        private void cmdDelete()
        {
            if (dtGroupOrderItems.Rows.Count == 0) return;
            int nItem_no, nItem_sub_no, nRows;
            int nCurrentRow = gridViewGroupOrderItems.FocusedRowHandle;
            if (nCurrentRow < 0) return;
            int nBeforeItem_no;
            // The focused row is read through the grid, then located again in the table by its
            // numbers.
            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(nCurrentRow);
            nItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
            nItem_sub_no = Convert.ToInt32(drTemp["item_sub_no"].ToString());
            nRows = dtGroupOrderItems.Rows.Count;
            if (nRows < 1)
            {
                MessageBox.Show("医嘱记录为空，删除无效！", "信息");
                return;
            }
            // For a sub-order, the table position is found by its item and sub number; for a main
            // order the focused handle is kept.
            for (int y = 0; y < dtGroupOrderItems.Rows.Count; y++)
            {
                drTemp = dtGroupOrderItems.Rows[y];
                if (drTemp.RowState != DataRowState.Deleted)
                {
                    if (Convert.ToInt32(drTemp["item_no"].ToString()) == nItem_no)
                        if (nItem_sub_no > 1)
                        {
                            if (Convert.ToInt32(drTemp["item_sub_no"].ToString()) == nItem_sub_no)
                            {
                                nCurrentRow = y;
                                break;
                            }
                        }
                }
            }
            int nTemp = nCurrentRow;

            // Only rows loaded from the database have a KEEP_OLD key; those are queued for
            // cmdSave. Rows made by cmdNew or cmdInsert have a null KEEP_OLD_item_no and simply
            // disappear.
            drTemp = dtGroupOrderItems.Rows[nTemp];
            if (drTemp["KEEP_OLD_item_no"] != DBNull.Value)
            {
                DataRow drNew = m_dtDeletedOrders.NewRow();
                drNew["item_no"] = drTemp["KEEP_OLD_item_no"];
                drNew["ITEM_SUB_NO"] = drTemp["KEEP_OLD_ITEM_SUB_NO"];
                m_dtDeletedOrders.Rows.Add(drNew);
                m_bDeleteOperation = true;
            }
            // RemoveAt takes the row out of the table instead of marking it Deleted.
            dtGroupOrderItems.Rows.RemoveAt(nTemp);//实际行
            if (nTemp >= dtGroupOrderItems.Rows.Count)
            {
                gridViewGroupOrderItems.SelectRow(dtGroupOrderItems.Rows.Count - 1);
            }
            // nRows is now the new row count, and nCurrentRow points at the row that followed the
            // removed one.
            nRows--;
            // nBeforeItem_no holds the following row's ITEM_SUB_NO, or 1 when nothing follows.
            if (nCurrentRow < nRows)
            {
                drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                nBeforeItem_no = Convert.ToInt32(drTemp["ITEM_SUB_NO"].ToString());
            }
            else nBeforeItem_no = 1;
            // A main order followed by another main order (or by nothing): every later row's
            // item_no drops by one. Deleting 2/1 from items 1, 2, 3 leaves 1 and 2, the old 3
            // becoming 2.
            if (nItem_sub_no == 1 && nBeforeItem_no == 1)
            {
                while (nCurrentRow < nRows)//序号不一致的行
                {
                    drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                    if (drTemp.RowState != DataRowState.Deleted)
                    {
                        nItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
                        drTemp["item_no"] = nItem_no - 1;
                    }
                    nCurrentRow++;
                }
                gridViewGroupOrderItems.Focus();
                return;
            }
            else if (nCurrentRow == nRows)
            {
                gridViewGroupOrderItems.SelectRow(dtGroupOrderItems.Rows.Count - 1);
                gridViewGroupOrderItems.Focus();
            }
            else
            {
                // Otherwise the following rows of the same item_no move their sub number down one:
                // deleting 3/2 from 3/1, 3/2, 3/3 leaves 3/1, 3/2; deleting main 3/1 turns 3/2
                // into the new main 3/1.
                drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                int nNextItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
                while (nItem_no == nNextItem_no)
                {
                    drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                    if (drTemp.RowState != DataRowState.Deleted)
                    {
                        nItem_sub_no = Convert.ToInt32(drTemp["ITEM_SUB_NO"].ToString());
                        drTemp["ITEM_SUB_NO"] = nItem_sub_no - 1;
                    }
                    nCurrentRow++;
                    if (nCurrentRow >= nRows)
                    {
                        break;
                    }
                    drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                    // Rows in Deleted state are passed over without renumbering.
                    while (drTemp.RowState == DataRowState.Deleted)
                    {
                        nCurrentRow++;
                        if (nCurrentRow >= nRows)
                        {
                            break;
                        }
                        drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                    }
                    if (nCurrentRow < nRows)
                    {
                        drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                        nNextItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
                    }
                }
                gridViewGroupOrderItems.Focus();
            }
        }
        #endregion

        #region 组合医嘱的操作
        /// <summary>
        /// 将一组复合医嘱拆分成单个医嘱。
        /// </summary>
        /// <param name="nRownum">要拆分的医嘱的行索引</param>
        private void groupTosingle(int nRownum)
        {
            // Called by cmdChildorder for rows whose item_sub_no is above 1; row 0 and negative
            // indexes return at once.
            int nCurrentRow = nRownum;
            if (nCurrentRow <= 0) return;
            int nRows, nItem_no, nItem_sub_no;
            DataRow drTemp = dtGroupOrderItems.Rows[nCurrentRow];
            nItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
            nItem_sub_no = Convert.ToInt32(drTemp["item_sub_no"].ToString());
            if (nItem_sub_no == 1) return;//不是子医嘱，无需拆分。
            // Splitting a sub-order out: it becomes the main order of a new item number
            // (item_no+1). The later children of the same group follow it as its sub-orders 2, 3,
            // ..., and every later order shifts up one item_no. For example, item 2 with subs
            // 1,2,3 split at sub 2 gives 2/1, then 3/1 and 3/2 for what was sub 3, with old item 3
            // becoming 4.
            drTemp["item_no"] = nItem_no + 1;
            drTemp["ITEM_SUB_NO"] = 1;
            nRows = dtGroupOrderItems.Rows.Count;
            nCurrentRow++;
            nItem_sub_no = 2;

            while (nCurrentRow < nRows)
            {
                drTemp = dtGroupOrderItems.Rows[nCurrentRow];
                if (drTemp.RowState != DataRowState.Deleted)
                {
                    if (nItem_no == Convert.ToInt32(drTemp["ITEM_NO"].ToString()))
                    {
                        drTemp["ITEM_NO"] = nItem_no + 1;
                        drTemp["ITEM_SUB_NO"] = nItem_sub_no;
                        nItem_sub_no++;
                    }
                    else
                        drTemp["ITEM_NO"] = Convert.ToInt32(drTemp["ITEM_NO"].ToString()) + 1; //后面的医嘱的item_no加1
                }
                nCurrentRow++;
            }
            return;
        }
        /// <summary>
        /// 单个医嘱转化为前一行的组合医嘱的子医嘱
        /// </summary>
        /// <param name="nRownum">要组合的医嘱的行索引</param>
        private void singleTogroup(int nRownum)
        {
            // Row 0 has no previous row to join, so it returns.
            int nCurrentRow = nRownum;
            if (nCurrentRow <= 0) return;
            int nRows, nItem_no, nParentItem_no, nTempsub;
            DataRow drTemp = dtGroupOrderItems.Rows[nCurrentRow];
            // Both this row and the previous row must be class A drug orders.
            if (drTemp["order_class"].ToString() != "A" || dtGroupOrderItems.Rows[nCurrentRow - 1]["order_class"].ToString() != "A")
            {
                MessageBox.Show("不是药疗医嘱不能构成复合医嘱！", "错误信息");
                return;
            }
            // The route check is skipped when this row's route is null or empty or the previous
            // row's route is null; otherwise both must match.
            if (drTemp["administration"] != DBNull.Value)
            {
                if (drTemp["administration"].ToString().Length > 0)
                {
                    if (dtGroupOrderItems.Rows[nCurrentRow - 1]["administration"] != DBNull.Value)
                    {
                        if (!drTemp["administration"].ToString().Equals(dtGroupOrderItems.Rows[nCurrentRow - 1]["administration"].ToString()))
                        {
                            MessageBox.Show("途径不同的医嘱不能构成复合医嘱！", "错误信息");
                            return;
                        }
                    }
                }
            }
            // The joined row takes the previous row's class, route and frequency, the columns a
            // sub-order shares with its main order and that CustomDrawCell blanks on sub rows.
            drTemp["order_class"] = dtGroupOrderItems.Rows[nCurrentRow - 1]["order_class"];
            drTemp["frequency"] = dtGroupOrderItems.Rows[nCurrentRow - 1]["frequency"];
            drTemp["administration"] = dtGroupOrderItems.Rows[nCurrentRow - 1]["administration"];
            
            nItem_no = Convert.ToInt32(drTemp["item_no"].ToString());
            nParentItem_no = Convert.ToInt32(dtGroupOrderItems.Rows[nCurrentRow - 1]["item_no"].ToString());
            nTempsub = Convert.ToInt32(dtGroupOrderItems.Rows[nCurrentRow - 1]["item_sub_no"].ToString());
            // It takes the previous row's item_no and the next sub number: joining item 3 after
            // 2/1 gives 2/2.
            drTemp["item_no"] = nParentItem_no;
            drTemp["item_SUB_NO"] = nTempsub + 1;
            drTemp["freq_counter"] = dtGroupOrderItems.Rows[nCurrentRow - 1]["freq_counter"];
            drTemp["freq_interval"] = dtGroupOrderItems.Rows[nCurrentRow - 1]["freq_interval"];
            drTemp["freq_interval_unit"] = dtGroupOrderItems.Rows[nCurrentRow - 1]["freq_interval_unit"];

            nRows = dtGroupOrderItems.Rows.Count;
            nCurrentRow++;
            nTempsub++;
            // Later rows of the joined row's old item_no follow as further subs of the parent;
            // every other later row drops item_no by one to close the gap. E.g. 1/1, 2/1, 3/1 with
            // the middle row joined give 1/1, 1/2, 2/1.
            while (nCurrentRow < nRows)
            {
                if (dtGroupOrderItems.Rows[nCurrentRow].RowState != DataRowState.Deleted)
                {
                    if (nItem_no == Convert.ToInt32(dtGroupOrderItems.Rows[nCurrentRow]["ITEM_NO"].ToString()))
                    {
                        dtGroupOrderItems.Rows[nCurrentRow]["ITEM_NO"] = nParentItem_no;
                        dtGroupOrderItems.Rows[nCurrentRow]["ITEM_SUB_NO"] = nTempsub + 1;
                        nTempsub++;
                    }
                    else
                    {
                        dtGroupOrderItems.Rows[nCurrentRow]["ITEM_NO"] = Convert.ToInt32(dtGroupOrderItems.Rows[nCurrentRow]["ITEM_NO"].ToString()) - 1;
                    }
                }
                nCurrentRow++;
            }
            return;
        }

        /// <summary>
        /// 医嘱菜单上的“子医嘱”
        /// </summary>
        private void cmdChildorder()
        {
            if (dtGroupOrderItems.Rows.Count == 0) return;
            int nCurrentRow = gridViewGroupOrderItems.FocusedRowHandle;
            if (nCurrentRow < 0) return;
            DataRow drTemp = dtGroupOrderItems.Rows[nCurrentRow];
            // Toggles the focused row: a main order joins the previous row's group, a sub-order is
            // split out as its own main order.
            if (Convert.ToInt32(drTemp["item_sub_no"].ToString()) == 1)
                singleTogroup(nCurrentRow);			//组合为组合医嘱
            else
                groupTosingle(nCurrentRow);
            // Focus returns to the same row position at ORDER_TEXT.
            gridViewGroupOrderItems.MakeRowVisible(nCurrentRow, false);
            gridViewGroupOrderItems.FocusedRowHandle = nCurrentRow;
            gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["ORDER_TEXT"];
        }
        #endregion
        #region 键盘事件及按钮事件
        /// <summary>
        /// Also runs from inside an open cell editor, because ShownEditor hooks the editor's
        /// DoubleClick here.
        /// </summary>
        private void gridViewGroupOrderItems_DoubleClick(object sender, EventArgs e)
        {
            int nCurrentRow;
            String strColumnName;
            nCurrentRow = gridViewGroupOrderItems.FocusedRowHandle;
            if (nCurrentRow < 0) return;
            strColumnName = gridViewGroupOrderItems.FocusedColumn.FieldName.ToUpper();
            
            DataRow drTemp = dtGroupOrderItems.Rows[nCurrentRow];
            if (strColumnName.Equals("ADMINISTRATION"))
            {
                // The route panel reloads the route dictionary each time and starts unfiltered
                // with focus in the filter box.
                m_dtAdministratorDict = getAdministratorDict();
                gridAdministrator.DataSource = m_dtAdministratorDict;
                txtAdministrator.Text = "";
                panelAdministrator.Visible = true;
                txtAdministrator.Focus();
            }
            if (strColumnName.Equals("DOSAGE"))
            {
                // The pack calculator opens only for a drug row that already has a code.
                if (drTemp["ORDER_CLASS"].ToString().Equals("A") && drTemp["ORDER_CODE"] != DBNull.Value)
                {
                    gridSpecVsDosage.DataSource = getSpecVsDosage(drTemp["ORDER_CODE"].ToString());
                    panelSpecVsDosage.Visible = true;
                    gridSpecVsDosage.Focus();
                }

            }

        }
        /// <summary>
        /// Factor that turns an amount in source units into destination units through a shared base
        /// unit: ratio(source) / ratio(destination). Same names ignoring case give 1; if mg has
        /// ratio 1 and g ratio 1000 against base mg, g to mg gives 1000. -1 means not convertible:
        /// a unit missing or listed more than once, a null or empty ratio, a zero destination ratio
        /// or different base units.
        /// </summary>
        private decimal f_conversion_units(string source, string destination)
        {
            if (source.ToUpper() == destination.ToUpper()) return 1;
            string strSql, strBase_Units_1, strBase_Units_2;
            decimal dConversion_Ratio_1, dConversion_Ratio_2;
            strSql = "SELECT base_units,conversion_ratio FROM dosage_units_dict where dosage_units='" + source.Replace("'", "''") + "'";
            DataSet ds = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (ds.Tables.Count == 0) return -1;
            if (ds.Tables[0].Rows.Count != 1) return -1;
            DataRow dr = ds.Tables[0].Rows[0];
            if (dr["base_units"] == DBNull.Value) return -1;
            if (dr["conversion_ratio"] == DBNull.Value) return -1;
            if (dr["conversion_ratio"].ToString().Length == 0) return -1;
            dConversion_Ratio_1 = Convert.ToDecimal(dr["conversion_ratio"].ToString());
            strBase_Units_1 = dr["base_units"].ToString();

            strSql = "SELECT base_units,conversion_ratio FROM dosage_units_dict where dosage_units='" + destination.Replace("'", "''") + "'";
            ds = DALUseSpecial.Query(strSql, m_strDBConnet);
            if (ds.Tables.Count == 0) return -1;
            if (ds.Tables[0].Rows.Count != 1) return -1;
            dr = ds.Tables[0].Rows[0];
            if (dr["base_units"] == DBNull.Value) return -1;
            if (dr["conversion_ratio"] == DBNull.Value) return -1;
            if (dr["conversion_ratio"].ToString().Length == 0) return -1;
            dConversion_Ratio_2 = Convert.ToDecimal(dr["conversion_ratio"].ToString());
            strBase_Units_2 = dr["base_units"].ToString();
            if (dConversion_Ratio_2 == 0 || !strBase_Units_1.Equals(strBase_Units_2)) return -1;
            dConversion_Ratio_1 = dConversion_Ratio_1 / dConversion_Ratio_2;
            return dConversion_Ratio_1;
        }

        private void gridViewGroupOrderItems_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
            string strColumnName = e.FocusedColumn.FieldName.ToUpper();
            // Each column sets its own help text; columns not listed show 'ready'.
            switch (strColumnName)
            {
                case "ORDER_CLASS":
                    toolStripStatusLabelHelp.Text = "a--药疗; e--处置; h--护理; i--膳食; d--检查; c--检验; f--手术; z--其他";
                    break;
                case "REPEAT_INDICATOR":
                    toolStripStatusLabelHelp.Text = "1--长期; 0--临时";
                    break;
                case "ORDER_TEXT":
                    // Entering an empty ORDER_TEXT opens the pinyin panel at once.
                    if (drTemp["order_text"] == DBNull.Value) cmdOrderTextInPut(true);
                    toolStripStatusLabelHelp.Text = "F9--拼音词头输入;";
                    break;
                case "ADMINISTRATION":
                    // On reaching the route column, warns when the dose needs ten or more
                    // dispensing units: units = dosage / (dose_per_unit × conversion from the
                    // stock unit to the row's unit). Convert.ToInt32 rounds half to even, so 2.5 g
                    // at 0.25 g per tablet gives 10 and warns, and 9.5 also rounds to 10.
                    if (drTemp["dosage"] != DBNull.Value && !(drTemp["dosage_units"] == DBNull.Value))
                    {
                        if (drTemp["ORDER_CLASS"].ToString().Equals("A"))
                        {
                            if (drTemp["ORDER_CODE"] != DBNull.Value)
                            {
                                DataTable dtTemp = getSpec(drTemp["ORDER_CODE"].ToString(), m_strDispensary);
                                if (dtTemp.Rows.Count >= 1)
                                {
                                    decimal dQty = Convert.ToDecimal(drTemp["dosage"].ToString());//用量
                                    string strDosageUnits = drTemp["dosage_units"].ToString();//单位
                                    decimal dConversion_Ratio = f_conversion_units(dtTemp.Rows[0]["DOSE_UNITS"].ToString(), strDosageUnits);
                                    if (dConversion_Ratio > 0)
                                    {
                                        if (dtTemp.Rows[0]["dose_per_unit"] != DBNull.Value && dtTemp.Rows[0]["dose_per_unit"].ToString() != "")
                                        {
                                            decimal dDosePerUnit = Convert.ToDecimal(dtTemp.Rows[0]["dose_per_unit"].ToString()) * dConversion_Ratio;
                                            if (dDosePerUnit > 0)
                                            {
                                                decimal dAmount = dQty / dDosePerUnit;
                                                if (Convert.ToInt32(dAmount) >= 10)
                                                {
                                                    MessageBox.Show("请注意药品的用量!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    gridViewGroupOrderItems.Focus();
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Lists the drug's pack specs in the help label, joined with ';' and with the '*'
                // prefix from getSpecVsDosage dropped, so '*10mg' shows as 10mg.
                case "DOSAGE":
                    if (drTemp["ORDER_CLASS"].ToString() == "A" && drTemp["ORDER_CODE"] != DBNull.Value)
                    {
                        gridSpecVsDosage.DataSource = getSpecVsDosage(drTemp["ORDER_CODE"].ToString());
                        string strSpecLists = "";
                        for (int i = 0; i < gridViewSpecVsDosage.DataRowCount; i++)
                        {
                            DataRow dr = gridViewSpecVsDosage.GetDataRow(i);
                            if (dr["DRUG_SPEC"] != DBNull.Value)
                            {
                                if (strSpecLists.Length > 0)
                                    strSpecLists += ";";
                                strSpecLists += dr["DRUG_SPEC"].ToString().Substring(1,dr["DRUG_SPEC"].ToString().Length-1);
                            }
                        }
                        toolStripStatusLabelHelp.Text = strSpecLists + "【双击可按型号输入】";
                    }
                    else
                        toolStripStatusLabelHelp.Text = "ready";
                    break;
                default:
                    toolStripStatusLabelHelp.Text = "ready";
                    break;
            }
            // The pinyin panel stays open only while ORDER_TEXT is focused.
            if (!strColumnName.Equals("ORDER_TEXT")) panelPYInput.Visible = false;
        }

        private void gridViewGroupOrderItems_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
            panelPYInput.Visible = false;
            // Handles start at 0, so handle 0 shows as row 1.
            int i = gridViewGroupOrderItems.FocusedRowHandle + 1;
            toolStripStatusLabelRow.Text = "第" + i.ToString() + "行  共" + gridViewGroupOrderItems.RowCount.ToString() + "行";
        }

        private void gridViewGroupOrderItems_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            int nCurrentRow = gridViewGroupOrderItems.FocusedRowHandle;
            if (nCurrentRow < 0) return;

            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(nCurrentRow);
            switch (e.Column.FieldName.ToUpper())
            {
                // Switching between long-term and temporary clears all frequency fields.
                case "REPEAT_INDICATOR":
                    drTemp["frequency"] = DBNull.Value;
                    drTemp["Freq_Counter"] = DBNull.Value;
                    drTemp["Freq_Interval"] = DBNull.Value;
                    drTemp["Freq_Interval_Unit"] = DBNull.Value;
                    break;
                // The chosen frequency text is looked up, and its counter, interval and unit are
                // copied; an empty unit string is stored as null. With no match all three stay
                // null.
                case "FREQUENCY":
                    string strFreqDesc;
                    strFreqDesc = e.Value.ToString();
                    drTemp["Freq_Counter"] = DBNull.Value;
                    drTemp["Freq_Interval"] = DBNull.Value;
                    drTemp["Freq_Interval_Unit"] = DBNull.Value;
                    //取频度信息
                    DataSet dsTemp = new DataSet();
                    dsTemp = PubUtil.CreateInstance().getFrequencyByFreqDesc(strFreqDesc);
                    if (dsTemp.Tables.Count > 0)
                    {
                        if (dsTemp.Tables[0].Rows.Count > 0)
                        {
                            drTemp["Freq_Counter"] = dsTemp.Tables[0].Rows[0]["freq_counter"];
                            drTemp["Freq_Interval"] = dsTemp.Tables[0].Rows[0]["Freq_Interval"];
                            drTemp["Freq_Interval_Unit"] = dsTemp.Tables[0].Rows[0]["freq_interval_units"];
                            if (drTemp["Freq_Interval_Unit"] != DBNull.Value)
                            {
                                if (drTemp["Freq_Interval_Unit"].ToString().Length == 0) drTemp["Freq_Interval_Unit"] = DBNull.Value;
                            }
                        }
                    }
                    break;
                // The typed text is matched to an item code for the row's class; a match sets
                // order_code. For drug rows the dose unit is also filled when one is found.
                case "ORDER_TEXT":
                    bool bFindOldItem = false;
                    string strOrderClass, strOrderText, strOrderCode;
                    strOrderClass = drTemp["order_class"].ToString();
                    strOrderText = e.Value.ToString().Trim();
                    strOrderCode = "";
                    object ob = PubUtil.CreateInstance().getItemCode(strOrderText, strOrderClass);
                    if (ob != null)
                    {
                        if (ob.ToString().Length > 0)
                        {
                            drTemp["order_code"] = ob.ToString();
                            bFindOldItem = true;
                            strOrderCode = ob.ToString();
                        }
                    }
                    if (strOrderClass.Equals("A"))
                    {
                        ob = PubUtil.CreateInstance().getDoseUnitsSingle(strOrderCode);
                        if (ob != null)
                        {
                            if (ob.ToString().Length > 0) drTemp["dosage_units"] = ob.ToString().ToLower();
                        }
                    }
                    // If the text differs from the one recorded at editor open or by a lookup, and
                    // no code matched the new text, an existing code is cleared with a message, so
                    // a hand-edited name never keeps a coded item's code.
                    if (!m_strKeepOldOrderText.Equals(strOrderText))
                    {
                        if (drTemp["order_code"] != DBNull.Value && !bFindOldItem)
                        {
                            drTemp["order_code"] = DBNull.Value;
                            MessageBox.Show("标准定义医嘱内容被手动修改,对应的代码已被清除,要使用标准代码请按【F9】输入!");
                            gridViewGroupOrderItems.Focus();
                        }
                    }
                    break;
                // A class change clears text, code, route, dose and every frequency field.
                case "ORDER_CLASS":
                    drTemp["order_code"] = DBNull.Value;
                    drTemp["order_text"] = DBNull.Value;
                    drTemp["administration"] = DBNull.Value;
                    drTemp["frequency"] = DBNull.Value;
                    drTemp["freq_interval_unit"] = DBNull.Value;
                    drTemp["freq_interval"] = DBNull.Value;
                    drTemp["freq_counter"] = DBNull.Value;
                    drTemp["dosage"] = DBNull.Value;
                    drTemp["dosage_units"] = DBNull.Value;
                    break;
                // Editing counter, interval or unit rebuilds FREQUENCY as counter/[interval]unit
                // once the other two are set; an interval of 1 is left out, so counter 2, interval
                // 1, unit 日 gives 2/日, and interval 3 gives 2/3日.
                case "FREQ_COUNTER":
                    if (!(drTemp["freq_interval"] == DBNull.Value || drTemp["freq_interval_unit"] == DBNull.Value))
                    {
                        string strFreq;
                        strFreq = e.Value.ToString() + "/";
                        if (Convert.ToInt32(drTemp["freq_interval"].ToString()) > 1) strFreq += drTemp["freq_interval"].ToString();
                        strFreq += drTemp["freq_interval_unit"].ToString();
                        drTemp["frequency"] = strFreq;
                    }
                    break;
                case "FREQ_INTERVAL":
                    // Here the typed interval is always written, so an interval of 1 gives 2/1日.
                    if (!(drTemp["freq_counter"] == DBNull.Value || drTemp["freq_interval_unit"] == DBNull.Value))
                    {
                        string strFreq;
                        strFreq = drTemp["freq_counter"].ToString() + "/";
                        strFreq += e.Value.ToString();
                        strFreq += drTemp["freq_interval_unit"].ToString();
                        drTemp["frequency"] = strFreq;
                    }
                    break;
                case "FREQ_INTERVAL_UNIT":
                    if (!(drTemp["freq_counter"] == DBNull.Value || drTemp["freq_interval"] == DBNull.Value))
                    {
                        string strFreq;
                        strFreq = drTemp["freq_counter"].ToString() + "/";
                        if (Convert.ToInt32(drTemp["freq_interval"].ToString()) > 1) strFreq += drTemp["freq_interval"].ToString();
                        strFreq += e.Value.ToString();
                        drTemp["frequency"] = strFreq;
                    }
                    break;
            }
        }

        /// <summary>
        /// Paints cells red for rows with ITEM_PRICE_LIST_COUNT 0 and blanks the shared columns on
        /// sub-orders, so a group shows route and frequency once on its main row. Errors while
        /// reading a row are caught and ignored so drawing goes on.
        /// </summary>
        private void gridViewGroupOrderItems_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0)
            {

            }
            else
            {
                try
                {
                    DataRow dr = gridViewGroupOrderItems.GetDataRow(e.RowHandle);
                    if (dr["ITEM_PRICE_LIST_COUNT"] != DBNull.Value)
                    {
                        if (Convert.ToInt32(dr["ITEM_PRICE_LIST_COUNT"].ToString()) == 0)
                            e.Appearance.BackColor = Color.Red;
                    }
                    int itemSubNo = Convert.ToInt32(dr["item_sub_no"].ToString());
                    if (itemSubNo > 1)
                    {
                        if (e.Column.FieldName == "REPEAT_INDICATOR" ||
                                e.Column.FieldName == "ORDER_CLASS" ||
                                e.Column.FieldName == "ADMINISTRATION" ||
                                e.Column.FieldName == "FREQUENCY" ||
                                e.Column.FieldName == "FREQ_INTERVAL" ||
                                e.Column.FieldName == "FREQ_INTERVAL_UNIT" ||
                                e.Column.FieldName == "FREQ_COUNTER"
                                )
                        {
                            e.DisplayText = "";
                        }
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Cancels editing of shared columns on sub-orders, of frequency columns on temporary
        /// orders (repeat_indicator 0 or null), and of dose and unit on non-drug rows.
        /// </summary>
        private void gridViewGroupOrderItems_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                int nCurrentRow = gridViewGroupOrderItems.FocusedRowHandle;
                if (nCurrentRow < 0) return;
                DataRow drTemp = gridViewGroupOrderItems.GetDataRow(nCurrentRow);
                int itemSubNo = Convert.ToInt32(drTemp["item_sub_no"].ToString());
                string itemOrderClass = drTemp["order_class"].ToString();
                int itemRepeatIndicator = 0;
                if (drTemp["repeat_indicator"] != DBNull.Value)
                    itemRepeatIndicator = Convert.ToInt32(drTemp["repeat_indicator"].ToString());
                switch (gridViewGroupOrderItems.FocusedColumn.FieldName)
                {
                    case "REPEAT_INDICATOR": if (itemSubNo > 1) e.Cancel = true; break;
                    case "ORDER_CLASS": if (itemSubNo > 1) e.Cancel = true; break;
                    case "ADMINISTRATION": if (itemSubNo > 1) e.Cancel = true; break;
                    case "DURATION": if (itemSubNo > 1) e.Cancel = true; break;
                    case "DURATION_UNITS": if (itemSubNo > 1) e.Cancel = true; break;
                    case "FREQUENCY": if (itemSubNo > 1 || itemRepeatIndicator == 0) e.Cancel = true; break;
                    case "FREQ_INTERVAL": if (itemSubNo > 1 || itemRepeatIndicator == 0) e.Cancel = true; break;
                    case "FREQ_INTERVAL_UNIT": if (itemSubNo > 1 || itemRepeatIndicator == 0) e.Cancel = true; break;
                    case "FREQ_COUNTER": if (itemSubNo > 1 || itemRepeatIndicator == 0) e.Cancel = true; break;
                    case "ORDER_TEXT":
                        // Records the text as the editor opens, for the hand-edit check in
                        // CellValueChanged.
                        if (drTemp["ORDER_TEXT"] == DBNull.Value) m_strKeepOldOrderText = "";
                        else m_strKeepOldOrderText = drTemp["ORDER_TEXT"].ToString();
                        break;
                    case "DOSAGE":
                        {
                            if (itemOrderClass != "A")
                            {
                                e.Cancel = true;
                                toolStripStatusLabelHelp.Text = "ready";
                                return;
                            }
                            // Coded drug rows show their pack specs in the help label, as
                            // FocusedColumnChanged does.
                            if (drTemp["ORDER_CLASS"].ToString() == "A" && drTemp["ORDER_CODE"] != DBNull.Value)
                            {
                                gridSpecVsDosage.DataSource = getSpecVsDosage(drTemp["ORDER_CODE"].ToString());
                                string strSpecLists = "";
                                for (int i = 0; i < gridViewSpecVsDosage.DataRowCount; i++)
                                {

                                    DataRow dr = gridViewSpecVsDosage.GetDataRow(i);
                                    if (dr["DRUG_SPEC"] != DBNull.Value)
                                    {
                                        if (strSpecLists.Length > 0)
                                            strSpecLists += ";";
                                        strSpecLists += dr["DRUG_SPEC"].ToString().Substring(1, dr["DRUG_SPEC"].ToString().Length - 1);
                                    }
                                }
                                toolStripStatusLabelHelp.Text = strSpecLists + "【双击可按型号输入】";
                            }
                            else
                                toolStripStatusLabelHelp.Text = "ready";
                            break;
                        }
                    case "DOSAGE_UNITS":
                        if (itemOrderClass != "A") e.Cancel = true;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Hooks a newly shown editor once, while m_gridViewActiveEditor is null, so F2, F8/F9,
        /// class and repeat keys and double-click work while editing; HiddenEditor undoes it. An
        /// empty ORDER_TEXT then opens the pinyin panel.
        /// </summary>
        private void gridViewGroupOrderItems_ShownEditor(object sender, EventArgs e)
        {
            if (gridViewGroupOrderItems.ActiveEditor != null)
            {
                if (m_gridViewActiveEditor == null)
                {
                    m_gridViewActiveEditor = gridViewGroupOrderItems.ActiveEditor;
                    m_gridViewActiveEditor.KeyDown += new KeyEventHandler(gridViewGroupOrderItems_KeyDown);
                    m_gridViewActiveEditor.DoubleClick += new EventHandler(gridViewGroupOrderItems_DoubleClick);
                    if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
                    DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
                    String strColumnName = gridViewGroupOrderItems.FocusedColumn.FieldName.ToUpper();
                    if (strColumnName.Equals("ORDER_TEXT"))
                    {
                        if (drTemp["order_text"] == DBNull.Value) cmdOrderTextInPut(true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the handlers added in ShownEditor and forgets the editor, so the next editor is
        /// hooked fresh and an old one does not keep calling these handlers.
        /// </summary>
        private void gridViewGroupOrderItems_HiddenEditor(object sender, EventArgs e)
        {
            if (m_gridViewActiveEditor != null)
            {
                m_gridViewActiveEditor.KeyDown -= new KeyEventHandler(gridViewGroupOrderItems_KeyDown);
                m_gridViewActiveEditor.DoubleClick -= new EventHandler(gridViewGroupOrderItems_DoubleClick);
                m_gridViewActiveEditor = null;

            }
        }

        /// <summary>
        /// Receives keys from both the grid and an open editor; F2 saves wherever focus is in the
        /// grid.
        /// </summary>
        private void gridViewGroupOrderItems_KeyDown(object sender, KeyEventArgs e)
        {
            if (gridViewGroupOrderItems.FocusedRowHandle < 0) return;
            if (e.KeyCode == Keys.F2)
            {
                cmdSave();
                return;
            }
            DataRow drTemp = gridViewGroupOrderItems.GetDataRow(gridViewGroupOrderItems.FocusedRowHandle);
            int itemSubNo = Convert.ToInt32(drTemp["item_sub_no"].ToString());
            string strColumnName = gridViewGroupOrderItems.FocusedColumn.FieldName.ToUpper();
            // On a main order's ORDER_CLASS, a class letter sets the class directly and moves to
            // ORDER_TEXT; other keys are left alone.
            if (strColumnName.Equals("ORDER_CLASS"))
            {
                if (itemSubNo > 1) return;
                bool bRight = false;
                switch (e.KeyCode)
                {
                    case Keys.A: drTemp["order_class"] = "A"; bRight = true; break;
                    case Keys.E: drTemp["order_class"] = "E"; bRight = true; break;
                    case Keys.H: drTemp["order_class"] = "H"; bRight = true; break;
                    case Keys.I: drTemp["order_class"] = "I"; bRight = true; break;
                    case Keys.D: drTemp["order_class"] = "D"; bRight = true; break;
                    case Keys.C: drTemp["order_class"] = "C"; bRight = true; break;
                    case Keys.G: drTemp["order_class"] = "G"; bRight = true; break;
                    case Keys.F: drTemp["order_class"] = "F"; bRight = true; break;
                    case Keys.Z: bRight = true; drTemp["order_class"] = "Z"; break;
                    case Keys.B: break;
                    default: break;
                }
                if (bRight) gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["ORDER_TEXT"];
            }
            else if (strColumnName.Equals("REPEAT_INDICATOR"))
            {
                // On a main order's REPEAT_INDICATOR, 1 sets long-term and 0 temporary, then focus
                // moves to ORDER_CLASS.
                if (itemSubNo > 1) return;
                switch (e.KeyCode)
                {
                    case Keys.D1: drTemp["repeat_indicator"] = 1;
                        gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["ORDER_CLASS"];
                        break;
                    case Keys.D0:
                        drTemp["repeat_indicator"] = 0;
                        gridViewGroupOrderItems.FocusedColumn = gridViewGroupOrderItems.Columns["ORDER_CLASS"];
                        break;
                    default:
                        break;
                }
            }
            else if (strColumnName.Equals("ORDER_TEXT"))
            {
                // Enter on an empty ORDER_TEXT with no editor open stores an empty string, so the
                // empty-text checks no longer open the pinyin panel for that row.
                if (drTemp["ORDER_TEXT"] == DBNull.Value && e.KeyCode == Keys.Enter &&
                    gridViewGroupOrderItems.ActiveEditor == null)
                {
                    drTemp["ORDER_TEXT"] = "";
                }
                else if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.F8)
                {
                    if (strColumnName.Equals("ORDER_TEXT")) cmdOrderTextInPut(e.KeyCode == Keys.F9);
                }
            }
        }
        /// <summary>
        /// “新增”
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            cmdNew();
        }
        /// <summary>
        /// “插入”
        /// </summary>
        private void btnInsert_Click(object sender, EventArgs e)
        {
            cmdInsert();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            cmdDelete();
        }

        private void btnChildorder_Click(object sender, EventArgs e)
        {
            cmdChildorder();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            cmdSave();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmOrderGroupDefine_FormClosing(object sender, FormClosingEventArgs e)
        {
            //窗体是否被修改，询问是否保存
            cmdCheckIsUnSave();
        }

        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            // The title dialog supplies the new set's name.
            frmOrderGroupTitle fm = new frmOrderGroupTitle();
            if (fm.ShowDialog() == DialogResult.OK)
            {
                int nIndex = 0;
                // The new id is the current maximum plus one.
                nIndex = PubUtil.CreateInstance().getMaxIdGroupOrdersMaster();
                nIndex++;
                // Only when the insert reports an added row are the master row and combo item
                // appended together, keeping their indexes paired; selecting the new last index
                // then loads it.
                if (PubUtil.CreateInstance().getCountInsertGroupOrderMaster(nIndex.ToString(), fm.m_strTitle, m_strDeptCode) > 0)
                {
                    DataRow dr = dtGroupOrderMaster.NewRow();
                    dr["GROUP_ORDER_ID"] = nIndex.ToString();
                    dr["TITLE"] = fm.m_strTitle;
                    dr["DEPT_CODE"] = m_strDeptCode;
                    dtGroupOrderMaster.Rows.Add(dr);
                    cboGroupOrderMaster.Items.Add(fm.m_strTitle);
                    cboGroupOrderMaster.SelectedIndex = dtGroupOrderMaster.Rows.Count - 1;
                }
            }
        }

        private void btnDeleteGroup_Click(object sender, EventArgs e)
        {
            // Does nothing while no set is selected.
            if (m_strGroupOrderID.Length == 0) return;
            if (MessageBox.Show("确实要删除该套餐医嘱吗？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            if (PubUtil.CreateInstance().getboolDeleteGroupOrderMaster(m_strGroupOrderID))
            {
                // Reloading the deleted set (now empty) drops its unsaved edits, so they are not
                // offered for saving when the list moves on.
                FillGroupOrderItems(m_strGroupOrderID);
                // The table row is removed first because removing the selected combo item changes
                // SelectedIndex.
                dtGroupOrderMaster.Rows.RemoveAt(cboGroupOrderMaster.SelectedIndex);
                cboGroupOrderMaster.Items.RemoveAt(cboGroupOrderMaster.SelectedIndex);
            }
            
            // No sets left: the grid is emptied, the id cleared and editing turned off; otherwise
            // the first set is selected and loaded.
            if (cboGroupOrderMaster.Items.Count == 0)
            {
                dtGroupOrderItems.Rows.Clear();
                m_strGroupOrderID = "";
                btnAdd.Enabled = false;
                btnInsert.Enabled = false;
                btnChildorder.Enabled = false;
                btnSave.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
                cboGroupOrderMaster.SelectedIndex = 0;
        }
        #endregion
        #endregion

        #region EMRDynamicFormInterface 成员
        /// <summary>
        /// 以对话框方式显示窗口
        /// </summary>
        /// <param name="bModel"></param>
        /// <returns></returns>
        public bool LoadForm(bool bModel)
        {
            // Shows the form modally and returns true once it closes.
            this.ShowDialog();
            return true;
        }
        #endregion
    }
}
