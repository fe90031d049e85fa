/*
 * Persists Model.Messages rows in the Messages table through DBHelper's OLE DB helpers, and adds
 * an update that changes only the Audit flag. Insert takes a key from GetMaxID and turns null
 * contact, reply and address fields into empty strings on the model. Update rewrites every column
 * by MessageID, and GetModel reads all fourteen columns by ordinal. Listing defaults to
 * newest-first order when no order is given. Each parameter array follows the placeholder order of
 * its statement, because OLE DB binds by position.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Model;

namespace DAL
{
    public class Messages:DBHelper
    {
        /// <summary>
        /// Fourteen names, one per column; only the position of each parameter in an array decides
        /// which placeholder it fills.
        /// </summary>
        private const string PRM_MessageID = "@MessageID";
        private const string PRM_Title = "@Title";
        private const string PRM_Content = "@Content";
        private const string PRM_Name = "@Name";
        private const string PRM_Tel = "@Tel";
        private const string PRM_Email = "@Email";
        private const string PRM_Adress = "@Adress";
        private const string PRM_Audit = "@Audit";
        private const string PRM_ReContent = "@ReContent";
        private const string PRM_PosterTime = "@PosterTime";
        private const string PRM_AdminID = "@AdminID";
        private const string PRM_ChannelID = "@ChannelID";
        private const string PRM_IPAdress = "@IPAdress";
        private const string PRM_IPShow = "@IPShow";

        public int GetMaxID()
        {
            return GetMaxID("MessageID", "Messages");
        }

        /// <summary>
        /// The model is changed: MessageID is set from GetMaxID, and null Name, Tel, Email, Adress,
        /// ReContent and IPAdress become "". Title and Content are sent as they are. Returns the
        /// new MessageID if ExecQuery's result is positive, else that result; e.g. key 42 and
        /// result 1 return 42.
        /// </summary>
        public int Insert(Model.Messages model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Messages(");
            strSql.Append("MessageID, Title, Content, Name, Tel, Email, Adress, Audit, ReContent, PosterTime, AdminID, ChannelID, IPAdress, IPShow");
            strSql.Append(") values(");
            strSql.Append("@MessageID,@Title,@Content,@Name,@Tel,@Email,@Adress,@Audit,@ReContent,@PosterTime,@AdminID,@ChannelID,@IPAdress,@IPShow");
            strSql.Append(")");

            model.MessageID = GetMaxID();
            model.Name = (model.Name==null)?"":model.Name;
            model.Tel = (model.Tel == null) ? "" : model.Tel;
            model.Email = (model.Email == null) ? "" : model.Email;
            model.Adress = (model.Adress == null) ? "" : model.Adress;
            model.ReContent = (model.ReContent == null) ? "" : model.ReContent;
            model.IPAdress = (model.IPAdress == null) ? "" : model.IPAdress;
            
            
            int ret = ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (ret > 0) ret = model.MessageID;
            return ret;
        }

        /// <summary>
        /// Fourteen parameters in the order of the insert column list; PosterTime is rebuilt from
        /// its text form as a DateTime.
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Messages model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_MessageID, model.MessageID),
						new OleDbParameter(PRM_Title, model.Title),
						new OleDbParameter(PRM_Content, model.Content),
						new OleDbParameter(PRM_Name, model.Name),
						new OleDbParameter(PRM_Tel, model.Tel),
						new OleDbParameter(PRM_Email, model.Email),
						new OleDbParameter(PRM_Adress, model.Adress),
						new OleDbParameter(PRM_Audit, model.Audit),
						new OleDbParameter(PRM_ReContent, model.ReContent),
						new OleDbParameter(PRM_PosterTime, Convert.ToDateTime(model.PosterTime.ToString())),
						new OleDbParameter(PRM_AdminID, model.AdminID),
						new OleDbParameter(PRM_ChannelID, model.ChannelID),
						new OleDbParameter(PRM_IPAdress, model.IPAdress),
						new OleDbParameter(PRM_IPShow, model.IPShow)
			};
            return sp;
        }

        public int Delete(int intMessageID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Messages where MessageID=@MessageID");

            return ExecQuery(strSql.ToString(), GetIDParams(intMessageID));
        }


        /// <summary>
        /// Ordinals 0 to 13 follow the column order of the Messages table, so a reordered table
        /// would mismatch fields. ReContent (8) and IPAdress (12) are checked with IsDBNull and
        /// come back as "" when null; the other columns are read directly with typed getters. With
        /// no matching row, the default model is returned.
        /// </summary>
        public Model.Messages GetModel(int intMessageID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Messages where MessageID=@MessageID");

            Model.Messages model = new Model.Messages();
            OleDbDataReader dataReader = ExecReader(strSql.ToString(), GetIDParams(intMessageID));
            
            try
            {
                if (dataReader.Read())
                {
                    model.MessageID = dataReader.GetInt32(0);
                    model.Title = dataReader.GetString(1);
                    model.Content = dataReader.GetString(2);
                    model.Name = dataReader.GetString(3);
                    model.Tel = dataReader.GetString(4);
                    model.Email = dataReader.GetString(5);
                    model.Adress = dataReader.GetString(6);
                    model.Audit = dataReader.GetBoolean(7);
                    model.ReContent = (dataReader.IsDBNull(8)) ? "" : dataReader.GetString(8);
                    model.PosterTime = dataReader.GetDateTime(9);
                    model.AdminID = dataReader.GetInt32(10);
                    model.ChannelID = dataReader.GetInt32(11);
                    model.IPAdress = (dataReader.IsDBNull(12)) ? "" : dataReader.GetString(12);
                    model.IPShow = dataReader.GetBoolean(13);

                }
            }
            finally
            {
                // Closed in finally so the reader is released even if a getter throws.
                dataReader.Close();
            }
            return model;
        }

        /// <summary>
        /// All thirteen non-key columns are overwritten, including Audit, AdminID and ChannelID, so
        /// the model must carry current values for each of them.
        /// </summary>
        public int Update(Model.Messages model)
        {
            
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update Messages set ");
            strSql.Append(" Title=@Title, Content=@Content, Name=@Name, Tel=@Tel, Email=@Email, Adress=@Adress, Audit=@Audit, ReContent=@ReContent,");
            strSql.Append(" PosterTime=@PosterTime, AdminID=@AdminID, ChannelID=@ChannelID,IPAdress=@IPAdress, IPShow=@IPShow");
            strSql.Append(" where MessageID=@MessageID ");

            return ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        /// <summary>
        /// MessageID is placed last to match the WHERE placeholder, which comes after the thirteen
        /// SET placeholders.
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Messages model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_Title, model.Title),
						new OleDbParameter(PRM_Content, model.Content),
						new OleDbParameter(PRM_Name, model.Name),
						new OleDbParameter(PRM_Tel, model.Tel),
						new OleDbParameter(PRM_Email, model.Email),
						new OleDbParameter(PRM_Adress, model.Adress),
						new OleDbParameter(PRM_Audit, model.Audit),
						new OleDbParameter(PRM_ReContent, model.ReContent),
						new OleDbParameter(PRM_PosterTime, Convert.ToDateTime(model.PosterTime.ToString())),
						new OleDbParameter(PRM_AdminID, model.AdminID),
						new OleDbParameter(PRM_ChannelID, model.ChannelID),
                        new OleDbParameter(PRM_IPAdress, model.IPAdress),
						new OleDbParameter(PRM_IPShow, model.IPShow),
						new OleDbParameter(PRM_MessageID, model.MessageID)
			};
            return sp;
        }

        ///<summary>
        ///审核
        ///</summary>
        public int Audit(int intMessageID, bool bolAudit)
        {
            // OLE DB binds by position: Audit first, then the id.
            string strSql = "Update Messages set Audit=@Audit where MessageID=@MessageID";
            // Only Audit is changed; every other column of the message keeps its stored value.
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_Audit, bolAudit),
						new OleDbParameter(PRM_MessageID, intMessageID)};
            // Returns ExecQuery's value as is, without the id substitution that Insert performs.
            return ExecQuery(strSql, sp);
        }


        ///<summary>
        ///获取信息列表
        ///</summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // A null, empty or blank order is replaced: newest PosterTime first, with MessageID
            // descending breaking ties between messages posted at the same time.
            if ((StrOrder == null)||(StrOrder.Trim() == "")) StrOrder = " PosterTime desc,MessageID desc ";
            return GetDataReader(intCount, StrFieldName, "Messages", StrWhere, StrOrder);
        }


        ///<summary>
        ///获取信息列表
        ///</summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Same default as GetDataReader, so both listing forms sort alike.
            if ((StrOrder == null)||(StrOrder.Trim() == "")) StrOrder = " PosterTime desc,MessageID desc ";
            return GetDataSet(intCount, StrFieldName, "Messages", StrWhere, StrOrder).Tables[0];
        }

        public OleDbParameter[] GetIDParams(int intMessageID)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_MessageID, intMessageID)};
            return sp;
        }

    }
}
