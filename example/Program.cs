// Stands in for the EMR main program: it signs the user in from App.config, makes the patient's
// stay current from the arguments and opens one module.
//   EMRHost.exe                                 套餐医嘱定义
//   EMRHost.exe discharge PATIENT_ID VISIT_ID   出院带药
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EMRDoctOrder;

namespace EMRHost
{
    static class Program
    {
        /// <summary>
        /// 登录用户，按参数打开套餐医嘱定义窗口或出院带药
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string strUserID = ConfigurationManager.AppSettings["login_user_id"];
            string strOperator = ConfigurationManager.AppSettings["login_user_name"];
            string strDeptCode = ConfigurationManager.AppSettings["login_dept_code"];
            EmrSysPubVar.setUser(strUserID, strOperator, strDeptCode);

            if (args.Length == 3 && args[0] == "discharge")
            {
                string strPatientID = args[1];
                int nVisitID = Convert.ToInt32(args[2]);
                if (!EmrSysPubVar.setCurPatient(strPatientID, nVisitID))
                {
                    MessageBox.Show("没有找到病人" + strPatientID + "第" + nVisitID + "次住院的记录", "提示");
                    return;
                }
                Form frm = new Form();
                frm.Text = "出院带药";
                frm.Size = new Size(1000, 650);
                XtraUCDrugInpatientTaken uc = new XtraUCDrugInpatientTaken();
                uc.Dock = DockStyle.Fill;
                frm.Controls.Add(uc);
                Application.Run(frm);
            }
            else
            {
                EMRDynamicFormInterface frm = new frmOrderGroupDefine();
                frm.LoadForm(true);
            }
        }
    }
}
