/*
 * Reads and writes rows of the Links table over DBHelper's shared connection. Insert assigns the
 * key itself through GetMaxID and then runs a parameterized INSERT. Delete, GetModel and Update go
 * through ExecQuery and ExecReader, using arrays from the Get…Params helpers whose order must
 * follow the placeholders in each statement. List reads pass the table name to the base class's
 * generic query builders.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace DAL{
	/// <summary>
	/// 数据访问类:Links
	/// </summary>
	public class Links:DBHelper{
		#region Parameter Name Const
			/// <summary>
			/// These names match the placeholders in the SQL text, but Jet fills the placeholders
			/// by position.
			/// </summary>
			const string PRM_LinkID = "@LinkID";
			const string PRM_SiteName = "@SiteName";
			const string PRM_Logo = "@Logo";
			const string PRM_LinkUrl = "@LinkUrl";
			const string PRM_Content = "@Content";
			const string PRM_Sort = "@Sort";
			const string PRM_Classes = "@Classes";
			const string PRM_ChannelID = "@ChannelID";
		#endregion
		
		public Links(){}

		#region  GetMaxID
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxID(){
			 return GetMaxID("LinkID", "Links"); 
		}
		#endregion

		#region  Insert
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Insert(Model.Links model){

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Links(");
			strSql.Append("LinkID, SiteName, Logo, LinkUrl, Content, Sort, Classes, ChannelID ");
			strSql.Append(") values(");
			strSql.Append("@LinkID,@SiteName,@Logo,@LinkUrl,@Content,@Sort,@Classes,@ChannelID");
			strSql.Append(")");
			model.LinkID = GetMaxID();
			// Null text fields are stored as empty strings, so GetModel's GetString calls on these
			// columns find a string for rows written here.
			model.SiteName=(model.SiteName==null)?"":model.SiteName;
			model.Logo=(model.Logo==null)?"":model.Logo;
			model.LinkUrl=(model.LinkUrl==null)?"":model.LinkUrl;
			model.Content=(model.Content==null)?"":model.Content;
			 int rows=ExecQuery(strSql.ToString(),GetInsertParams(model));
			 // Returns the new LinkID when a row was inserted and 0 otherwise. The first row of an
			 // empty table gets 1.
			 if (rows > 0){rows= model.LinkID;}
			return rows;
		}
		public OleDbParameter[] GetInsertParams(Model.Links model){
			// The order matches the column list and the placeholders of the INSERT.
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_LinkID,model.LinkID),
					new OleDbParameter(PRM_SiteName,model.SiteName),
					new OleDbParameter(PRM_Logo,model.Logo),
					new OleDbParameter(PRM_LinkUrl,model.LinkUrl),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_Classes,model.Classes),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};
			return parameters;
		}
		#endregion

		#region  Delete
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int intLinkID){
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Links where LinkID=@LinkID");
			return ExecQuery(strSql.ToString(),GetIDParams(intLinkID));
		}
		#endregion

		#region  GetModel
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Links GetModel(int intLinkID){
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from Links where LinkID=@LinkID");
			Model.Links model=new Model.Links();
			OleDbDataReader myReader=ExecReader(strSql.ToString(),GetIDParams(intLinkID));
			try{
				// If no row matches, a model with default values is returned, not null.
				if(myReader.Read()){
				
					// Columns are read by ordinal, so this depends on select * returning them in
					// the same order as the INSERT's column list.
					model.LinkID=myReader.GetInt32(0);
					model.SiteName=myReader.GetString(1);
					model.Logo=myReader.GetString(2);
					model.LinkUrl=myReader.GetString(3);
					model.Content=myReader.GetString(4);
					model.Sort=myReader.GetInt32(5);
					model.Classes=myReader.GetBoolean(6);
					model.ChannelID=myReader.GetInt32(7);
				}
			}
			finally{
				// Closing the reader also closes the shared connection, because ExecReader asked
				// for CloseConnection.
				myReader.Close();
			}
			return model;
		}
		#endregion
		
		#region  Update
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Model.Links model){

			StringBuilder strSql=new StringBuilder();
			strSql.Append(" update Links set ");
			strSql.Append(" SiteName=@SiteName, Logo=@Logo, LinkUrl=@LinkUrl, Content=@Content, Sort=@Sort, Classes=@Classes, ChannelID=@ChannelID");
			strSql.Append(" where LinkID=@LinkID ");
			return ExecQuery(strSql.ToString(),GetUpdateParams(model));
		}
		public OleDbParameter[] GetUpdateParams(Model.Links model){
			// LinkID comes last here even though it is first in the INSERT, because @LinkID is the
			// last placeholder in the UPDATE and Jet binds in order.
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_SiteName,model.SiteName),
					new OleDbParameter(PRM_Logo,model.Logo),
					new OleDbParameter(PRM_LinkUrl,model.LinkUrl),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_Classes,model.Classes),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_LinkID,model.LinkID)};

			return parameters;
		}
		#endregion

		#region  GetDataReader

		#region 使用说明
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder){
			return GetDataReader(intCount,StrFieldName,"Links",StrWhere,StrOrder);
		}
		#endregion
			
		#endregion

		#region  GetDataTable
		public DataTable GetDataTable(int intCount,string StrFieldName,string StrWhere,string StrOrder){
			 
			// Tables[0] is the ds table that GetDataSet fills.
			return GetDataSet(intCount,StrFieldName,"Links",StrWhere,StrOrder).Tables[0];
		}
		#endregion

		#region  Parameters
		/// <summary>
		/// Delete and GetModel each get a fresh array, so no parameter object is shared between
		/// commands.
		/// </summary>
		public OleDbParameter[] GetIDParams(int intLinkID){
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_LinkID,intLinkID)};

			return parameters;
		}
		#endregion
	}
}
