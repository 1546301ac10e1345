/*
 * Builds a DevExpress user control for discharge medication. Its top row holds the diagnosis box,
 * the charge-type box and a dispensary drop-down. Below them sit an all/new radio pair and a print
 * button. A single-band grid fills the rest, with eight visible columns bound by field name to
 * ORDER_TEXT, DRUG_SPEC, AMOUNT, UNITS, DOSAGE, DOSAGE_UNITS, ADMINISTRATION and FREQUENCY. The
 * constructor runs InitializeComponent, which places the controls at fixed coordinates and
 * subscribes the Load, KeyDown, SelectedIndexChanged, Click and MouseDown events; two helpers make
 * padding strings and read the clock from the database named by m_strDBConnet.
 */
using System.Windows.Forms;

using ELBEREX;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraGrid.Views.BandedGrid;

namespace ELBEREX.EMRDoctOrder
{
    public partial class XtraUCDrugInpatientTaken : DevExpress.XtraEditors.XtraUserControl, EmrEditUCInterface
    {
        private GridView gridViewAdministrator;
        private GridColumn gridColumn15;
        private GridControl gridAdministrator;
        private TextEdit txtAdministrator;
        private GridView gridViewPYInput;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridControl gridPYInput;
        private GridColumn gridColumn14;
        private GridView gridViewSpecVsDosage;
        private GridColumn gridColumn11;
        private GridColumn gridColumn12;
        private GridColumn gridColumn13;
        private GridControl gridSpecVsDosage;
        private RepositoryItemTextEdit repositoryItemTextEdit3;
        private SimpleButton btnSave;
        private SimpleButton btnDelete;
        private SimpleButton btnInsert;
        private PanelControl panelSpecVsDosage;
        private PanelControl panelPYInput;
        private LabelControl lblPyItemName;
        private TextEdit txtPhone;
        private SimpleButton btnAdd;
        private PanelControl panelAdministrator;
        private RepositoryItemTextEdit repositoryItemTextEdit2;
        private BandedGridColumn bandedGridColumn8;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private BandedGridColumn bandedGridColumn5;
        private BandedGridColumn bandedGridColumn4;
        private BandedGridColumn bandedGridColumn10;
        private RepositoryItemComboBox repositoryItemComboBoxAdministrator;
        private RepositoryItemComboBox repositoryItemComboBoxDosageUnit;
        private BandedGridColumn bandedGridColumn9;
        private GridBand gridBand1;
        private BandedGridView gridViewGroupOrderItems;
        private GridBand gridBand6;
        private BandedGridColumn bandedGridColumn7;
        private BandedGridColumn bandedGridColumn1;
        private GridBand gridBand7;
        private GridBand gridBand8;
        private BandedGridColumn bandedGridColumn11;
        private RepositoryItemComboBox repositoryItemComboBoxFrequency;
        private BandedGridColumn bandedGridColumn2;
        private BandedGridColumn bandedGridColumn27;
        private BandedGridColumn bandedGridColumn28;
        private BandedGridColumn bandedGridColumn29;
        private BandedGridColumn bandedGridColumn3;
        private BandedGridColumn bandedGridColumn17;
        private GridControl gridGroupOrderItems;
        private RepositoryItemLookUpEdit repositoryItemLookUpDoctorOrderClass;
        private RepositoryItemDateEdit repositoryItemDateEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpDoctorRepeatIndicator;
        private RepositoryItemComboBox repositoryItemComboBoxDurationUnits;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditDrugBillingAttr;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelHelp;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelRow;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private SimpleButton btnPrint;
        private GridColumn gridColumn4;
        private PanelControl panelControl1;
        private LabelControl labelControl1;
        private System.Windows.Forms.RadioButton rb_all;
        private System.Windows.Forms.RadioButton rb_new;
        private RadioGroup radioGroup1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDiagnose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtCHARGE_TYPE;
        private System.Windows.Forms.TextBox txtADMISSION_DATE_TIME;
        private System.Windows.Forms.Label label2;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl txtPrepayments;
        private LabelControl labelControl4;
        private System.Windows.Forms.ComboBox cboDept;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Patient key pair, starting as an empty ID and visit 0, held in instance fields so every
        /// method of the control sees the same patient.
        /// </summary>
        private string m_strPatientID = "";
        private int m_nVisitID = 0;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Connection name passed to DALUseSpecial, so changing it redirects the server-time query
        /// in getSpecialServerNow.
        /// </summary>
        private string m_strDBConnet = "HISConnect";
        /// <summary>
        /// 出院带药列表（网格的数据源，打印时逐行读取）
        /// </summary>
        private System.Data.DataTable dtGroupOrderItems = new System.Data.DataTable();
        /// <summary>
        /// Created empty at construction, so the reference is never null even before any orders are
        /// loaded.
        /// </summary>
        private System.Data.DataSet m_dsDoctorOrders = new System.Data.DataSet();
        /// <summary>
        /// 药房列表（DEPT_CODE、DEPT_NAME），与cboDept的下拉项一一对应
        /// </summary>
        private System.Data.DataSet m_dsDispensary = new System.Data.DataSet();
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string m_strDispensary = "";

        public XtraUCDrugInpatientTaken()
        {
            // Must run before any of the controls it creates are touched, since their fields stay
            // null until it assigns them.
            InitializeComponent();
        }

        /// <summary>
        /// 得到n个空格组成的字符串，n小于等于0时返回空串
        /// </summary>
        private string getSpace(int n)
        {
            // Guards negative counts: new string(' ', n) throws ArgumentOutOfRangeException when n
            // is below zero, so getSpace(-3) returns "" instead.
            if (n <= 0) return "";
            // For example getSpace(4) returns four spaces, so a caller can pass width minus text
            // length as padding without clamping it first.
            return new string(' ', n);
        }

        /// <summary>
        /// 得到数据库服务器的当前时间
        /// </summary>
        private System.DateTime getSpecialServerNow()
        {
            // Runs "select now()" on the HISConnect connection and converts the single scalar it
            // returns; Convert.ToDateTime turns null into DateTime.MinValue and throws on a value
            // that is not a date. Reading the server clock instead of the local one keeps times
            // consistent across client machines.
            return System.Convert.ToDateTime(DALUseSpecial.GetSingle("select now()", m_strDBConnet));
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtDiagnose = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCHARGE_TYPE = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboDept = new System.Windows.Forms.ComboBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.rb_all = new System.Windows.Forms.RadioButton();
            this.rb_new = new System.Windows.Forms.RadioButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.gridGroupOrderItems = new DevExpress.XtraGrid.GridControl();
            this.gridViewGroupOrderItems = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.bandedGridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn8 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn9 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn10 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn11 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "诊断";
            // 
            // txtDiagnose
            // 
            this.txtDiagnose.Location = new System.Drawing.Point(44, 11);
            this.txtDiagnose.Name = "txtDiagnose";
            this.txtDiagnose.Size = new System.Drawing.Size(220, 21);
            this.txtDiagnose.TabIndex = 1;
            this.txtDiagnose.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDiagnose_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(276, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "费别";
            // 
            // txtCHARGE_TYPE
            // 
            this.txtCHARGE_TYPE.Location = new System.Drawing.Point(312, 11);
            this.txtCHARGE_TYPE.Name = "txtCHARGE_TYPE";
            this.txtCHARGE_TYPE.Size = new System.Drawing.Size(90, 21);
            this.txtCHARGE_TYPE.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(414, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "药房";
            // 
            // cboDept
            // 
            this.cboDept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDept.FormattingEnabled = true;
            this.cboDept.Location = new System.Drawing.Point(450, 11);
            this.cboDept.Name = "cboDept";
            this.cboDept.Size = new System.Drawing.Size(150, 20);
            this.cboDept.TabIndex = 5;
            this.cboDept.SelectedIndexChanged += new System.EventHandler(this.cboDept_SelectedIndexChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.rb_all);
            this.panelControl1.Controls.Add(this.rb_new);
            this.panelControl1.Location = new System.Drawing.Point(8, 40);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(160, 30);
            this.panelControl1.TabIndex = 6;
            // 
            // rb_all
            // 
            this.rb_all.AutoSize = true;
            this.rb_all.Checked = true;
            this.rb_all.Location = new System.Drawing.Point(10, 6);
            this.rb_all.Name = "rb_all";
            this.rb_all.Size = new System.Drawing.Size(47, 16);
            this.rb_all.TabIndex = 0;
            this.rb_all.TabStop = true;
            this.rb_all.Text = "全部";
            this.rb_all.UseVisualStyleBackColor = true;
            // 
            // rb_new
            // 
            this.rb_new.AutoSize = true;
            this.rb_new.Location = new System.Drawing.Point(80, 6);
            this.rb_new.Name = "rb_new";
            this.rb_new.Size = new System.Drawing.Size(47, 16);
            this.rb_new.TabIndex = 1;
            this.rb_new.Text = "新开";
            this.rb_new.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(180, 43);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "打印";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // gridGroupOrderItems
            // 
            this.gridGroupOrderItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridGroupOrderItems.Location = new System.Drawing.Point(8, 78);
            this.gridGroupOrderItems.MainView = this.gridViewGroupOrderItems;
            this.gridGroupOrderItems.Name = "gridGroupOrderItems";
            this.gridGroupOrderItems.Size = new System.Drawing.Size(744, 334);
            this.gridGroupOrderItems.TabIndex = 8;
            this.gridGroupOrderItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGroupOrderItems});
            // 
            // gridViewGroupOrderItems
            // 
            this.gridViewGroupOrderItems.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.gridViewGroupOrderItems.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumn7,
            this.bandedGridColumn1,
            this.bandedGridColumn2,
            this.bandedGridColumn3,
            this.bandedGridColumn8,
            this.bandedGridColumn9,
            this.bandedGridColumn10,
            this.bandedGridColumn11});
            this.gridViewGroupOrderItems.GridControl = this.gridGroupOrderItems;
            this.gridViewGroupOrderItems.Name = "gridViewGroupOrderItems";
            this.gridViewGroupOrderItems.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewGroupOrderItems_MouseDown);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "出院带药";
            this.gridBand1.Columns.Add(this.bandedGridColumn7);
            this.gridBand1.Columns.Add(this.bandedGridColumn1);
            this.gridBand1.Columns.Add(this.bandedGridColumn2);
            this.gridBand1.Columns.Add(this.bandedGridColumn3);
            this.gridBand1.Columns.Add(this.bandedGridColumn8);
            this.gridBand1.Columns.Add(this.bandedGridColumn9);
            this.gridBand1.Columns.Add(this.bandedGridColumn10);
            this.gridBand1.Columns.Add(this.bandedGridColumn11);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 700;
            // 
            // bandedGridColumn7
            // 
            this.bandedGridColumn7.Caption = "药品名称";
            this.bandedGridColumn7.FieldName = "ORDER_TEXT";
            this.bandedGridColumn7.Name = "bandedGridColumn7";
            this.bandedGridColumn7.Visible = true;
            this.bandedGridColumn7.Width = 180;
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "规格";
            this.bandedGridColumn1.FieldName = "DRUG_SPEC";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.Visible = true;
            this.bandedGridColumn1.Width = 90;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "数量";
            this.bandedGridColumn2.FieldName = "AMOUNT";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.Visible = true;
            this.bandedGridColumn2.Width = 60;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "单位";
            this.bandedGridColumn3.FieldName = "UNITS";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.Width = 50;
            // 
            // bandedGridColumn8
            // 
            this.bandedGridColumn8.Caption = "剂量";
            this.bandedGridColumn8.FieldName = "DOSAGE";
            this.bandedGridColumn8.Name = "bandedGridColumn8";
            this.bandedGridColumn8.Visible = true;
            this.bandedGridColumn8.Width = 60;
            // 
            // bandedGridColumn9
            // 
            this.bandedGridColumn9.Caption = "剂量单位";
            this.bandedGridColumn9.FieldName = "DOSAGE_UNITS";
            this.bandedGridColumn9.Name = "bandedGridColumn9";
            this.bandedGridColumn9.Visible = true;
            this.bandedGridColumn9.Width = 70;
            // 
            // bandedGridColumn10
            // 
            this.bandedGridColumn10.Caption = "途径";
            this.bandedGridColumn10.FieldName = "ADMINISTRATION";
            this.bandedGridColumn10.Name = "bandedGridColumn10";
            this.bandedGridColumn10.Visible = true;
            this.bandedGridColumn10.Width = 90;
            // 
            // bandedGridColumn11
            // 
            this.bandedGridColumn11.Caption = "频次";
            this.bandedGridColumn11.FieldName = "FREQUENCY";
            this.bandedGridColumn11.Name = "bandedGridColumn11";
            this.bandedGridColumn11.Visible = true;
            this.bandedGridColumn11.Width = 100;
            // 
            // XtraUCDrugInpatientTaken
            // 
            this.Controls.Add(this.gridGroupOrderItems);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.cboDept);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCHARGE_TYPE);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDiagnose);
            this.Controls.Add(this.label1);
            this.Name = "XtraUCDrugInpatientTaken";
            this.Size = new System.Drawing.Size(760, 420);
            this.Load += new System.EventHandler(this.XtraUCDrugInpatientTaken_Load);
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components stays null unless it is assigned, so the check avoids a null reference;
            // managed parts are released only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs last so the base user control releases its own handles and child
            // controls.
            base.Dispose(disposing);
        }
    }
}
