using System;
using System.Data;
using System.Web;
using System.Data.OleDb;
using System.Text;

namespace DAL
{
    /// <summary>
    /// Holds one login record per administrator, with the previous and current login time and
    /// address.
    /// </summary>
    public class LogAdmins : DBHelper
    {
        #region 构造函数
        public LogAdmins()
        { }
        #endregion

        #region 基本应用方法

        #region 获取最大ID
        public int GetMaxID()
        {
            return GetMaxID("LogID", "LogAdmins");
        }
        #endregion

        #region 插入数据

        /// <summary>
        /// Returns the new LogID, or 0 when nothing was written. Unlike the other inserts, no
        /// string is defaulted here, so a null IP is passed through.
        /// </summary>
        public int Insert(Model.LogAdmins model)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("insert into LogAdmins(");
            SQLCommand.Append("LogID ,AdminID ,LastDate ,LastIP ,[NowDate] ,NowIP ,Created ");
            SQLCommand.Append(")values(");
            SQLCommand.Append("@LogID,@AdminID,@LastDate,@LastIP,@NowDate,@NowIP,@Created");
            SQLCommand.Append(")");

            model.LogID = GetMaxID();

            int iResult;

            iResult = ExecQuery(SQLCommand.ToString(), GetInsertParams(model));

            if (iResult > 0)
                iResult = model.LogID;

            return iResult;
        }
        public OleDbParameter[] GetInsertParams(Model.LogAdmins model)
        {
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_LogID,model.LogID),//记录ID
									new OleDbParameter(PRM_AdminID,model.AdminID),//管理员ID
									new OleDbParameter(PRM_LastDate,model.LastDate),//上次登陆时间
									new OleDbParameter(PRM_LastIP,model.LastIP),//上次登陆IP
									new OleDbParameter(PRM_NowDate,model.NowDate),//本次登陆时间
									new OleDbParameter(PRM_NowIP,model.NowIP),//本次登陆IP
									new OleDbParameter(PRM_Created,model.Created)//添加时间
								};


            return parms;
        }
        #endregion

        #region 删除数据

        public int Delete(int intLogID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("delete from LogAdmins where LogID=@LogID");
            return ExecQuery(SQLCommand.ToString(), GetIDParams(intLogID));
        }
        #endregion

        #region 返回单个实体
        /// <summary>
        /// IP columns may be null and are read as empty strings. The date columns must not be null.
        /// A missing row gives LogID 0.
        /// </summary>
        public Model.LogAdmins GetModel(int intLogID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append("select * from LogAdmins where LogID=@LogID");

            Model.LogAdmins model = new Model.LogAdmins();
            OleDbDataReader reader = ExecReader(SQLCommand.ToString(), GetIDParams(intLogID));
            if (reader.Read())
            {
                model.LogID = reader.GetInt32(0);
                model.AdminID = reader.GetInt32(1);
                model.LastDate = reader.GetDateTime(2);
                model.LastIP = reader.IsDBNull(3) ? String.Empty : reader.GetString(3);
                model.NowDate = reader.GetDateTime(4);
                model.NowIP = reader.IsDBNull(5) ? String.Empty : reader.GetString(5);
                model.Created = reader.GetDateTime(6);
            }
            reader.Close();

            return model;
        }
        #endregion

        #region 根据管理员ID，返回一个实体对象
        /// <summary>
        /// 根据管理员ID，返回一个实体对象
        /// </summary>
        /// <param name="intAdminID">管理员ID</param>
        public Model.LogAdmins GetModelToAdminID(int intAdminID)
        {
            StringBuilder SQLCommand = new StringBuilder();
            // "top 1" with no ORDER BY: if an administrator has more than one row, which one is
            // returned is not fixed.
            SQLCommand.Append("select top 1 * from LogAdmins where AdminID=@AdminID");

            Model.LogAdmins model = new Model.LogAdmins();
            OleDbDataReader reader = ExecReader(SQLCommand.ToString(), GetAdminIDParams(intAdminID));
            if (reader.Read())
            {
                model.LogID = reader.GetInt32(0);
                model.AdminID = reader.GetInt32(1);
                model.LastDate = reader.GetDateTime(2);
                model.LastIP = reader.IsDBNull(3) ? String.Empty : reader.GetString(3);
                model.NowDate = reader.GetDateTime(4);
                model.NowIP = reader.IsDBNull(5) ? String.Empty : reader.GetString(5);
                model.Created = reader.GetDateTime(6);
            }
            reader.Close();

            return model;
        }
        #endregion

        #region 更新数据

        public int Update(Model.LogAdmins model)
        {
            StringBuilder SQLCommand = new StringBuilder();
            SQLCommand.Append(" update LogAdmins set ");
            SQLCommand.Append(" AdminID=@AdminID ,LastDate=@LastDate ,LastIP=@LastIP ,[NowDate]=@NowDate ,NowIP=@NowIP ,Created=@Created ");
            SQLCommand.Append(" where LogID=@LogID ");

            return ExecQuery(SQLCommand.ToString(), GetUpdateParams(model));
        }
        public OleDbParameter[] GetUpdateParams(Model.LogAdmins model)
        {
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_AdminID,model.AdminID),//管理员ID
									new OleDbParameter(PRM_LastDate,model.LastDate),//上次登陆时间
									new OleDbParameter(PRM_LastIP,model.LastIP),//上次登陆IP
									new OleDbParameter(PRM_NowDate,model.NowDate),//本次登陆时间
									new OleDbParameter(PRM_NowIP,model.NowIP),//本次登陆IP
									new OleDbParameter(PRM_Created,model.Created),//添加时间
									new OleDbParameter(PRM_LogID,model.LogID)//记录ID
								};

            return parms;
        }
        #endregion

        #region 更新管理员信息
        /// <summary>
        /// 更新管理员信息
        /// </summary>
        /// <param name="intAdminID">管理员ID</param>
        /// <returns>影响的行数</returns>
        public int UpdateLogs(int intAdminID)
        {
            Model.LogAdmins model = GetModelToAdminID(intAdminID);
            string StrHTTPX = "";
            // When HTTP_VIA is present, the forwarded-for header is used. If that header is
            // missing, the ToString call throws. This needs a live HttpContext.
            if (HttpContext.Current.Request.ServerVariables["HTTP_VIA"] != null)
                StrHTTPX = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            else
                StrHTTPX = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"].ToString();

            // Round-trips through a string, which drops the sub-second part of the time.
            DateTime DTValue = DateTime.Parse(DateTime.Now.ToString());

            // LogID is 0 only when GetModelToAdminID found no row, and in that case a new record
            // is inserted.
            if (model.LogID > 0)
            {
                string StrSQLCommand = "update LogAdmins set LastDate=@LastDate,LastIP=@LastIP,[NowDate]=@NowDate,NowIP=@NowIP where LogID=@LogID";
                // The order matters here: the old Now values must be copied into Last before they
                // are overwritten.
                model.LastDate = model.NowDate;
                model.LastIP = model.NowIP;
                model.NowDate = DTValue;
                model.NowIP = StrHTTPX;
                return ExecQuery(StrSQLCommand, GetUpdateLogsParams(model));
            }
            else
            {
                model.AdminID = intAdminID;
                model.LastDate = DTValue;
                model.LastIP = StrHTTPX;
                model.NowDate = DTValue;
                model.NowIP = StrHTTPX;
                model.Created = DTValue;
                return Insert(model);
            }
        }
        #endregion

        #region 生成查询参数OleDbParameter[] GetAdminIDParams(int intAdminID)
        public OleDbParameter[] GetAdminIDParams(int intAdminID)
        {
            Int32 val = intAdminID;
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_AdminID,val)
								};

            return parms;
        }
        #endregion

        #region 生成参数数组OleDbParameter[] GetUpdateLogsParams(Model.LogAdmins model)
        /// <summary>
        /// Order must match the update in UpdateLogs, with LogID last.
        /// </summary>
        public OleDbParameter[] GetUpdateLogsParams(Model.LogAdmins model)
        {

            OleDbParameter[] parms ={
									new OleDbParameter(PRM_LastDate,model.LastDate),//上次登陆时间
									new OleDbParameter(PRM_LastIP,model.LastIP),//上次登陆IP
									new OleDbParameter(PRM_NowDate,model.NowDate),//本次登陆时间
									new OleDbParameter(PRM_NowIP,model.NowIP),//本次登陆IP
									new OleDbParameter(PRM_LogID,model.LogID)//记录ID
								};

            return parms;
        }
        #endregion

        #region GetDataReader 获取记录集,并调用 GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)方法返回一个记录集
        /// <summary>
        /// 获取记录集
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Only null triggers the default order of latest login first.
            if (StrOrder == null)
                StrOrder = " NowDate desc,LogID desc ";
            return GetDataReader(intCount, StrFieldName, " LogAdmins_V ", StrWhere, StrOrder);
        }
        #endregion

        #region GetDataTable 获取记录集,并调用 DBHelper.GetDataSet自定义方法返回DataSet里的Tables[0]
        /// <summary>
        /// 获取记录集
        /// </summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            if (StrOrder == null)
                StrOrder = " NowDate desc,LogID desc ";
            return GetDataSet(intCount, StrFieldName, " LogAdmins_V ", StrWhere, StrOrder).Tables[0];
        }
        #endregion

        #region OleDbParameter[] GetIDParams(int intTypeID)
        public OleDbParameter[] GetIDParams(int intTypeID)
        {
            Int32 val = intTypeID;
            OleDbParameter[] parms ={
									new OleDbParameter(PRM_LogID,val)
								};

            return parms;
        }
        #endregion

        #region 变量定义

        private const string PRM_LogID = "@LogID";
        private const string PRM_AdminID = "@AdminID";
        private const string PRM_LastDate = "@LastDate";
        private const string PRM_LastIP = "@LastIP";
        private const string PRM_NowDate = "@NowDate";
        private const string PRM_NowIP = "@NowIP";
        private const string PRM_Created = "@Created";
        #endregion

        #endregion
    }
}
