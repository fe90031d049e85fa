/*
 * Stores and loads Model.Channels rows in the Channels table through DBHelper's OLE DB helpers.
 * Insert assigns a key from GetMaxID and gives defaults to null text fields. Update and Delete
 * match on ChannelID, and GetModel reads one row, mostly by column name. Parameter arrays are
 * ordered to match their SQL placeholders, since OLE DB binds by position. The listing methods
 * pass the table name to DBHelper, and the table form falls back to ascending ChannelID order.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Model;

namespace DAL
{
    public class Channels : DBHelper
    {
        /// <summary>
        /// Labels for the parameters; binding follows array position, so the arrays below must keep
        /// the same order as the placeholders in their statements.
        /// </summary>
        private const string PRM_ChannelID = "@ChannelID";
        private const string PRM_ChannelName = "@ChannelName";
        private const string PRM_ContentTemplate = "@ContentTemplate";
        private const string PRM_ListTemplate = "@ListTemplate";
        private const string PRM_FatherModelID = "@FatherModelID";
        private const string PRM_ShowModuleID = "@ShowModuleID";
        private const string PRM_EnabledType = "@EnabledType";
        private const string PRM_Depth = "@Depth";
        
        
        public int GetMaxID()
        {
            return GetMaxID("ChannelID", "Channels");
        }

        /// <summary>
        /// Changes the passed model in place: ChannelID becomes the value from GetMaxID, and null
        /// ChannelName, ContentTemplate and ListTemplate become "". Returns that ChannelID when
        /// ExecQuery gives a positive result, else ExecQuery's value unchanged.
        /// </summary>
        public int Insert(Model.Channels model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Channels(");
            strSql.Append("ChannelID ,ChannelName ,ContentTemplate ,ListTemplate ,FatherModelID ,ShowModuleID ,EnabledType ,Depth ");
            strSql.Append(")values(");
            strSql.Append("@ChannelID,@ChannelName,@ContentTemplate,@ListTemplate,@FatherModelID,@ShowModuleID,@EnabledType,@Depth");
            strSql.Append(")");

            model.ChannelID = GetMaxID();
            if (model.ChannelName == null) model.ChannelName = "";
            if (model.ContentTemplate == null) model.ContentTemplate = "";
            if (model.ListTemplate == null) model.ListTemplate = "";
            // ShowModuleID is a string field, and "0" rather than "" is stored when none is set.
            if (model.ShowModuleID == null) model.ShowModuleID = "0";
            
            
            int ret = ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (ret > 0) ret = model.ChannelID;
            return ret;
        }

        /// <summary>
        /// Same order as the column list in Insert; FatherModelID, EnabledType and Depth are value
        /// fields passed through as they are.
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Channels model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_ChannelID, model.ChannelID),
						new OleDbParameter(PRM_ChannelName, model.ChannelName),
						new OleDbParameter(PRM_ContentTemplate, model.ContentTemplate),
						new OleDbParameter(PRM_ListTemplate, model.ListTemplate),
						new OleDbParameter(PRM_FatherModelID, model.FatherModelID),
						new OleDbParameter(PRM_ShowModuleID, model.ShowModuleID),
						new OleDbParameter(PRM_EnabledType, model.EnabledType),
						new OleDbParameter(PRM_Depth, model.Depth)
			};
            return sp;
        }

        public int Delete(int intChannelID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Channels where ChannelID=@ChannelID");

            return ExecQuery(strSql.ToString(), GetIDParams(intChannelID));
        }


        /// <summary>
        /// If the id matches nothing, the default-constructed model is returned. Text columns are
        /// read by name through ToString().Trim(), so a DBNull becomes "" and surrounding spaces
        /// are dropped. FatherModelID is parsed from its text form, while EnabledType and Depth are
        /// read at ordinals 6 and 7 and rely on the table's column order.
        /// </summary>
        public Model.Channels GetModel(int intChannelID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Channels where ChannelID=@ChannelID");

            Model.Channels model = new Model.Channels();
            OleDbDataReader dataReader = ExecReader(strSql.ToString(), GetIDParams(intChannelID));
            
            try
            {
                if (dataReader.Read())
                {
                    model.ChannelID = dataReader.GetInt32(0);
                    model.ChannelName = dataReader["ChannelName"].ToString().Trim();
                    model.ContentTemplate = dataReader["ContentTemplate"].ToString().Trim();
                    model.ListTemplate = dataReader["ListTemplate"].ToString().Trim();
                    model.FatherModelID = int.Parse(dataReader["FatherModelID"].ToString());
                    model.ShowModuleID = dataReader["ShowModuleID"].ToString().Trim();
                    model.EnabledType = dataReader.GetBoolean(6);
                    model.Depth = dataReader.GetInt32(7);
                }
            }
            finally
            {
                // Runs on every path out of the try, so the reader is always released.
                dataReader.Close();
            }
            return model;
        }

        public int Update(Model.Channels model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update Channels set ");
            strSql.Append(" ChannelName=@ChannelName,ContentTemplate=@ContentTemplate,ListTemplate=@ListTemplate,");
            strSql.Append(" FatherModelID=@FatherModelID,ShowModuleID=@ShowModuleID,EnabledType=@EnabledType,Depth=@Depth ");
            strSql.Append(" where ChannelID=@ChannelID ");

            return ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        /// <summary>
        /// ChannelID is moved to the end to line up with the WHERE placeholder that follows the
        /// seven SET placeholders.
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Channels model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_ChannelName, model.ChannelName),
						new OleDbParameter(PRM_ContentTemplate, model.ContentTemplate),
						new OleDbParameter(PRM_ListTemplate, model.ListTemplate),
						new OleDbParameter(PRM_FatherModelID, model.FatherModelID),
						new OleDbParameter(PRM_ShowModuleID, model.ShowModuleID),
						new OleDbParameter(PRM_EnabledType, model.EnabledType),
						new OleDbParameter(PRM_Depth, model.Depth),
						new OleDbParameter(PRM_ChannelID, model.ChannelID)
			};
            return sp;
        }

        

        /// <summary>
        /// No default ordering here; a null StrOrder reaches DBHelper unchanged.
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            return GetDataReader(intCount, StrFieldName, "Channels", StrWhere, StrOrder);
        }

        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Only null triggers the default; an empty or blank string is passed through as given.
            if (StrOrder == null) StrOrder = " ChannelID asc ";
            return GetDataSet(intCount, StrFieldName, "Channels", StrWhere, StrOrder).Tables[0];
        }

        public OleDbParameter[] GetIDParams(int intChannelID)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_ChannelID, intChannelID)};
            return sp;
        }

    }
}
