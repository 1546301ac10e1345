/*
 * Dialog that asks for a group-order title and returns it in m_strTitle with DialogResult.OK; the
 * designer's CancelButton closes it without a result.
 */
using System;
using System.Windows.Forms;


namespace ELBEREX.EMRDoctOrder
{
    public partial class frmOrderGroupTitle : DevExpress.XtraEditors.XtraForm
    {
        public string m_strTitle = "";

        public frmOrderGroupTitle()
        {
            InitializeComponent();
        }

        private void frmOrderGroupTitle_Load(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_strTitle = txtTitle.Text.Trim();
            // A blank or whitespace-only title keeps the dialog open.
            if (m_strTitle.Length > 0)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

    }
}
