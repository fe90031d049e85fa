/*
 * Maps rows of the Admins table to Model.Admins objects over OleDb, using the command, reader,
 * dataset and maximum-ID helpers inherited from DBHelper. Insert asks GetMaxID for the key, fills
 * null optional text fields with empty strings, and runs its SQL with the array built by
 * GetInsertParams. Update, Delete and the two lookups likewise pair a SQL string with a parameter
 * builder. Each array lists its parameters in the order the placeholders appear in the SQL text,
 * because OleDb binds parameters by position. Both lookups copy one row into a fresh model and
 * close the reader in a finally block.
 */
using System;
using System.Text;
using System.Data.OleDb;


namespace DAL
{
	/// <summary>
	/// 数据访问类：Admins。
	/// </summary>
    public class Admins : DBHelper
    {
        /// <summary>
        /// Placeholder names shared by the SQL texts and the parameter builders. They label the
        /// parameters, but the order of each array decides which value fills which placeholder.
        /// </summary>
        private const string PRM_AdminID="@AdminID";
        private const string PRM_Account = "@Account";
        private const string PRM_PWD = "@PWD";
        private const string PRM_Name = "@Name";
        private const string PRM_Tel = "@Tel";
        private const string PRM_Email = "@Email";
        private const string PRM_Introduce = "@Introduce";
        private const string PRM_Rank = "@Rank";
        private const string PRM_Rights = "@Rights";
        private const string PRM_Created = "@Created";
        private const string PRM_Enabled = "@Enabled";
        #region 构造函数
		public Admins()
		{
		}

        #endregion
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Passes the key column and the table to the base helper. Insert uses the result
            // directly as the new AdminID.
            return base.GetMaxID("AdminID", "Admins");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.Admins model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Admins(");
            strSql.Append("AdminID, Account, PWD, Name, Tel, Email, Introduce, Rank, Rights, Created, Enabled");
            strSql.Append(") values (");
            strSql.Append("@AdminID, @Account, @PWD, @Name, @Tel, @Email, @Introduce, @Rank, @Rights, @Created, @Enabled");
            strSql.Append(")");

            // The key is assigned before the parameters are built, so GetInsertParams sends it and
            // the caller's model keeps it afterwards.
            model.AdminID = GetMaxID();
            // Name, Tel, Email and Introduce are changed from null to empty strings so each of
            // these parameters carries a value. Account, PWD and Rights are passed as given.
            if (model.Email == null)
                model.Email = "";

            if (model.Introduce == null)
                model.Introduce = "";

            if (model.Name == null)
                model.Name = "";

            if (model.Tel == null)
                model.Tel = "";

            // A positive base result is replaced by the new key. For example, if GetMaxID returned
            // 12 and the insert succeeded, the method returns 12; otherwise it returns the base
            // value itself.
            int flag = base.ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (flag > 0)
                flag = model.AdminID;

            return flag;
        }

        public OleDbParameter[] GetInsertParams(Model.Admins model)
        {
            // Eleven entries in the exact order of the insert's placeholder list, with AdminID
            // first. Created is turned into text and parsed back by Convert.ToDateTime using the
            // current culture.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_AdminID,model.AdminID),
					new OleDbParameter(PRM_Account,model.Account),
					new OleDbParameter(PRM_PWD,model.PWD),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Introduce,model.Introduce),
					new OleDbParameter(PRM_Rank,model.Rank),
					new OleDbParameter(PRM_Rights,model.Rights),                               
					new OleDbParameter(PRM_Created,Convert.ToDateTime(model.Created.ToString())),
					new OleDbParameter(PRM_Enabled,model.Enabled)};
            return parameters;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int intAdminID)
        {
            StringBuilder strSql = new StringBuilder();
            // Returns the base result for deleting the row with that key; a key that matches no
            // row deletes nothing.
            strSql.Append("delete from Admins where AdminID=@AdminID");
            return base.ExecQuery(strSql.ToString(), GetIDParams(intAdminID));
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Admins GetModel(int intAdminID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Admins where AdminID=@AdminID");
            Model.Admins model = new Model.Admins();
            // GetIDParams supplies the single @AdminID parameter.
            OleDbDataReader odr = base.ExecReader(strSql.ToString(), GetIDParams(intAdminID));
            try
            {
                // Only the first row is read. If none matches, the method returns a model holding
                // only its default values rather than null.
                if (odr.Read())
                {
                    // Text columns go through ToString and Trim, so a DBNull becomes an empty
                    // string. The int, DateTime, bool and byte casts throw InvalidCastException on
                    // DBNull or on a column of another type.
                    model.Account = odr["Account"].ToString().Trim();
                    model.AdminID = (int)odr["AdminID"];
                    model.Created = (DateTime)odr["Created"];
                    model.Email = odr["Email"].ToString().Trim();
                    model.Enabled = (bool)odr["Enabled"];
                    model.Introduce = odr["Introduce"].ToString().Trim();
                    model.Name = odr["Name"].ToString().Trim();
                    model.PWD = odr["PWD"].ToString().Trim();
                    model.Rank = (byte)odr["Rank"];
                    model.Rights = odr["Rights"].ToString().Trim();
                    model.Tel = odr["Tel"].ToString().Trim();
                }
            }
            finally
            {
                // The reader is closed even when one of the casts throws.
                odr.Close();
            }
            return model;
        }
        /// <summary>
        /// 根据用户名及密码查询Admins数据表
        /// </summary>
        public Model.Admins GetModelByAccount(string Account, string PWD)
        {
            StringBuilder strSql = new StringBuilder();
            // Matches the account and the stored password together, and only rows whose Enabled is
            // true. A disabled admin therefore yields the same default model as a wrong password.
            strSql.Append("select * from Admins where Account=@Account and PWD=@PWD and Enabled=true ");
            Model.Admins model = new Model.Admins();
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_Account,Account),
					new OleDbParameter(PRM_PWD,PWD)
			};
            OleDbDataReader odr = base.ExecReader(strSql.ToString(), parameters);
            try
            {
                // The row is copied field by field exactly as in GetModel, so a change to one
                // mapping has to be made in both.
                if (odr.Read())
                {
                    model.Account = odr["Account"].ToString().Trim();
                    model.AdminID = (int)odr["AdminID"];
                    model.Created = (DateTime)odr["Created"];
                    model.Email = odr["Email"].ToString().Trim();
                    model.Enabled = (bool)odr["Enabled"];
                    model.Introduce = odr["Introduce"].ToString().Trim();
                    model.Name = odr["Name"].ToString().Trim();
                    model.PWD = odr["PWD"].ToString().Trim();
                    model.Rank = (byte)odr["Rank"];
                    model.Rights = odr["Rights"].ToString().Trim();
                    model.Tel = odr["Tel"].ToString().Trim();
                }
            }
            finally
            {
                odr.Close();
            }
            return model;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Model.Admins model) 
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Admins set ");
            // Every column except AdminID is overwritten, so the model should be fully loaded, for
            // example through GetModel, or its unset fields replace the stored values.
            strSql.Append("Account=@Account, PWD=@PWD, Name=@Name, Tel=@Tel, Email=@Email, Introduce=@Introduce, Rank=@Rank, Rights=@Rights, Created=@Created, Enabled=@Enabled ");
            strSql.Append(" where AdminID=@AdminID ");

            return base.ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        public OleDbParameter[] GetUpdateParams(Model.Admins model)
        {
            // AdminID comes last because its placeholder sits in the WHERE clause, after the ten
            // SET placeholders.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_Account,model.Account),
					new OleDbParameter(PRM_PWD,model.PWD),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Introduce,model.Introduce),
					new OleDbParameter(PRM_Rank,model.Rank),
					new OleDbParameter(PRM_Rights,model.Rights),                               
					new OleDbParameter(PRM_Created,Convert.ToDateTime(model.Created.ToString())),
					new OleDbParameter(PRM_Enabled,model.Enabled),
					new OleDbParameter(PRM_AdminID,model.AdminID)};

            return parameters;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Passes the table name, padded with spaces, to the base overload; the returned reader
            // is handed to the caller to close.
            return GetDataReader(intCount, StrFieldName, " Admins ", StrWhere, StrOrder);
        }
        public System.Data.DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Only the first table of the DataSet from the base call is returned.
            return GetDataSet(intCount, StrFieldName, " Admins ", StrWhere, StrOrder).Tables[0];
        }
        public OleDbParameter[] GetIDParams(int intAdminID)
        {
            // Shared by Delete and GetModel as their one-parameter key filter.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_AdminID,intAdminID )
                                       };
            return parameters;
        }

	}
}
