/*
 * Shared lookups for the record screens: a department's name from DEPT_DICT, an age string worked
 * out from two dates, and a code-picking dialog fed from a dictionary chosen through the
 * OUTER_CODING_CONFIG and OUTER_GENERATION tables. Each database read goes through DALUseSpecial
 * on the "HISConnect" connection, which opens and closes its own connection per call, so the class
 * keeps no state beyond that name. openCodeInput first builds the dictionary table with
 * getCodeInputDict, then hands it to frmCodeInput and returns the form's result once the dialog
 * closes.
 */
using System;
using System.Data;
using Npgsql;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// 电子病历公共函数
    /// </summary>
    public static class EmrSysPubFunction
    {
        /// <summary>
        /// Name of the App.config connection string used by every query here; DALUseSpecial throws
        /// a ConfigurationErrorsException if it is missing.
        /// </summary>
        private static string m_strDBConnet = "HISConnect";

        #region 科室
        /// <summary>
        /// 从科室字典（DEPT_DICT）取科室名称
        /// </summary>
        /// <param name="strDeptCode">科室代码</param>
        /// <param name="bFlag">保留调用方的参数，不起作用</param>
        /// <returns>科室名称，字典中没有该科室时返回""</returns>
        public static string getDeptName(string strDeptCode, bool bFlag)
        {
            object ob = DALUseSpecial.GetSingle("SELECT DEPT_NAME FROM DEPT_DICT WHERE DEPT_CODE=@dept_code", m_strDBConnet, new NpgsqlParameter("dept_code", strDeptCode));
            // GetSingle gives null both when no row matches and when DEPT_NAME is NULL, so either
            // case yields "".
            if (ob == null) return "";
            return ob.ToString();
        }
        #endregion

        #region 年龄
        /// <summary>
        /// 入院时的年龄：满一岁按周岁（当年生日未到少算一岁），如"45岁"；不满一岁按月，如"5月"；不满一月按天，如"12天"
        /// </summary>
        /// <param name="dtAdmission">入院时间</param>
        /// <param name="dtBirth">出生日期</param>
        public static string GetAge(DateTime dtAdmission, DateTime dtBirth)
        {
            // Whole months by calendar month only; e.g. birth in month 3 of year Y and admission
            // in month 3 of year Y+45 gives 540.
            int nMonth = (dtAdmission.Year - dtBirth.Year) * 12 + dtAdmission.Month - dtBirth.Month;
            // A month counts only once the birth day-of-month is reached: with birth on day 15 and
            // admission on day 10, the 540 above drops to 539, and 539 / 12 gives "44岁". Time of
            // day plays no part.
            if (dtAdmission.Day < dtBirth.Day) nMonth--;
            if (nMonth >= 12) return (nMonth / 12).ToString() + "岁";
            // Example: birth on day 20 of month 1 and admission on day 5 of month 6 in the same
            // year gives 5, less one for the day, so "4月".
            if (nMonth >= 1) return nMonth.ToString() + "月";
            // Under one month the age is the day count between the date parts, e.g. birth on day
            // 25 of a 31-day month and admission on day 10 of the next month gives "16天".
            return (dtAdmission.Date - dtBirth.Date).Days.ToString() + "天";
        }
        #endregion

        #region 字典输入
        /// <summary>
        /// 打开字典输入窗口：按输入码过滤主题对应的字典，选中一项
        /// </summary>
        /// <param name="strTopic">字典主题（OUTER_CODING_CONFIG.TOPIC），如"diag"</param>
        /// <param name="strText">输入框的初始内容</param>
        /// <returns>选中项的代码和名称；取消时代码和名称都为""</returns>
        public static codeStruc openCodeInput(string strTopic, string strText)
        {
            // The using block disposes the form only after ShowDialog returns and m_codeStruc has
            // been read; the form itself fills m_codeStruc, which stays "" when the dialog is
            // cancelled or closed.
            using (frmCodeInput frm = new frmCodeInput(getCodeInputDict(strTopic), strText))
            {
                frm.ShowDialog();
                return frm.m_codeStruc;
            }
        }

        /// <summary>
        /// 按OUTER_CODING_CONFIG和OUTER_GENERATION的配置取主题对应的字典（input_code、item_code、item_name三列），
        /// 没有配置或字典表名为空或"0"时返回空表
        /// </summary>
        private static DataTable getCodeInputDict(string strTopic)
        {
            DataTable dtTemp = new DataTable();
            string strSql = "SELECT b.DATA_TABLE_NAME,b.DATA_INPUT_FIELD,b.DATA_CODE_FIELD,b.DATA_NAME_FIELD,b.DATA_FILTER FROM OUTER_CODING_CONFIG a,OUTER_GENERATION b ";
            strSql = strSql + " WHERE upper(a.TOPIC)=upper(@topic) AND upper(a.DICT_FILE_NAME)=upper(b.DICT_FILE_NAME)";
            DataSet dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("topic", strTopic));
            // No matching configuration row and several matching rows are both treated as no
            // dictionary.
            if (dsTemp.Tables.Count == 0 || dsTemp.Tables[0].Rows.Count != 1) return dtTemp;
            DataRow dr = dsTemp.Tables[0].Rows[0];
            string strDATA_TABLE_NAME = dr["DATA_TABLE_NAME"].ToString();
            string strDATA_FILTER = dr["DATA_FILTER"].ToString();
            // "0" as the table name is treated the same as no table.
            if (strDATA_TABLE_NAME.Length == 0 || strDATA_TABLE_NAME.Equals("0")) return dtTemp;
            // 表名、字段名和过滤条件取自配置表，原样拼入SQL
            strSql = "SELECT " + dr["DATA_INPUT_FIELD"] + " as input_code, " + dr["DATA_CODE_FIELD"] + " as item_code, " + dr["DATA_NAME_FIELD"] + " as item_name";
            strSql = strSql + " FROM " + strDATA_TABLE_NAME;
            if (strDATA_FILTER.Length > 0)
                strSql = strSql + " WHERE " + strDATA_FILTER;
            // item_name and input_code are the aliases set above, so the sort works whatever the
            // configured column names are.
            strSql += " ORDER BY item_name, input_code";
            dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet);
            // If the query gives back no table, the empty DataTable created at the start is
            // returned, so frmCodeInput still gets a table.
            if (dsTemp.Tables.Count > 0)
                dtTemp = dsTemp.Tables[0];
            return dtTemp;
        }
        #endregion
    }
}
