using System.Windows.Forms;

using ELBEREX;
using ELBEREX.EmrSysAdaper;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;
using ELBEREX.EmrSysUserCtl;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

using DevExpress.XtraGrid.Views.BandedGrid;
using EMRCISAdapter;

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
        /// <summary>
        /// rb_all and rb_new are plain WinForms radio buttons, so they only exclude each other when
        /// they share the same parent container.
        /// </summary>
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
        /// <summary>
        /// Although named like a text box, this is a label, so the prepayment amount is
        /// display-only and cannot be typed into.
        /// </summary>
        private LabelControl txtPrepayments;
        private LabelControl labelControl4;
        private System.Windows.Forms.ComboBox cboDept;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Patient key for the current stay; starts empty and must be set before any query keyed on
        /// the patient can return rows.
        /// </summary>
        private string m_strPatientID = "";
        /// <summary>
        /// Visit number paired with m_strPatientID to pick out one inpatient stay; zero is the
        /// starting value before a patient is loaded.
        /// </summary>
        private int m_nVisitID = 0;

        /// <summary>
        /// Releases the designer-created components container along with this control; a Dispose
        /// override in this part means the designer file must not also define one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only dispose managed children when called from Dispose(), not from a finalizer, and
            // only if the designer actually created the container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always call the base so the XtraUserControl releases its own handle and child
            // controls, even when there was no container to dispose.
            base.Dispose(disposing);
        }
    }
}
