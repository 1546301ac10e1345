/*
 * Forwards queries to DALUseSpecial under the fixed name "EMRConnect", which must exist among
 * App.config's connection strings.
 */
using System.Data;

namespace ELBEREX.EmrSysDAL
{
    /// <summary>
    /// 按App.config的默认连接串（"EMRConnect"）访问电子病历数据库
    /// </summary>
    public class DALUse
    {
        public const string DefaultConnectionName = "EMRConnect";

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string strSQL)
        {
            return DALUseSpecial.Query(strSQL, DefaultConnectionName);
        }
    }
}
