/*
 * Records administrator logins in LogAdmins as a pair of previous and current times and IPs.
 * UpdateLogs is the entry point: it looks up an admin's row with GetModelToAdminID and takes the
 * client IP from the current HTTP request. It then either shifts the current values into the Last
 * fields and updates that row, or inserts a first row through Insert. The other methods give plain
 * access by LogID, with lists read from the LogAdmins_V view. OleDb binds parameters by position,
 * so each array follows its SQL's placeholder order.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Web;

namespace DAL
{
    /// <summary>
    /// Builds this table's SQL and parameters on top of the execution and key helpers inherited
    /// from DBHelper.
    /// </summary>
    public class LogAdmins : DBHelper
    {
        /// <summary>
        /// 参数变量
        /// </summary>
        private const string PRM_LogID = "@LogID";
        private const string PRM_AdminID = "@AdminID";
        private const string PRM_LastDate = "@LastDate";
        private const string PRM_LastIP = "@LastIP";
        private const string PRM_NowDate = "@NowDate";
        private const string PRM_NowIP = "@NowIP";
        /// <summary>
        /// Placeholder names. Which value fills which placeholder is decided by each array's order,
        /// because OleDb binding is positional.
        /// </summary>
        private const string PRM_Created = "@Created";
        #region 构造函数
        public LogAdmins()
        {
        }
        #endregion
        #region 基本方法

        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Insert stores the result of this call as the new row's LogID.
            return GetMaxID("LogID","LogAdmins");
        }


        /// <summary>
        /// 增加
        /// </summary>
        public int Insert(Model.LogAdmins model)
        {
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("insert into LogAdmins(");
            // The seven columns are listed in the same order as GetInsertParams.
            StrSql.Append("LogID ,AdminID ,LastDate ,LastIP ,[NowDate] ,NowIP ,Created ");
            StrSql.Append(")values(");
            StrSql.Append("@LogID,@AdminID,@LastDate,@LastIP,@NowDate,@NowIP,@Created");
            StrSql.Append(")");
            // The key goes into the caller's model, which UpdateLogs relies on when it returns the
            // result of Insert.
            model.LogID = GetMaxID();
            int rows = ExecQuery(StrSql.ToString(), GetInsertParams(model));
            // One row inserted as LogID 8 returns 8, while a count of 0 is returned unchanged.
            if (rows > 0) rows = model.LogID;
            return rows;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.LogAdmins model)
        {
            // Binds in the insert's column order. The IP strings are not replaced when null,
            // unlike the text fields in the other Insert methods.
            OleDbParameter[] parameters = {		
					new OleDbParameter(PRM_LogID,model.LogID),
					new OleDbParameter(PRM_AdminID,model.AdminID),
					new OleDbParameter(PRM_LastDate,model.LastDate),
					new OleDbParameter(PRM_LastIP,model.LastIP),
					new OleDbParameter(PRM_NowDate,model.NowDate),
					new OleDbParameter(PRM_NowIP,model.NowIP),
					new OleDbParameter(PRM_Created,model.Created)};
            return parameters;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int intLogID)
        {
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("delete from LogAdmins where LogID=@LogID");
            // Deletes by LogID alone, through GetIDParams.
            return ExecQuery(StrSql.ToString(), GetIDParams(intLogID));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.LogAdmins GetModel(int intLogID)
        {
            StringBuilder StrSql = new StringBuilder();
            // Reads the table itself, not the view, so ordinals 0 to 6 follow the table's column
            // order.
            StrSql.Append("select * from LogAdmins where LogID=@LogID");
            Model.LogAdmins model = new Model.LogAdmins();
            OleDbDataReader dr = ExecReader(StrSql.ToString(), GetIDParams(intLogID));
            try
            {
                // If no row matches, the model returned is the one freshly constructed.
                if (dr.Read())
                {
                    model.LogID = dr.GetInt32(0);
                    model.AdminID = dr.GetInt32(1);
                    model.LastDate = dr.GetDateTime(2);
                    // Only the two IP columns may be null, and each becomes an empty string. A
                    // null date column makes GetDateTime throw.
                    model.LastIP = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                    model.NowDate = dr.GetDateTime(4);
                    model.NowIP = dr.IsDBNull(5) ? string.Empty : dr.GetString(5);
                    model.Created = dr.GetDateTime(6);
                }
            }
            finally
            {
                dr.Close();
            }
            return model;
        }

        /// <summary>
        /// 根据管理员ID，获取登录日志记录
        /// </summary>
        public Model.LogAdmins GetModelToAdminID(int intAdminID)
        {
            StringBuilder StrSql = new StringBuilder();
            // Takes one row for the admin. With no ORDER BY, the database decides which row is
            // returned when several match.
            StrSql.Append("select top 1 * from LogAdmins where AdminID=@AdminID");
            Model.LogAdmins model = new Model.LogAdmins();
            OleDbDataReader dr = ExecReader(StrSql.ToString(), GetAdminIDParams(intAdminID));
            try
            {
                // Reads the same ordinals as GetModel. An admin with no row yields the freshly
                // constructed model, which UpdateLogs detects through LogID.
                if (dr.Read())
                {
                    model.LogID = dr.GetInt32(0);
                    model.AdminID = dr.GetInt32(1);
                    model.LastDate = dr.GetDateTime(2);
                    model.LastIP = dr.IsDBNull(3) ? string.Empty : dr.GetString(3);
                    model.NowDate = dr.GetDateTime(4);
                    model.NowIP = dr.IsDBNull(5) ? string.Empty : dr.GetString(5);
                    model.Created = dr.GetDateTime(6);
                }
            }
            finally
            {
                dr.Close();
            }
            return model;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public int Update(Model.LogAdmins model)
        {
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append(" update LogAdmins set ");
            // LogID is set only in the WHERE clause, so the key cannot change here.
            StrSql.Append(" AdminID=@AdminID ,LastDate=@LastDate ,LastIP=@LastIP ,[NowDate]=@NowDate ,NowIP=@NowIP ,Created=@Created ");
            StrSql.Append(" where LogID=@LogID ");
            // GetUpdateParams ends with LogID so that it matches the WHERE placeholder.
            return ExecQuery(StrSql.ToString(), GetUpdateParams(model));
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.LogAdmins model)
        {
            // Holds the insert values without the leading LogID, which is moved last for the WHERE
            // clause.
            OleDbParameter[] parameters = {			
					new OleDbParameter(PRM_AdminID,model.AdminID),
					new OleDbParameter(PRM_LastDate,model.LastDate),
					new OleDbParameter(PRM_LastIP,model.LastIP),
					new OleDbParameter(PRM_NowDate,model.NowDate),
					new OleDbParameter(PRM_NowIP,model.NowIP),
					new OleDbParameter(PRM_Created,model.Created),
                    new OleDbParameter(PRM_LogID,model.LogID)};
            return parameters;
        }

        /// <summary>
        /// 更新登录日志
        /// </summary>
        public int UpdateLogs(int intAdminID)
        {
            // HttpContext.Current is read below, so this method only works while an HTTP request
            // is being served.
            Model.LogAdmins mod = GetModelToAdminID(intAdminID);
            string ipAddress = "";
            // The forwarded-for header is used only when both it and HTTP_VIA are present. It is
            // stored as sent, even if it lists several addresses; otherwise REMOTE_ADDR is used.
            if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null && HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                ipAddress = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            else
            {
                ipAddress = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }

            // Round-tripping through the default string format keeps only what that format shows,
            // usually whole seconds.
            DateTime dtNow = DateTime.Parse(DateTime.Now.ToString());
            // A positive LogID means GetModelToAdminID found a row. Otherwise a first record is
            // created below.
            if (mod.LogID > 0)
            {
                string strSql = "update LogAdmins set LastDate=@LastDate,LastIP=@LastIP,[NowDate]=@NowDate,NowIP=@NowIP where LogID=@LogID";
                mod.LastDate = mod.NowDate;
                mod.LastIP = mod.NowIP;
                mod.NowDate = dtNow;
                mod.NowIP = ipAddress;
                // Returns the affected-row count of the update, not a LogID.
                return ExecQuery(strSql, GetUpdateLogsParams(mod));
            }
            // On a first login, both pairs are set to this request and Created records it too. The
            // result of Insert is the new LogID.
            mod.AdminID = intAdminID;
            mod.LastDate = dtNow;
            mod.LastIP = ipAddress;
            mod.NowDate = dtNow;
            mod.NowIP = ipAddress;
            mod.Created = dtNow;
            return Insert(mod);
        }

        /// <summary>
        /// 根据管理员ID确定管理员登录日志
        /// </summary>
        public OleDbParameter[] GetAdminIDParams(int intAdminID)
        {
            // Serves GetModelToAdminID, whose only placeholder is AdminID.
            OleDbParameter[] parameters = {		
					new OleDbParameter(PRM_AdminID,intAdminID)};
            return parameters;
        }

        public OleDbParameter[] GetUpdateLogsParams(Model.LogAdmins model)
        {
            // The order LastDate, LastIP, NowDate, NowIP, LogID mirrors the SQL built in
            // UpdateLogs.
            OleDbParameter[] parameters = {			
					new OleDbParameter(PRM_LastDate,model.LastDate),
					new OleDbParameter(PRM_LastIP,model.LastIP),
					new OleDbParameter(PRM_NowDate,model.NowDate),
					new OleDbParameter(PRM_NowIP,model.NowIP),
					new OleDbParameter(PRM_LogID,model.LogID)};
            return parameters;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder)
        {
            // Only null selects the default of newest NowDate first, with LogID breaking ties.
            // Empty strings pass through unchanged.
            if (StrOrder == null) StrOrder = " NowDate desc,LogID desc ";
            return GetDataReader(intCount,StrFieldName," LogAdmins_V ",StrWhere,StrOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            if (StrOrder == null) StrOrder = " NowDate desc,LogID desc ";
            // Returns the first table of the DataSet read from the LogAdmins_V view.
            return GetDataSet(intCount,StrFieldName," LogAdmins_V ",StrWhere,StrOrder).Tables[0];
        }

        /// <summary>
        /// 根据ID获取参数数组
        /// </summary>
        public OleDbParameter[] GetIDParams(int intLogID)
        {
            // Serves Delete and GetModel, which each bind LogID as their only placeholder.
            OleDbParameter[] parameters = {			
					new OleDbParameter(PRM_LogID,intLogID)};
			return parameters;
        }
        #endregion
    }
}
