/*
 * Static helpers that run OleDb commands in three ways: against a connection string with a
 * connection opened and closed for that call, on a connection the caller supplies, or inside a
 * caller's transaction. Every entry point builds a fresh OleDbCommand and hands it to
 * PrepareCommand, which opens the connection if needed, attaches any transaction and adds the
 * parameters in array order. The command is then run and its parameter collection cleared before
 * returning. ExecuteReader differs in that its connection stays open until the returned reader is
 * closed. A synchronized static Hashtable lets callers store parameter arrays under a key and
 * later get cloned copies back.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Configuration;

namespace DAL
{
    /// <summary>
    /// OleDb 数据库访问帮助类
    /// </summary>
    public abstract class OleDbHelper
    {
        /// <summary>
        /// 获取数据库连接字符串，其属于一次性属性
        /// </summary>
        public static readonly string ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ConfigurationManager.AppSettings["strOLEConnection"].ToString();

        // Hashtable to store cached parameters
        private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Execute a OleDbCommand (that returns no resultset) against the specified connection string 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>
        /// Execute a OleDbCommand (that returns no resultset and takes no parameters) against the provided OleDbConnection. 
        /// </remarks>
        /// <param name="connectionString">A valid connection string for a OleDbConnection</param>
        /// <param name="commandType">execute a SQL command or a stored procedure</param>
        /// <param name="commandText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of OleDbParamters used to execute the command</param>
        /// <returns>an int representing the number of rows affected by the command</returns>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();

            // The using block scopes the connection, so it is closed and disposed whether the
            // statement succeeds or throws.
            using (OleDbConnection conn = new OleDbConnection(connectionString))
            {
                // The connection is new and still closed, so PrepareCommand opens it. Passing null
                // leaves the command outside any transaction.
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // The affected-row count is read before this clear. Clearing detaches the caller's
                // OleDbParameter objects from this command, because a parameter can belong to only
                // one parameter collection at a time. Without it, the same array could not be
                // passed to another command.
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        ///  Execute a OleDbCommand (that returns no resultset) using an existing OleDb database connection 
        ///  using the provided parameters.
        /// </summary>
        /// <remarks>
        ///  Execute a OleDbCommand (that returns no resultset) using an existing OleDb database connection 
        ///  using the provided parameters.
        /// </remarks>		
        /// <param name="connection">an existing database connection</param>
        /// <param name="commandType">execute a SQL command or a stored procedure</param>
        /// <param name="commandText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of OleDbParamters used to execute the command</param>
        /// <returns>an int representing the number of rows affected by the command</returns>
        public static int ExecuteNonQuery(OleDbConnection connection, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {

            OleDbCommand cmd = new OleDbCommand();

            // The caller owns this connection. PrepareCommand opens it only if it is not already
            // open, and this method never closes it, so it stays open afterward until the caller
            // closes it.
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        ///  Execute a OleDbCommand (that returns no resultset) using an existing OleDb database transcation
        ///  using the provided parameters.
        /// </summary>
        /// <remarks>
        ///  Execute a OleDbCommand (that returns no resultset) using an existing OleDb database transcation 
        ///  using the provided parameters.
        /// </remarks>		
        /// <param name="OleDbConnection">an existing database transcation</param>		
        /// <param name="commandType">execute a SQL command or a stored procedure</param>
        /// <param name="commandText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of OleDbParamters used to execute the command</param>
        /// <returns>an int representing the number of rows affected by the command</returns>
        public static int ExecuteNonQuery(OleDbTransaction trans, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();

            // The command runs on the transaction's own connection and is enlisted in that
            // transaction. Committing or rolling back is left to the caller, and the connection is
            // not closed here.
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Execute a OleDbCommand that returns a resultset against the specified connection string 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>
        /// Execute a OleDbCommand that returns a resultset against the database specified in the connection string 
        /// using the provided parameters.
        /// </remarks>
        /// <param name="connectionString">A valid connection string for a OleDbConnection</param>
        /// <param name="commandType">execute a SQL command or a stored procedure</param>
        /// <param name="commandText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of OleDbParamters used to execute the command</param>
        /// <returns>A OleDbDataReader containing the results</returns>
        public static OleDbDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            // This connection is deliberately not in a using block, because it must outlive this
            // method and is closed later through the reader.
            OleDbConnection conn = new OleDbConnection(connectionString);

            // we use a try/catch here because if the method throws an exception we want to 
            // close the connection throw code, because no datareader will exist, hence the 
            // commandBehaviour.CloseConnection will not work
            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                // CloseConnection ties the connection to the reader, so closing the returned
                // reader also closes this connection. Until the caller closes the reader, the
                // connection stays open.
                OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                // The parameter values were already bound when ExecuteReader ran, so clearing here
                // only frees the parameter objects for reuse, as in ExecuteNonQuery.
                cmd.Parameters.Clear();
                return rdr;
            }
            catch
            {
                conn.Close();
                // A throw with no operand rethrows the original exception with its stack trace
                // intact.
                throw;
            }
        }

        /// <summary>
        /// Execute a OleDbCommand that returns the first column of the first record against the specified connection string 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>
        /// Execute a OleDbCommand that returns the first column of the first record against the database specified in the connection string 
        /// using the provided parameters.
        /// </remarks>
        /// <param name="connectionString">A valid connection string for a OleDbConnection</param>
        /// <param name="commandType">execute a SQL command or a stored procedure</param>
        /// <param name="commandText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of OleDbParamters used to execute the command</param>
        /// <returns>An object that should be converted to the expected type using Convert.To{Type}</returns>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();

            // The connection is scoped by using, so it is closed on return and on an exception
            // alike.
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);

                // ExecuteScalar yields the first column of the first row. It returns null when the
                // query returns no rows and DBNull.Value when that cell is null, and callers
                // converting the result must handle both.
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// Execute a OleDbCommand that returns the first column of the first record against an existing database connection 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>
        /// Execute a OleDbCommand that returns the first column of the first record against an existing database connection 
        /// using the provided parameters.
        /// </remarks>
        /// <param name="OleDbConnection">an existing database connection</param>
        /// <param name="commandType">execute a SQL command or a stored procedure</param>
        /// <param name="commandText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of OleDbParamters used to execute the command</param>
        /// <returns>An object that should be converted to the expected type using Convert.To{Type}</returns>
        public static object ExecuteScalar(OleDbConnection connection, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            // The connection rules match the connection overload of ExecuteNonQuery: it is opened
            // if needed and left open for the caller.
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// add parameter array to the cache
        /// </summary>
        /// <param name="cacheKey">Key to the parameter cache</param>
        /// <param name="cmdParms">an array of OleDbParamters to be cached</param>
        public static void CacheParameters(string cacheKey, params OleDbParameter[] commandParameters)
        {
            // The array reference itself is stored, and a second call with the same key replaces
            // the earlier entry. Later changes to these parameter objects therefore show up in
            // every copy that GetCachedParameters makes afterward.
            parmCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// Retrieve cached parameters
        /// </summary>
        /// <param name="cacheKey">key used to lookup parameters</param>
        /// <returns>Cached OleDbParamters array</returns>
        public static OleDbParameter[] GetCachedParameters(string cacheKey)
        {
            // The Hashtable indexer returns null for a missing key, so an unknown key reaches the
            // null return below instead of throwing.
            OleDbParameter[] cachedParms = (OleDbParameter[])parmCache[cacheKey];

            if (cachedParms == null)
                return null;

            // Each parameter is cloned so callers can set values and add the copies to a command
            // without touching the cached originals. Cloning also lets several commands use the
            // same cached set at once, since one parameter can sit in only one collection.
            OleDbParameter[] clonedParms = new OleDbParameter[cachedParms.Length];

            for (int i = 0, j = cachedParms.Length; i < j; i++)
                clonedParms[i] = (OleDbParameter)((ICloneable)cachedParms[i]).Clone();

            return clonedParms;
        }

        /// <summary>
        /// Prepare a command for execution
        /// </summary>
        /// <param name="cmd">OleDbCommand object</param>
        /// <param name="conn">OleDbConnection object</param>
        /// <param name="trans">OleDbTransaction object</param>
        /// <param name="cmdType">Cmd type e.g. stored procedure or text</param>
        /// <param name="cmdText">Command text, e.g. Select * from Products</param>
        /// <param name="cmdParms">OleDbParameters to use in the command</param>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            // Only a connection that is not Open gets opened, so callers can pass an already open
            // connection, or a transaction's connection, and keep using it afterward.
            if (conn.State != ConnectionState.Open)
                conn.Open();

            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // The transaction is set only when one is given. In the transaction overload it
            // belongs to conn, because that overload passes trans.Connection as conn.
            if (trans != null)
                cmd.Transaction = trans;

            // CommandType decides whether cmdText runs as SQL text or as a stored procedure name.
            cmd.CommandType = cmdType;

            // A null array adds no parameters. Otherwise parameters are added in array order, and
            // OleDb binds them to the placeholders in cmdText by that position rather than by
            // name.
            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }
    }
}
