/*
 * Maps rows of the Basics table to Model.Basics objects and back, using the query methods
 * inherited from DBHelper. Insert takes a key from GetMaxID, writes it into the caller's model and
 * then runs a parameterised insert. Update and Delete find the row by that key. Each SQL string
 * has a matching parameter builder, and the builder's array order must follow the placeholder
 * order because OLE DB binds parameters by position. Reads go through GetModel for one row, or
 * through the list helpers, which pass the table name to the base class.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Data.OleDb;
using Model;

namespace DAL
{
	/// <summary>
	/// 数据访问类:Basics
	/// </summary> 
	public class Basics : DBHelper
	{
		#region Const
		/// <summary>
		/// These parameter names are shared by every builder below and match the SQL placeholders
		/// by text, but binding still depends on where each one sits in its array.
		/// </summary>
		private const string PRM_BasicID	= "@BasicID";					 
		private const string PRM_Title	= "@Title";					 
		private const string PRM_Brief	= "@Brief";					 
		private const string PRM_Content	= "@Content";					 
		private const string PRM_Published	= "@Published";					 
		private const string PRM_ChannelID	= "@ChannelID";					 
        #endregion
		
		#region 构造函数
        public Basics()
		{}
		#endregion
		
		#region 取得最大ID
		public int GetMaxID()
		{
			// Passes this table's key column and table name to the base helper; Insert uses the
			// result as the new row's BasicID.
			return GetMaxID("BasicID", "Basics"); 
		}
		#endregion
		
		#region 插入数据
		public int  Insert(Model.Basics model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Basics(");			
			strSql.Append("BasicID, Title, Brief, Content, Published, ChannelID");
			strSql.Append(") values(");
			strSql.Append("@BasicID, @Title, @Brief, @Content, @Published, @ChannelID");
			strSql.Append(")");
			// The key is written into the caller's model before the insert runs, so the model
			// carries it even when the insert does not succeed.
			model.BasicID = GetMaxID();

			int iResult = ExecQuery(strSql.ToString(), GetInsertParams(model));
			// A positive ExecQuery result counts as success and is replaced by the new key. For
			// example, with a key of 42 and a result of 1 the method returns 42, while a result of
			// 0 is returned as 0.
			if(iResult > 0)
			iResult = model.BasicID;
			return iResult;
		}
		
		public OleDbParameter[] GetInsertParams(Model.Basics model)
		{
			// The order here matches Insert's column list, with BasicID first. Published is turned
			// into text and parsed back, which keeps only what the default format prints, so
			// fractional seconds are lost.
			OleDbParameter[] paras=new OleDbParameter[]{
					new OleDbParameter(PRM_BasicID,model.BasicID),
					new OleDbParameter(PRM_Title,model.Title),
					new OleDbParameter(PRM_Brief,model.Brief),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};
			return paras;
		}
		#endregion
		
		#region 删除数据
		public int Delete(int intBasicID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Basics where BasicID=@BasicID");

			return ExecQuery(strSql.ToString(), GetIDParams(intBasicID));
		}
		#endregion
		
        #region 取得单条实体对象
		/// <summary>
		/// When no row matches, the new model is returned with whatever values its constructor set,
		/// so the return value alone does not show a miss.
		/// </summary>
		public Model.Basics GetModel(int intBasicID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from Basics where BasicID=@BasicID");

            Model.Basics model = new Model.Basics();
            OleDbDataReader dr = ExecReader(strSql.ToString(), GetIDParams(intBasicID));
			try
			{
				if(dr.Read())
				{
					// Columns are read by name. The casts need the stored types to be exactly
					// Int32 and DateTime, and a NULL in those columns throws. Text goes through
					// ToString, which turns NULL into an empty string, and Trim strips padding.
					model.BasicID = (int)dr["BasicID"];				
					model.Brief = dr["Brief"].ToString().Trim();				
					model.ChannelID = (int)dr["ChannelID"];				
					model.Content = dr["Content"].ToString().Trim();				
					model.Published = (DateTime)dr["Published"];				
					model.Title = dr["Title"].ToString().Trim();				
				}
			}
			finally
			{
				// Closing in finally releases the reader even when a cast above throws.
				dr.Close();
			}
			return model;
		}
		#endregion
		
		#region 更改数据
		public int Update(Model.Basics model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Basics set ");
			strSql.Append("Title=@Title, Brief=@Brief, Content=@Content, Published=@Published, ChannelID=@ChannelID");
			strSql.Append(" where BasicID=@BasicID ");

			return ExecQuery(strSql.ToString(), GetUpdateParams(model));
		}
		
		public OleDbParameter[] GetUpdateParams(Model.Basics model)
		{
			// BasicID comes last here, unlike in the insert builder, because the UPDATE text puts
			// @BasicID in its WHERE clause after the SET list.
			OleDbParameter[] paras=new OleDbParameter[]{
				new OleDbParameter(PRM_Title,model.Title),					
				new OleDbParameter(PRM_Brief,model.Brief),					
				new OleDbParameter(PRM_Content,model.Content),					
				new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),					
				new OleDbParameter(PRM_ChannelID,model.ChannelID),					
				new OleDbParameter(PRM_BasicID,model.BasicID)};
			return paras;
		}
		#endregion
		
		#region 查询返回数据/数据集
		public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// The reader comes back open; GetModel shows the pattern of closing one in a finally
			// block.
			return GetDataReader(intCount, StrFieldName, "Basics", StrWhere, StrOrder);
		}
		
		public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// Only the first table of the returned DataSet is handed back.
			return GetDataSet(intCount, StrFieldName, "Basics", StrWhere, StrOrder).Tables[0];
		}
		#endregion

        #region PRM
        public OleDbParameter[] GetIDParams(int intBasicID)
        {
            OleDbParameter[] paras = new OleDbParameter[]{
					 new OleDbParameter(PRM_BasicID,intBasicID)};
            return paras;
        }
        #endregion
		
	}
}
