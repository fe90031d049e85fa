/*
 * Reads and writes Model.Examples rows in the Examples table through DBHelper's OLE DB helpers.
 * Insert numbers the row with GetMaxID, and the parameter builders, not the model, put "" in place
 * of a null Title, Content, LargeImg or SmallImg. Update rewrites every column except ExampleID
 * and ChannelID, and GetModel fills a model mostly by column name. Each parameter array is ordered
 * to match its statement's placeholders, because OLE DB binds by position.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using Model;

namespace DAL
{
    public class Examples:DBHelper
    {
        private const string PRM_ExampleID = "@ExampleID";
        private const string PRM_Title = "@Title";
        private const string PRM_TypeID = "@TypeID";
        private const string PRM_Content = "@Content";
        private const string PRM_LargeImg = "@LargeImg";
        private const string PRM_SmallImg = "@SmallImg";
        private const string PRM_PostTime = "@PostTime";
        private const string PRM_ChannelID = "@ChannelID";

        public int GetMaxID()
        {
            return GetMaxID("ExampleID", "Examples");
        }

        /// <summary>
        /// Only ExampleID is written back to the model; null text fields stay null on the model and
        /// are replaced only in the bound values. Returns the new ExampleID if ExecQuery's result
        /// is above zero, else that result.
        /// </summary>
        public int Insert(Model.Examples model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Examples(ExampleID, Title, TypeID, Content, LargeImg, SmallImg, PostTime, ChannelID)");
            strSql.Append(" values(@ExampleID, @Title, @TypeID, @Content, @LargeImg, @SmallImg, @PostTime, @ChannelID)");

            model.ExampleID = GetMaxID();
            int ret = ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (ret > 0) ret = model.ExampleID;
            return ret;
        }

        /// <summary>
        /// Null strings become "" here, so the insert sends empty text in place of null; PostTime
        /// goes through its text form and is bound as a DateTime.
        /// </summary>
        public OleDbParameter[] GetInsertParams(Model.Examples model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_ExampleID,model.ExampleID),
						new OleDbParameter(PRM_Title,(model.Title == null)? "":model.Title),
						new OleDbParameter(PRM_TypeID,model.TypeID),
						new OleDbParameter(PRM_Content,(model.Content == null)? "":model.Content),
						new OleDbParameter(PRM_LargeImg,(model.LargeImg == null)? "":model.LargeImg),
						new OleDbParameter(PRM_SmallImg,(model.SmallImg == null)? "":model.SmallImg),
						new OleDbParameter(PRM_PostTime,Convert.ToDateTime(model.PostTime.ToString())),
						new OleDbParameter(PRM_ChannelID,model.ChannelID)
			};
            return sp;
        }

        public int Delete(int intExampleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Examples where ExampleID=@ExampleID");

            return ExecQuery(strSql.ToString(), GetIDParams(intExampleID));
        }


        /// <summary>
        /// An id that matches nothing yields the default-constructed model. Text columns go through
        /// ToString().Trim(), which turns DBNull into "". TypeID, ChannelID and PostTime use direct
        /// casts, so their column values must be boxed as int and DateTime.
        /// </summary>
        public Model.Examples GetModel(int intExampleID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from Examples where ExampleID=@ExampleID");

            Model.Examples model = new Model.Examples();
            OleDbDataReader dataReader = ExecReader(strSql.ToString(), GetIDParams(intExampleID));
            
            try
            {
                if (dataReader.Read())
                {
                    model.ExampleID = dataReader.GetInt32(0);
                    model.Title = dataReader["Title"].ToString().Trim();
                    model.TypeID = (int)dataReader["TypeID"];
                    model.Content = dataReader["Content"].ToString().Trim();
                    model.LargeImg = dataReader["LargeImg"].ToString().Trim();
                    model.SmallImg = dataReader["SmallImg"].ToString().Trim();
                    model.PostTime = (DateTime)dataReader["PostTime"];
                    model.ChannelID = (int)dataReader["ChannelID"];

                }
            }
            finally
            {
                // Closed in finally so a failed cast still releases the reader.
                dataReader.Close();
            }
            return model;
        }

        /// <summary>
        /// ChannelID is not in the SET list, so an update keeps the example's stored channel
        /// whatever the model holds.
        /// </summary>
        public int Update(Model.Examples model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Examples set ");
            strSql.Append("Title=@Title, TypeID=@TypeID, Content=@Content, LargeImg=@LargeImg, SmallImg=@SmallImg, PostTime=@PostTime");
            strSql.Append(" where ExampleID=@ExampleID");

            return ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }

        /// <summary>
        /// Seven parameters for seven placeholders: the six SET values, then ExampleID for the
        /// WHERE clause; ChannelID is left out to match the statement.
        /// </summary>
        public OleDbParameter[] GetUpdateParams(Model.Examples model)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_Title,(model.Title == null)? "":model.Title),
						new OleDbParameter(PRM_TypeID,model.TypeID),
						new OleDbParameter(PRM_Content,(model.Content == null)? "":model.Content),
						new OleDbParameter(PRM_LargeImg,(model.LargeImg == null)? "":model.LargeImg),
						new OleDbParameter(PRM_SmallImg,(model.SmallImg == null)? "":model.SmallImg),
						new OleDbParameter(PRM_PostTime,Convert.ToDateTime(model.PostTime.ToString())),
						new OleDbParameter(PRM_ExampleID,model.ExampleID)
			};
            return sp;
        }


        ///<summary>
        ///获取列表
        ///</summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Fixes the table name to Examples and applies no default order.
            return GetDataReader(intCount, StrFieldName, "Examples", StrWhere, StrOrder);
        }


        ///<summary>
        ///获取列表
        ///</summary>
        public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // The default applies only to null; an empty string is forwarded as is.
            if (StrOrder == null) StrOrder = " ExampleID asc ";
            return GetDataSet(intCount, StrFieldName, "Examples", StrWhere, StrOrder).Tables[0];
        }

        public OleDbParameter[] GetIDParams(int intExampleID)
        {
            OleDbParameter[] sp ={
						new OleDbParameter(PRM_ExampleID, intExampleID)};
            return sp;
        }

    }
}
