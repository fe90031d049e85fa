/*
 * Maps Model.Ads objects to rows of the Ads table through DBHelper's OLE DB helpers. Insert takes
 * a new key from GetMaxID, puts empty strings in null text fields and runs the insert. Update and
 * Delete find the row by AdID, and GetModel reads one row back by column position. Each SQL
 * statement has a parameter-array builder whose element order must match the placeholder order in
 * the statement, because OLE DB binds parameters by position, not by name.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Model;

namespace DAL
{
    public class Ads:DBHelper
    {
        /// <summary>
        /// These names mirror the SQL placeholders for readability; the provider matches each
        /// parameter by its place in the array.
        /// </summary>
        private const string PRM_AdID = "@AdID";
        private const string PRM_Title = "@Title";
        private const string PRM_Classes = "@Classes";
        private const string PRM_AdPath = "@AdPath";
        private const string PRM_Content = "@Content";
        private const string PRM_Published = "@Published";
        private const string PRM_AdLink = "@AdLink";
        private const string PRM_ChannelID = "@ChannelID";

        public int GetMaxID()
        {
            return GetMaxID("AdID", "Ads");
        }

        /// <summary>
        /// Changes the given model: it gets the new AdID, and null AdPath, Content and AdLink
        /// become empty strings before binding. Returns the new AdID when ExecQuery's result is
        /// above zero, otherwise ExecQuery's own value; e.g. result 1 with key 15 returns 15, and
        /// result 0 returns 0.
        /// </summary>
        public int Insert(Model.Ads model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Ads(");
            strSql.Append("AdID, Title, Classes, AdPath, Content, Published, AdLink, ChannelID");
            strSql.Append(") values(");
            strSql.Append("@AdID, @Title, @Classes, @AdPath, @Content, @Published, @AdLink, @ChannelID");
            strSql.Append(")");
            
            // The key is set before the parameters are built, so GetInsertParams binds this value
            // as @AdID.
            model.AdID = GetMaxID();
            model.AdPath = (model.AdPath == null) ? "" : model.AdPath;
            model.Content = (model.Content == null) ? "" : model.Content;
            model.AdLink = (model.AdLink == null) ? "" : model.AdLink;
            
            int ret = ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (ret > 0) ret = model.AdID;
            return ret;
        }

        /// <summary>
        /// Order follows the insert column list, AdID first; Published is turned into text and
        /// parsed back, so the parameter carries a DateTime.
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Ads model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_AdID, model.AdID),
						new OleDbParameter(PRM_Title, model.Title),
						new OleDbParameter(PRM_Classes, model.Classes),
						new OleDbParameter(PRM_AdPath, model.AdPath),
						new OleDbParameter(PRM_Content, model.Content),
						new OleDbParameter(PRM_Published, Convert.ToDateTime(model.Published.ToString())),
						new OleDbParameter(PRM_AdLink, model.AdLink),
						new OleDbParameter(PRM_ChannelID, model.ChannelID)
			};
            return sp;
        }

        public int Delete(int intAdID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Ads where AdID=@AdID");

            return ExecQuery(strSql.ToString(), GetIDParams(intAdID));
        }


        /// <summary>
        /// If no row matches, the freshly constructed model with default values is returned, not
        /// null. Fields are read by ordinal, so they rely on the columns being in the order AdID,
        /// Title, Classes, AdPath, Content, Published, AdLink, ChannelID, and Classes must be a
        /// byte-sized column for GetByte.
        /// </summary>
        public Model.Ads GetModel(int intAdID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Ads where AdID=@AdID");

            Model.Ads model = new Model.Ads();
            OleDbDataReader dataReader = ExecReader(strSql.ToString(), GetIDParams(intAdID));
            
            try
            {
                if (dataReader.Read())
                {
                    model.AdID = dataReader.GetInt32(0);
                    model.Title = dataReader.GetString(1);
                    model.Classes = dataReader.GetByte(2);
                    model.AdPath = dataReader.GetString(3);
                    model.Content = dataReader.GetString(4);
                    model.Published = dataReader.GetDateTime(5);
                    model.AdLink = dataReader.GetString(6);
                    model.ChannelID = dataReader.GetInt32(7);

                }
            }
            finally
            {
                // Closing in finally releases the reader even when a typed getter throws.
                dataReader.Close();
            }
            return model;
        }


        public int Update(Model.Ads model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update Ads set ");
            strSql.Append(" Title=@Title, Classes=@Classes, AdPath=@AdPath, Content=@Content, Published=@Published, AdLink=@AdLink, ChannelID=@ChannelID");
            strSql.Append(" where AdID=@AdID ");            
            
            return ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        /// <summary>
        /// AdID comes last here, unlike in the insert array, because its placeholder sits in the
        /// WHERE clause after all the SET placeholders.
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Ads model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_Title, model.Title),
						new OleDbParameter(PRM_Classes, model.Classes),
						new OleDbParameter(PRM_AdPath, model.AdPath),
						new OleDbParameter(PRM_Content, model.Content),
						new OleDbParameter(PRM_Published, Convert.ToDateTime(model.Published.ToString())),
						new OleDbParameter(PRM_AdLink, model.AdLink),
						new OleDbParameter(PRM_ChannelID, model.ChannelID),
						new OleDbParameter(PRM_AdID, model.AdID)
			};
            return sp;
        }


        ///<summary>
        ///列表
        ///</summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Fixes the table name to Ads; count, fields, filter and order go to DBHelper
            // unchanged.
            return GetDataReader(intCount, StrFieldName, "Ads", StrWhere, StrOrder);
        }


        ///<summary>
        ///列表
        ///</summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Takes the first table of the returned DataSet; StrOrder is passed as given, with no
            // default sort.
            return GetDataSet(intCount, StrFieldName, "Ads", StrWhere, StrOrder).Tables[0];
        }

        public OleDbParameter[] GetIDParams(int intAdID)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_AdID, intAdID)};
            return sp;
        }


    }
}
