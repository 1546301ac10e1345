/*
 * Data access for order entry: drop-down dictionaries for the order grid, reading and writing
 * order-set (套餐) masters and their items, and finding an order's code by name and a drug's dose
 * unit. Every method runs one or two queries through DALUseSpecial on "HISConnect"; an instance
 * holds nothing but that connection name, so CreateInstance simply returns a new one. getItemCode
 * uses the same OUTER_CODING_CONFIG and OUTER_GENERATION mapping as the code-input dictionary in
 * EmrSysPubFunction, turning an order class into a dictionary table that it searches by name.
 */
using System;
using System.Data;
using Npgsql;
using ELBEREX.EmrSysDAL;

namespace ELBEREX.EMRDoctOrderPub
{
    /// <summary>
    /// 医嘱公用方法：下拉字典、套餐医嘱的读写、医嘱代码与剂量单位
    /// </summary>
    public class PubUtil
    {
        private string m_strDBConnet = "HISConnect";

        /// <summary>
        /// 取得实例
        /// </summary>
        public static PubUtil CreateInstance()
        {
            return new PubUtil();
        }

        #region 字典
        /// <summary>
        /// 医嘱表格下拉框的数据源：医嘱类别、长期临时、费用属性、剂量单位、用药途径、用药频率
        /// </summary>
        public DataSet getdsPubCommInitRepositoryDataSource()
        {
            DataSet ds = new DataSet();
            // Each table is added under a fixed name, such as "ORDER_CLASS_DICT", by which callers
            // find a drop-down's source; the six queries run in turn, and an exception in any one
            // ends the whole method.
            addDictTable(ds, "ORDER_CLASS_DICT", "SELECT ORDER_CLASS,ORDER_CLASS_NAME FROM ORDER_CLASS_DICT ORDER BY SERIAL_NO");
            addDictTable(ds, "REPEAT_INDICATOR", "SELECT REPEAT_INDICATOR,REPEAT_INDICATOR_NAME FROM REPEAT_INDICATOR_DICT ORDER BY REPEAT_INDICATOR DESC");
            addDictTable(ds, "DRUG_BILLING_ATTR", "SELECT DRUG_BILLING_ATTR,DRUG_BILLING_ATTR_NAME FROM DRUG_BILLING_ATTR_DICT ORDER BY DRUG_BILLING_ATTR");
            addDictTable(ds, "DOSAGE_UNITS", "SELECT DOSAGE_UNITS FROM DOSAGE_UNITS_DICT ORDER BY SERIAL_NO");
            addDictTable(ds, "ADMINISTRATION", "SELECT ADMINISTRATION_NAME,INPUT_CODE FROM ADMINISTRATION_DICT ORDER BY SERIAL_NO");
            addDictTable(ds, "FREQUENCY", "SELECT SERIAL_NO,FREQ_DESC,FREQ_COUNTER,FREQ_INTERVAL,FREQ_INTERVAL_UNITS FROM PERFORM_FREQ_DICT ORDER BY SERIAL_NO");
            return ds;
        }

        /// <summary>
        /// 查询字典，以指定表名加入DataSet
        /// </summary>
        private void addDictTable(DataSet ds, string strTableName, string strSql)
        {
            // Query returns a DataSet holding one table named "ds".
            DataTable dt = DALUseSpecial.Query(strSql, m_strDBConnet).Tables[0];
            // A DataTable can belong to only one DataSet, so it is detached from the one Query
            // built before it is renamed and added; without this, Tables.Add would throw.
            dt.DataSet.Tables.Remove(dt);
            dt.TableName = strTableName;
            ds.Tables.Add(dt);
        }

        /// <summary>
        /// 按频次名称取频次、间隔和间隔单位
        /// </summary>
        public DataSet getFrequencyByFreqDesc(string strFreqDesc)
        {
            string strSql = "SELECT FREQ_COUNTER,FREQ_INTERVAL,FREQ_INTERVAL_UNITS FROM PERFORM_FREQ_DICT WHERE FREQ_DESC=@desc";
            // If FREQ_DESC appears more than once in the dictionary, every matching row is
            // returned.
            return DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("desc", strFreqDesc));
        }
        #endregion

        #region 套餐医嘱
        /// <summary>
        /// 科室的套餐医嘱，按编号排序；strTitle不为空时只取该名称的套餐
        /// </summary>
        public DataSet getGroupOrderMaster(string strDeptCode, string strTitle)
        {
            string strSql = "SELECT GROUP_ORDER_ID,TITLE,DEPT_CODE FROM GROUP_ORDER_MASTER WHERE DEPT_CODE=@dept";
            // strTitle must not be null, since its Length is read; an empty title lists every set
            // of the department.
            if (strTitle.Length > 0)
                strSql += " AND TITLE=@title";
            // Sorting on the integer value puts "10" after "9"; it also needs every GROUP_ORDER_ID
            // to cast to an integer, or the query fails.
            strSql += " ORDER BY CAST(GROUP_ORDER_ID AS INTEGER)";
            return DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("dept", strDeptCode), new NpgsqlParameter("title", strTitle));
        }

        /// <summary>
        /// 套餐的医嘱，按序号、子序号排序；KEEP_OLD_ITEM_NO、KEEP_OLD_ITEM_SUB_NO保存数据库中的序号，ITEM_PRICE_LIST_COUNT供是否有收费项目使用
        /// </summary>
        public DataSet getGroupOrdersItems(string strGroupOrderID)
        {
            string strSql = "SELECT GROUP_ORDER_ID,ITEM_NO,ITEM_SUB_NO,REPEAT_INDICATOR,ORDER_CLASS,ORDER_TEXT,ORDER_CODE,ORDER_SPEC,";
            strSql += "DOSAGE,DOSAGE_UNITS,ADMINISTRATION,FREQUENCY,FREQ_COUNTER,FREQ_INTERVAL,FREQ_INTERVAL_UNIT,";
            // The KEEP_OLD columns and the zero count are computed in the query, not stored in
            // GROUP_ORDER_ITEMS.
            strSql += "ITEM_NO AS KEEP_OLD_ITEM_NO,ITEM_SUB_NO AS KEEP_OLD_ITEM_SUB_NO,0 AS ITEM_PRICE_LIST_COUNT ";
            strSql += " FROM GROUP_ORDER_ITEMS WHERE GROUP_ORDER_ID=@id ORDER BY ITEM_NO,ITEM_SUB_NO";
            return DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("id", strGroupOrderID));
        }

        /// <summary>
        /// 最大的套餐编号，没有套餐时为0
        /// </summary>
        public int getMaxIdGroupOrdersMaster()
        {
            // Same integer cast as the listing; MAX over no rows is NULL, which GetSingle turns
            // into null and this method into 0.
            object ob = DALUseSpecial.GetSingle("SELECT MAX(CAST(GROUP_ORDER_ID AS INTEGER)) FROM GROUP_ORDER_MASTER", m_strDBConnet);
            if (ob == null) return 0;
            return Convert.ToInt32(ob);
        }

        /// <summary>
        /// 新增套餐，返回插入的记录数
        /// </summary>
        public int getCountInsertGroupOrderMaster(string strGroupOrderID, string strTitle, string strDeptCode)
        {
            string strSql = "INSERT INTO GROUP_ORDER_MASTER (GROUP_ORDER_ID,TITLE,DEPT_CODE) VALUES (@id,@title,@dept)";
            // A single-row insert gives 1; a database error such as a duplicate key surfaces as an
            // exception from Npgsql rather than as 0.
            return DALUseSpecial.ExecuteSql(strSql, m_strDBConnet, new NpgsqlParameter("id", strGroupOrderID),
                new NpgsqlParameter("title", strTitle), new NpgsqlParameter("dept", strDeptCode));
        }

        /// <summary>
        /// 删除套餐及其医嘱，套餐被删除时返回true
        /// </summary>
        public bool getboolDeleteGroupOrderMaster(string strGroupOrderID)
        {
            // One statement: the items go in the WITH part, and the count returned is the master's.
            string strSql = "WITH i AS (DELETE FROM GROUP_ORDER_ITEMS WHERE GROUP_ORDER_ID=@id) DELETE FROM GROUP_ORDER_MASTER WHERE GROUP_ORDER_ID=@id";
            // Because both deletes are one statement, the items and the master go together or not
            // at all; a missing master gives 0, so false, even if items with that ID were removed.
            return DALUseSpecial.ExecuteSql(strSql, m_strDBConnet, new NpgsqlParameter("id", strGroupOrderID)) > 0;
        }
        #endregion

        #region 医嘱代码与剂量单位
        /// <summary>
        /// 按名称在医嘱类别对应的字典（与拼音输入相同）中查找代码，找不到时返回null
        /// </summary>
        public object getItemCode(string strItemName, string strOrderClass)
        {
            string strTopic;
            switch (strOrderClass)
            {
                // Each order-class letter selects a coding topic; e.g. "A" gives "Drug", whose
                // configured table is then searched by name.
                case "A": strTopic = "Drug"; break;
                case "E": strTopic = "CLTreat"; break;
                case "D": strTopic = "CLExam"; break;
                case "C": strTopic = "CLLab"; break;
                case "F": strTopic = "OPERC"; break;
                case "G": strTopic = "Anes"; break;
                case "H": strTopic = "Nurse"; break;
                case "I": strTopic = "Diet"; break;
                case "Z": strTopic = "Clmis"; break;
                // An unlisted class returns null without touching the database.
                default: return null;
            }
            string strSql = "SELECT b.DATA_TABLE_NAME,b.DATA_CODE_FIELD,b.DATA_NAME_FIELD,b.DATA_FILTER FROM OUTER_CODING_CONFIG a,OUTER_GENERATION b ";
            strSql += " WHERE upper(a.TOPIC)=upper(@topic) AND upper(a.DICT_FILE_NAME)=upper(b.DICT_FILE_NAME)";
            DataSet ds = DALUseSpecial.Query(strSql, m_strDBConnet, new NpgsqlParameter("topic", strTopic));
            // No configuration row and several rows both give null.
            if (ds.Tables[0].Rows.Count != 1) return null;
            DataRow dr = ds.Tables[0].Rows[0];
            string strTableName = dr["DATA_TABLE_NAME"].ToString();
            // Same empty-or-"0" test as the code-input dictionary.
            if (strTableName.Length == 0 || strTableName.Equals("0")) return null;
            // Table and column names come from the configuration row and are joined into the text;
            // only the item name is passed as a parameter.
            strSql = "SELECT " + dr["DATA_CODE_FIELD"].ToString() + " FROM " + strTableName + " WHERE " + dr["DATA_NAME_FIELD"].ToString() + "=@name";
            if (dr["DATA_FILTER"].ToString().Length > 0)
                strSql += " AND (" + dr["DATA_FILTER"].ToString() + ")";
            // If several rows share the name, ExecuteScalar returns the code of the first row in
            // the order the server returns them.
            return DALUseSpecial.GetSingle(strSql, m_strDBConnet, new NpgsqlParameter("name", strItemName));
        }

        /// <summary>
        /// 药品的剂量单位，没有时返回""
        /// </summary>
        public string getDoseUnits(string strDrugCode)
        {
            object ob = getDoseUnitsSingle(strDrugCode);
            // Both an unknown drug code and a NULL DOSE_UNITS give "".
            if (ob == null) return "";
            return ob.ToString();
        }

        /// <summary>
        /// 药品的剂量单位，没有时返回null
        /// </summary>
        public object getDoseUnitsSingle(string strDrugCode)
        {
            return DALUseSpecial.GetSingle("SELECT DOSE_UNITS FROM DRUG_DICT WHERE DRUG_CODE=@code", m_strDBConnet, new NpgsqlParameter("code", strDrugCode));
        }
        #endregion
    }
}
