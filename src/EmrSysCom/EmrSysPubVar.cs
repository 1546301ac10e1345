/*
 * Process-wide state for the signed-in user and the patient stay in focus, held in static fields
 * and read back through getters. setUser fills the user fields, replacing null with "", and
 * setCurPatient fills all the patient fields at once from a PAT_MASTER_INDEX–PAT_VISIT join over
 * "HISConnect". Until setCurPatient succeeds, the patient getters return the fields' initial
 * values: "" for strings, 0 for the visit number and DateTime.MinValue for dates.
 */
using System;
using System.Data;
using Npgsql;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EmrSysCom
{
    /// <summary>
    /// 电子病历主程序设置的公共变量：当前登录用户和当前病人（本次住院）
    /// </summary>
    public static class EmrSysPubVar
    {
        /// <summary>
        /// Connection string name passed to DALUseSpecial for the patient lookup.
        /// </summary>
        private static string m_strDBConnet = "HISConnect";

        #region 当前用户
        private static string m_strUserID = "";
        private static string m_strOperator = "";
        private static string m_strDeptCode = "";

        /// <summary>
        /// 登录时设置当前用户
        /// </summary>
        /// <param name="strUserID">用户代码</param>
        /// <param name="strOperator">用户姓名</param>
        /// <param name="strDeptCode">登录科室代码</param>
        public static void setUser(string strUserID, string strOperator, string strDeptCode)
        {
            // The ?? keeps the getters from returning null, e.g. when an AppSettings key is absent
            // and ConfigurationManager returns null for it.
            m_strUserID = strUserID ?? "";
            m_strOperator = strOperator ?? "";
            m_strDeptCode = strDeptCode ?? "";
        }

        /// <summary>
        /// 当前用户代码
        /// </summary>
        public static string getUserID()
        {
            return m_strUserID;
        }

        /// <summary>
        /// 当前用户的登录科室代码
        /// </summary>
        public static string getDeptCode()
        {
            return m_strDeptCode;
        }

        /// <summary>
        /// 当前用户姓名
        /// </summary>
        public static string getOperator()
        {
            return m_strOperator;
        }
        #endregion

        #region 当前病人
        /// <summary>
        /// These fields are written only together, inside a setCurPatient call that found the stay.
        /// </summary>
        private static string m_strCurPatientID = "";
        private static int m_nCurVisitID = 0;
        private static string m_strCurPatientInpNo = "";
        private static string m_strCurPatientName = "";
        private static string m_strCurPatientSex = "";
        private static DateTime m_dtCurPatientBirthDate = DateTime.MinValue;
        private static string m_strCurPatientDeptCode = "";
        private static string m_strCurPatientBedLabel = "";
        private static DateTime m_dtCurVisitAdmissionDateTime = DateTime.MinValue;

        /// <summary>
        /// 从病人主索引（PAT_MASTER_INDEX）和住院记录（PAT_VISIT）读出病人的一次住院，设为当前病人
        /// </summary>
        /// <param name="strPatientID">病人ID</param>
        /// <param name="nVisitID">住院次数</param>
        /// <returns>没有这次住院时返回false，当前病人不变</returns>
        public static bool setCurPatient(string strPatientID, int nVisitID)
        {
            string strSql = "SELECT a.INP_NO,a.NAME,a.SEX,a.DATE_OF_BIRTH,b.DEPT_CODE,b.BED_LABEL,b.ADMISSION_DATE_TIME FROM PAT_MASTER_INDEX a,PAT_VISIT b ";
            strSql = strSql + " WHERE a.PATIENT_ID=b.PATIENT_ID AND a.PATIENT_ID=@patient_id AND b.VISIT_ID=@visit_id";
            DataSet dsTemp = DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("patient_id", strPatientID), new NpgsqlParameter("visit_id", nVisitID));
            // Returning before any assignment leaves the previous patient wholly in place rather
            // than half replaced.
            if (dsTemp.Tables.Count == 0 || dsTemp.Tables[0].Rows.Count == 0) return false;
            // If the join yields more than one row, only the first is used.
            DataRow dr = dsTemp.Tables[0].Rows[0];
            // The ID and visit number are taken from the arguments, which the WHERE clause has
            // just matched, not from the row.
            m_strCurPatientID = strPatientID;
            m_nCurVisitID = nVisitID;
            m_strCurPatientInpNo = dr["INP_NO"].ToString();
            m_strCurPatientName = dr["NAME"].ToString();
            m_strCurPatientSex = dr["SEX"].ToString();
            // A NULL birth date becomes DateTime.MinValue, the same value as before any patient is
            // set, so a reader cannot tell the two apart.
            m_dtCurPatientBirthDate = dr["DATE_OF_BIRTH"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["DATE_OF_BIRTH"]);
            // DEPT_CODE and BED_LABEL come from PAT_VISIT, so they describe this stay; a NULL
            // column becomes "" through DBNull's ToString.
            m_strCurPatientDeptCode = dr["DEPT_CODE"].ToString();
            m_strCurPatientBedLabel = dr["BED_LABEL"].ToString();
            // Same NULL rule as the birth date; EmrSysPubFunction.GetAge takes the admission time
            // first and the birth date second.
            m_dtCurVisitAdmissionDateTime = dr["ADMISSION_DATE_TIME"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["ADMISSION_DATE_TIME"]);
            return true;
        }

        /// <summary>
        /// 当前病人ID
        /// </summary>
        public static string getCurPatientID()
        {
            return m_strCurPatientID;
        }

        /// <summary>
        /// 当前病人的住院次数
        /// </summary>
        public static int getCurVisitID()
        {
            return m_nCurVisitID;
        }

        /// <summary>
        /// 当前病人住院号
        /// </summary>
        public static string getCurPatientInpNo()
        {
            return m_strCurPatientInpNo;
        }

        /// <summary>
        /// 当前病人姓名
        /// </summary>
        public static string getCurPatientName()
        {
            return m_strCurPatientName;
        }

        /// <summary>
        /// 当前病人性别
        /// </summary>
        public static string getCurPatientSex()
        {
            return m_strCurPatientSex;
        }

        /// <summary>
        /// 当前病人出生日期（未设置时为DateTime.MinValue）
        /// </summary>
        public static DateTime getCurPatientBirthDate()
        {
            return m_dtCurPatientBirthDate;
        }

        /// <summary>
        /// 当前病人本次住院所在科室代码
        /// </summary>
        public static string getCurPatientDeptCode()
        {
            return m_strCurPatientDeptCode;
        }

        /// <summary>
        /// 当前病人床号
        /// </summary>
        public static string getCurPatientBedLabel()
        {
            return m_strCurPatientBedLabel;
        }

        /// <summary>
        /// 当前病人本次入院时间（未设置时为DateTime.MinValue）
        /// </summary>
        public static DateTime getCurVisitAdmissionDateTime()
        {
            return m_dtCurVisitAdmissionDateTime;
        }
        #endregion
    }
}
