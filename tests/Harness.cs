// Test helpers: the sample data and the signed-in user, the forms' private members, and answers
// to the modal dialogs (message boxes and the module's own dialogs) that the forms open.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELBEREX.EmrSysCom;
using ELBEREX.EmrSysDAL;

namespace EMRDoctOrder.Tests
{
    static class Harness
    {
        public const string Conn = "HISConnect";
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Loads tests/data/sample.sql afresh and signs doctor1 in to the given department.</summary>
        public static void LoadSample(string strDeptCode = "0101")
        {
            string strPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "sample.sql");
            DALUseSpecial.ExecuteSql(File.ReadAllText(strPath), Conn);
            EmrSysPubVar.setUser("doctor1", "张医生", strDeptCode);
        }

        public static void Sql(string strSql) { DALUseSpecial.ExecuteSql(strSql, Conn); }

        public static object Scalar(string strSql) { return DALUseSpecial.GetSingle(strSql, Conn); }

        /// <summary>The rows of a query as "a|b|c" lines joined by ";".</summary>
        public static string Rows(string strSql)
        {
            DataTable dt = DALUseSpecial.Query(strSql, Conn).Tables[0];
            return string.Join(";", dt.Rows.Cast<DataRow>().Select(dr => string.Join("|", dr.ItemArray)));
        }

        public static T Get<T>(object o, string strName)
        {
            return (T)o.GetType().GetField(strName, All).GetValue(o);
        }

        public static object Call(object o, string strName, params object[] args)
        {
            MethodInfo mi = o.GetType().GetMethod(strName, All);
            try { return mi.Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>
        /// Runs the action while answering every message box with the given result and handing
        /// every other modal form to onForm (called on each tick until the form closes). Returns
        /// the texts of the message boxes shown.
        /// </summary>
        public static List<string> Dialogs(Action action, DialogResult answer = DialogResult.Yes, Action<Form> onForm = null)
        {
            List<string> lstTexts = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        if (f.DialogResult != DialogResult.None) continue;
                        lstTexts.Add((string)f.GetType().GetField("msgbox_text", All).GetValue(f));
                        f.DialogResult = answer;
                    }
                    else if (f.Modal && onForm != null)
                        onForm(f);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return lstTexts;
        }
    }
}
