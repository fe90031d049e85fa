/*
 * Reads and writes the Members table as Model.Members objects through the OleDb helpers inherited
 * from DBHelper. Insert takes its key from GetMaxID and blanks null optional text fields before
 * GetInsertParams builds nineteen parameters. Update uses GetUpdateParams, while Audit changes
 * only the Audited flag. The model's Address property is stored in a column spelled Adress in
 * every SQL text and in GetModel, although the parameter is named @Address. Each parameter array
 * follows its placeholder order because OleDb binds parameters by position.
 */
using System;
using System.Data.OleDb; 

namespace DAL
{
	/// <summary>
	/// 数据访问类：Members。
	/// </summary>
    public class Members : DBHelper
    {
        /// <summary>
        /// Placeholder names used both in the SQL texts and in the builders; the order of each
        /// array, not these names, decides the binding.
        /// </summary>
        private const string PRM_MemberID = "@MemberID";
        private const string PRM_Account = "@Account";
        private const string PRM_PWD = "@PWD";
        private const string PRM_Name = "@Name";
        private const string PRM_Sex = "@Sex";
        private const string PRM_NickName = "@NickName";
        private const string PRM_HeadPic = "@HeadPic";
        private const string PRM_Birth = "@Birth";
        private const string PRM_Tel = "@Tel";
        private const string PRM_Mobile = "@Mobile";
        private const string PRM_Address = "@Address";
        private const string PRM_Question = "@Question";
        private const string PRM_Answer = "@Answer";
        private const string PRM_Email = "@Email";
        private const string PRM_Introduce = "@Introduce";
        private const string PRM_Rank = "@Rank";
        private const string PRM_Audited = "@Audited";
        private const string PRM_RegDate = "@RegDate";
        private const string PRM_ChannelID = "@ChannelID";

        #region 构造函数
		public Members()
		{
		}
        #endregion
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Passes the key column and the table to the base helper. Insert stores the result as
            // the new MemberID.
            return base.GetMaxID("MemberID", "Members");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.Members model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into Members(");
            // The column list ends with ChannelID and matches the value list one for one; the
            // Address value is written to the Adress column.
            strSql.Append("MemberID ,Account ,PWD ,Name ,Sex ,NickName ,HeadPic ,Birth ,Tel ,Mobile ,Adress ,Question ,Answer ,Email ,Introduce ,Rank ,Audited ,RegDate ,ChannelID ");
            strSql.Append(") values(");
            strSql.Append("@MemberID,@Account,@PWD,@Name,@Sex,@NickName,@HeadPic,@Birth,@Tel,@Mobile,@Address,@Question,@Answer,@Email,@Introduce,@Rank,@Audited,@RegDate,@ChannelID");
            strSql.Append(")");
            // Assigned first so the key travels in the parameters and stays on the caller's model.
            model.MemberID = GetMaxID();

            // Ten optional text fields become empty strings when null, so each parameter has a
            // value. Account and PWD are left as given.
            if (model.Name==null)
                model.Name="";
            if (model.NickName == null)
                model.NickName = "";
            if (model.Tel == null)
                model.Tel = "";
            if (model.Mobile == null)
                model.Mobile = "";
            if (model.Address == null)
                model.Address = "";
            if (model.HeadPic == null)
                model.HeadPic = "";
            if (model.Question == null)
                model.Question = "";
            if (model.Answer == null)
                model.Answer = "";
            if (model.Email == null)
                model.Email = "";
            if (model.Introduce == null)
                model.Introduce = "";
            // Returns the new MemberID when the base call reports a positive value; for example,
            // 40 from GetMaxID gives 40. Otherwise it returns the base value.
            int flag=base.ExecQuery(strSql.ToString(), GetInsertParams(model));
            if(flag>0)
                flag = model.MemberID;

            return flag;
        }

        public OleDbParameter[] GetInsertParams(Model.Members model)
        {
            // Order mirrors the insert's placeholders. Birth and RegDate are rendered as text and
            // parsed back by Convert.ToDateTime in the current culture.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_MemberID,model.MemberID),
					new OleDbParameter(PRM_Account,model.Account),
					new OleDbParameter(PRM_PWD,model.PWD),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Sex,model.Sex),
					new OleDbParameter(PRM_NickName,model.NickName),
					new OleDbParameter(PRM_HeadPic,model.HeadPic),
					new OleDbParameter(PRM_Birth,Convert.ToDateTime(model.Birth.ToString())),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Mobile,model.Mobile),
					new OleDbParameter(PRM_Address,model.Address),
					new OleDbParameter(PRM_Question,model.Question),
					new OleDbParameter(PRM_Answer,model.Answer),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Introduce,model.Introduce),
					new OleDbParameter(PRM_Rank,model.Rank),
					new OleDbParameter(PRM_Audited,model.Audited),
					new OleDbParameter(PRM_RegDate,Convert.ToDateTime(model.RegDate.ToString())),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)
					};
            return parameters;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int intMemberID)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("delete from Members where MemberID=@MemberID");

            // Returns the base result; an ID with no row removes nothing.
            return base.ExecQuery(strSql.ToString(), GetIDParams(intMemberID));
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.Members GetModel(int intMemberID)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select * from Members where MemberID=@MemberID");

            Model.Members model = new Model.Members();
            // One-parameter key filter from GetIDParams.
            OleDbDataReader odr = base.ExecReader(strSql.ToString(), GetIDParams(intMemberID));
            try
            {
                // Only the first row is used. Without a match, the method returns a default-valued
                // model, not null.
                if (odr.Read())
                {
                    // ToString and Trim turn DBNull text into empty strings. The bool, DateTime,
                    // byte and int casts throw InvalidCastException on DBNull, so Audited, Birth,
                    // Sex, Rank, RegDate, ChannelID and MemberID must hold values.
                    model.Account = odr["Account"].ToString().Trim();
                    model.Address = odr["Adress"].ToString().Trim();
                    model.Answer = odr["Answer"].ToString().Trim();
                    model.Audited = (bool)odr["Audited"];
                    model.Birth = (DateTime)odr["Birth"];
                    model.Email = odr["Email"].ToString().Trim();
                    model.HeadPic = odr["HeadPic"].ToString().Trim();
                    model.Introduce = odr["Introduce"].ToString().Trim();
                    model.MemberID = (int)odr["MemberID"];
                    model.Mobile = odr["Mobile"].ToString().Trim();
                    model.Name = odr["Name"].ToString().Trim();
                    model.NickName = odr["NickName"].ToString().Trim();
                    model.PWD = odr["PWD"].ToString().Trim();
                    model.Question = odr["Question"].ToString().Trim();
                    model.Rank = (byte)odr["Rank"];
                    model.RegDate = (DateTime)odr["RegDate"];
                    model.Sex = (bool)odr["Sex"];
                    model.Tel = odr["Tel"].ToString().Trim();
                    model.ChannelID = (int)odr["ChannelID"];
                }
            }
            finally
            {
                // Runs even when a cast throws, so this method never leaves the reader open.
                odr.Close();
            }
            return model;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Model.Members model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Every column except MemberID is overwritten, so pass a model first loaded with
            // GetModel when only some fields change.
            strSql.Append(" update Members set ");
            strSql.Append(" Account=@Account, PWD=@PWD, Name=@Name, Sex=@Sex, NickName=@NickName,");
            strSql.Append(" HeadPic=@HeadPic, Birth=@Birth, Tel=@Tel, Mobile=@Mobile, Adress=@Address,");
            strSql.Append(" Question=@Question, Answer=@Answer, Email=@Email, Introduce=@Introduce,");
            strSql.Append(" Rank=@Rank, Audited=@Audited, RegDate=@RegDate, ChannelID=@ChannelID");
            strSql.Append(" where MemberID=@MemberID ");

            return base.ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        public OleDbParameter[] GetUpdateParams(Model.Members model)
        {
            // MemberID comes last because its placeholder sits in the WHERE clause, after the
            // eighteen SET values.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_Account,model.Account),
					new OleDbParameter(PRM_PWD,model.PWD),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Sex,model.Sex),
					new OleDbParameter(PRM_NickName,model.NickName),
					new OleDbParameter(PRM_HeadPic,model.HeadPic),
					new OleDbParameter(PRM_Birth,Convert.ToDateTime(model.Birth.ToString())),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Mobile,model.Mobile),
					new OleDbParameter(PRM_Address,model.Address),
					new OleDbParameter(PRM_Question,model.Question),
					new OleDbParameter(PRM_Answer,model.Answer),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Introduce,model.Introduce),
					new OleDbParameter(PRM_Rank,model.Rank),
					new OleDbParameter(PRM_Audited,model.Audited),
					new OleDbParameter(PRM_RegDate,Convert.ToDateTime(model.RegDate.ToString())),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_MemberID,model.MemberID)
                                       };
            return parameters;
        }
        /// <summary>
        /// 更新是否审核
        /// </summary>
        public int Audit(int memberID, bool flag)
        {
            // Touches only Audited, so the other fields need not be loaded; the flag is written as
            // given.
            string strSql = "Update Members set Audited=@Audited where MemberID=@MemberID";
            // Audited comes before MemberID to match the placeholder order in the statement.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_Audited,flag),
					new OleDbParameter(PRM_MemberID,memberID)
                                       };
            return base.ExecQuery(strSql, parameters);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Hands the table name to the base overload; the returned reader is handed to the
            // caller to close.
            return GetDataReader(intCount, StrFieldName, "Members", StrWhere, StrOrder);
        }
        public System.Data.DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Returns the first table of the DataSet from the base call.
            return GetDataSet(intCount, StrFieldName, "Members", StrWhere, StrOrder).Tables[0];
        }
        public OleDbParameter[] GetIDParams(int intMemberID)
        {
            // Key parameter shared by Delete and GetModel.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_MemberID,intMemberID )
                                       };
            return parameters;
        }
	}
}
