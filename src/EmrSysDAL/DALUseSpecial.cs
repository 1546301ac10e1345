/*
 * Runs SQL against PostgreSQL through Npgsql, looking the connection string up by name in
 * App.config on every call. Each public method creates its own connection, builds the command with
 * PrepareCommand and disposes the connection before returning, so no connection outlasts a call.
 * Parameters are NpgsqlParameter objects whose names match the @ placeholders in the SQL.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace ELBEREX.EmrSysDAL
{
    /// <summary>
    /// 按App.config中指定名称的连接串（如"HISConnect"）访问数据库
    /// </summary>
    public class DALUseSpecial
    {
        private static string getConnectionString(string strConnName)
        {
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings[strConnName];
            // An unknown name fails here, with the name in the message, before any connection is
            // attempted.
            if (cs == null) throw new ConfigurationErrorsException("App.config中没有连接串：" + strConnName);
            return cs.ConnectionString;
        }

        private static NpgsqlCommand PrepareCommand(NpgsqlConnection conn, string strSQL, NpgsqlParameter[] cmdParms)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(strSQL, conn);
            // With no extra arguments, params gives an empty array; the null check covers a caller
            // passing null explicitly.
            if (cmdParms != null)
            {
                foreach (NpgsqlParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
            return cmd;
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string strSQL, string strConnName, params NpgsqlParameter[] cmdParms)
        {
            // The connection is not opened here; the data adapter's Fill opens it and closes it
            // again itself.
            using (NpgsqlConnection conn = new NpgsqlConnection(getConnectionString(strConnName)))
            {
                DataSet ds = new DataSet();
                using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(PrepareCommand(conn, strSQL, cmdParms)))
                {
                    // The result table is named "ds"; callers reach it as Tables[0].
                    da.Fill(ds, "ds");
                }
                return ds;
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回第一行第一列（无记录或为NULL时返回null）
        /// </summary>
        public static object GetSingle(string strSQL, string strConnName, params NpgsqlParameter[] cmdParms)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(getConnectionString(strConnName)))
            {
                conn.Open();
                using (NpgsqlCommand cmd = PrepareCommand(conn, strSQL, cmdParms))
                {
                    object obj = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when there are no rows and DBNull for a NULL value;
                    // both become null, so callers need one check.
                    if (obj == null || obj == DBNull.Value) return null;
                    return obj;
                }
            }
        }

        /// <summary>
        /// 执行SQL语句（可为用分号隔开的多条语句，在同一事务中执行），返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string strSQL, string strConnName, params NpgsqlParameter[] cmdParms)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(getConnectionString(strConnName)))
            {
                conn.Open();
                using (NpgsqlCommand cmd = PrepareCommand(conn, strSQL, cmdParms))
                {
                    // The count returned is the rows affected as reported by the server.
                    return cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
