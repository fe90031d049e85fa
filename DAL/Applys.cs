/*
 * Stores and reads job applications in the Applys table through the OleDb helpers inherited from
 * DBHelper. Insert takes a key from GetMaxID, replaces null strings and binds GetInsertParams.
 * Update and UpdateView change existing rows, and Delete removes one. GetModel, GetDataReader and
 * GetDataTable read the Applys_V view instead of the table. OleDb binds the @ placeholders by
 * position rather than by name, so each parameter array is built in the same order as the
 * placeholders of the SQL it is sent with.
 */
using System.Text;
using System.Data;
using System.Data.OleDb;

namespace DAL
{
    /// <summary>
    /// Inherits GetMaxID, ExecQuery, ExecReader and the GetDataReader and GetDataSet overloads from
    /// DBHelper, and adds only the SQL and parameters for this table.
    /// </summary>
    public class Applys : DBHelper
    {
        /// <summary>
        /// Placeholder names shared by the parameter arrays. Because OleDb matches parameters by
        /// position, these names label the parameters but do not decide which value fills which
        /// placeholder.
        /// </summary>
        private const string PRM_ApplyID = "@ApplyID";
        private const string PRM_JobID = "@JobID";
        private const string PRM_Name = "@Name";
        private const string PRM_Sex = "@Sex";
        private const string PRM_Height = "@Height";
        private const string PRM_Birth = "@Birth";
        private const string PRM_Tel = "@Tel";
        private const string PRM_Adress = "@Adress";
        private const string PRM_Email = "@Email";
        private const string PRM_Marriage = "@Marriage";
        private const string PRM_Professional = "@Professional";
        private const string PRM_Graduate = "@Graduate";
        private const string PRM_GraduateDate = "@GraduateDate";
        private const string PRM_Employment = "@Employment";
        private const string PRM_OfficeDate = "@OfficeDate";
        private const string PRM_EduExperience = "@EduExperience";
        private const string PRM_Skills = "@Skills";
        private const string PRM_WorkExperience = "@WorkExperience";
        private const string PRM_PayRequest = "@PayRequest";
        private const string PRM_Profile = "@Profile";
        private const string PRM_View = "@View";
        private const string PRM_ApplyTime = "@ApplyTime";
        private const string PRM_ChannelID = "@ChannelID";


        #region 构造函数
        public Applys()
        {
        }
        #endregion

        #region 基本方法

        /// <summary>
        /// 获取最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Passes the key column and table name to the inherited overload. Insert writes the
            // result into the model as the new row's ApplyID.
            return GetMaxID("ApplyID", "Applys");
        }

        /// <summary>
        /// 增加
        /// </summary>
        public int Insert(Model.Applys model)
        {
        	StringBuilder StrSql=new StringBuilder();
        	// The column list and the placeholder list both hold 23 entries in the same order as
        	// GetInsertParams. Adding or moving a column means changing all three together.
        	// Brackets let View be used as a column name.
        	StrSql.Append("insert into Applys(");			
			StrSql.Append("[ApplyID],[JobID],[Name],[Sex],[Height],[Birth],[Tel],[Adress],[Email],[Marriage],[Professional],[Graduate],[GraduateDate],");
			StrSql.Append("[Employment],[OfficeDate],[EduExperience],[Skills],[WorkExperience],[PayRequest],[Profile],[View],[ApplyTime],[ChannelID]");
			StrSql.Append(") values(");			
            StrSql.Append("@ApplyID ,@JobID ,@Name ,@Sex ,@Height ,@Birth ,@Tel ,@Adress ,@Email ,@Marriage ,@Professional ,@Graduate ,@GraduateDate ,");
            StrSql.Append("@Employment ,@OfficeDate ,@EduExperience ,@Skills ,@WorkExperience ,@PayRequest ,@Profile ,@View ,@ApplyTime ,@ChannelID ");
			StrSql.Append(")");

            // The key is computed here and stored in the caller's model, so after the call the
            // object passed in carries the ApplyID that was sent to the database.
            model.ApplyID = GetMaxID();
            // Null strings become empty strings so that every text parameter carries a value.
            // Non-string fields are sent as they are.
            model.Name = model.Name ?? string.Empty;
            model.Tel = model.Tel ?? string.Empty;
            model.Adress = model.Adress ?? string.Empty;
            model.Email = model.Email ?? string.Empty;
            model.Professional = model.Professional ?? string.Empty;
            model.Graduate = model.Graduate ?? string.Empty;
            model.EduExperience = model.EduExperience ?? string.Empty;
            model.Skills = model.Skills ?? string.Empty;
            model.WorkExperience = model.WorkExperience ?? string.Empty;
            model.PayRequest = model.PayRequest ?? string.Empty;
            model.Profile = model.Profile ?? string.Empty;

            // On success the affected-row count is replaced by the new key. For example, one row
            // inserted with ApplyID 57 returns 57, while a count of 0 is returned unchanged, so a
            // positive result is the new ID.
            int rows = ExecQuery(StrSql.ToString(), GetInsertParams(model));
            if (rows > 0) rows = model.ApplyID;
            return rows;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Applys model)
        {
            // Order follows the insert's column list exactly, with ApplyID first. Its values come
            // from the model as Insert has prepared it.
            OleDbParameter[] parameters = {		
					new OleDbParameter(PRM_ApplyID,model.ApplyID),
					new OleDbParameter(PRM_JobID,model.JobID),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Sex,model.Sex),
					new OleDbParameter(PRM_Height,model.Height),
					new OleDbParameter(PRM_Birth,model.Birth),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Adress,model.Adress),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Marriage,model.Marriage),
					new OleDbParameter(PRM_Professional,model.Professional),
					new OleDbParameter(PRM_Graduate,model.Graduate),
					new OleDbParameter(PRM_GraduateDate,model.GraduateDate),
					new OleDbParameter(PRM_Employment,model.Employment),
					new OleDbParameter(PRM_OfficeDate,model.OfficeDate),
					new OleDbParameter(PRM_EduExperience,model.EduExperience),
					new OleDbParameter(PRM_Skills,model.Skills),
					new OleDbParameter(PRM_WorkExperience,model.WorkExperience),
					new OleDbParameter(PRM_PayRequest,model.PayRequest),
					new OleDbParameter(PRM_Profile,model.Profile),
					new OleDbParameter(PRM_View,model.View),
					new OleDbParameter(PRM_ApplyTime,model.ApplyTime),
					new OleDbParameter(PRM_ChannelID,model.ChannelID) };
            return parameters;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int intApplyID)
        {
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append("delete from Applys where ApplyID=@ApplyID");
            // Binds the one ApplyID placeholder through GetIDParams and returns ExecQuery's
            // result. An ID with no matching row deletes nothing.
            return ExecQuery(StrSql.ToString(), GetIDParams(intApplyID));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Applys GetModel(int intApplyID)
        {
            StringBuilder StrSql = new StringBuilder();
            // Reads the Applys_V view rather than the table, because the view supplies the JobName
            // column at ordinal 23.
            StrSql.Append("select * from Applys_V where ApplyID=@ApplyID");
            Model.Applys model = new Model.Applys();
            // The reader is closed in the finally block, even when one of the typed getters
            // throws.
            OleDbDataReader dr = ExecReader(StrSql.ToString(), GetIDParams(intApplyID));
            try
            {
                // If no row matches, the model is returned as it was constructed, with none of its
                // fields read from the database.
                if (dr.Read())
                {
                    // Columns are read by ordinal, so the view's column order must match these
                    // indexes. Only ordinal 23 is checked for DBNull; a null in any other column
                    // makes its typed getter throw.
                    model.ApplyID               = dr.GetInt32(0);
                    model.JobID                 = dr.GetInt32(1);
                    model.Name                  = dr.GetString(2);
                    model.Sex                   = dr.GetBoolean(3);
                    model.Height                = dr.GetByte(4);
                    model.Birth                 = dr.GetDateTime(5);
                    model.Tel                   = dr.GetString(6);
                    model.Adress                = dr.GetString(7);
                    model.Email                 = dr.GetString(8);
                    model.Marriage              = dr.GetByte(9);
                    model.Professional          = dr.GetString(10);
                    model.Graduate              = dr.GetString(11);
                    model.GraduateDate          = dr.GetDateTime(12);
                    model.Employment            = dr.GetByte(13);
                    model.OfficeDate            = dr.GetDateTime(14);
                    model.EduExperience         = dr.GetString(15);
                    model.Skills                = dr.GetString(16);
                    model.WorkExperience        = dr.GetString(17);
                    model.PayRequest            = dr.GetString(18);
                    model.Profile               = dr.GetString(19);
                    model.View                  = dr.GetBoolean(20);
                    model.ApplyTime             = dr.GetDateTime(21);
                    model.ChannelID             = dr.GetInt32(22);
                    // A null JobName becomes an empty string instead of throwing.
                    model.JobName               = dr.IsDBNull(23) ? "" : dr.GetString(23);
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
        public int Update(Model.Applys model)
        {
            StringBuilder StrSql=new StringBuilder();
            StrSql.Append(" update Applys set ");			
            // ApplyID is left out of the SET list and used only in the WHERE clause, so this
            // statement never changes a row's key. View is bracketed as it is in Insert.
            StrSql.Append(" JobID=@JobID, Name=@Name, Sex=@Sex, Height=@Height, Birth=@Birth, Tel=@Tel, Adress=@Adress, Email=@Email, Marriage=@Marriage, Professional=@Professional, Graduate=@Graduate, GraduateDate=@GraduateDate, Employment=@Employment, OfficeDate=@OfficeDate, EduExperience=@EduExperience, Skills=@Skills, WorkExperience=@WorkExperience, PayRequest=@PayRequest, Profile=@Profile, [View]=@View, ApplyTime=@ApplyTime, ChannelID=@ChannelID");				
            StrSql.Append(" where ApplyID=@ApplyID ");
            // GetUpdateParams puts ApplyID last so that it lines up with the WHERE placeholder at
            // the end of this SQL.
            return ExecQuery(StrSql.ToString(),GetUpdateParams(model));
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public int UpdateView(int intApplyID)
        {
            StringBuilder StrSql = new StringBuilder();
            // Sets only the View flag, to the literal True, for one row. No other column is
            // touched.
            StrSql.Append(" update Applys set [View]=True where ApplyID=@ApplyID ");
            return ExecQuery(StrSql.ToString(), GetIDParams(intApplyID));
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Applys model)
        {
            // Holds the same values as GetInsertParams, except that ApplyID moves from first to
            // last to match the WHERE clause. There are 23 entries for 23 placeholders.
            OleDbParameter[] parameters = {		
					new OleDbParameter(PRM_JobID,model.JobID),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Sex,model.Sex),
					new OleDbParameter(PRM_Height,model.Height),
					new OleDbParameter(PRM_Birth,model.Birth),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Adress,model.Adress),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Marriage,model.Marriage),
					new OleDbParameter(PRM_Professional,model.Professional),
					new OleDbParameter(PRM_Graduate,model.Graduate),
					new OleDbParameter(PRM_GraduateDate,model.GraduateDate),
					new OleDbParameter(PRM_Employment,model.Employment),
					new OleDbParameter(PRM_OfficeDate,model.OfficeDate),
					new OleDbParameter(PRM_EduExperience,model.EduExperience),
					new OleDbParameter(PRM_Skills,model.Skills),
					new OleDbParameter(PRM_WorkExperience,model.WorkExperience),
					new OleDbParameter(PRM_PayRequest,model.PayRequest),
					new OleDbParameter(PRM_Profile,model.Profile),
					new OleDbParameter(PRM_View,model.View),
					new OleDbParameter(PRM_ApplyTime,model.ApplyTime),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_ApplyID,model.ApplyID)};
			return parameters;
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder)
        {
            // Only null selects the default order, newest ApplyTime first with ApplyID breaking
            // ties. An empty or blank string is passed on unchanged.
            StrOrder = StrOrder ?? " ApplyTime desc,ApplyID desc ";
            // Passes the view name to the inherited helper, so list results include JobName as
            // well. The field, filter and order strings go to the helper as given.
            return GetDataReader(intCount,StrFieldName," Applys_V ",StrWhere,StrOrder);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            StrOrder = StrOrder ?? " ApplyTime desc, ApplyID desc ";
            // Uses the same default order as GetDataReader and returns the first table of the
            // DataSet that the helper builds.
            return GetDataSet(intCount,StrFieldName," Applys_V ",StrWhere,StrOrder).Tables[0];
        }

        /// <summary>
        /// 根据ID获取参数数组
        /// </summary>
        public OleDbParameter[] GetIDParams(int intApplyID)
        {
            // Serves Delete, GetModel and UpdateView, whose SQL has ApplyID as its only
            // placeholder.
            OleDbParameter[] parameters = {			
			        new OleDbParameter(PRM_ApplyID,intApplyID)};
			return parameters;
        }
        #endregion
    }
}
