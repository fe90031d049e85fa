/*
 * Reads and writes rows of the Types table over DBHelper's shared connection, where a row points
 * to its parent row through FatherID. Insert takes the next key from GetMaxID before running a
 * parameterized INSERT. Every parameter array follows the placeholder order of its statement,
 * because Jet binds by position. HasChildren counts the rows that name a given type as their
 * parent.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
namespace DAL{
	/// <summary>
	/// 数据访问类:Types
	/// </summary>
	public class Types:DBHelper{
		#region Parameter Name Const
			const string PRM_TypeID = "@TypeID";
			const string PRM_TypeName = "@TypeName";
			const string PRM_FatherID = "@FatherID";
			const string PRM_Sort = "@Sort";
			const string PRM_ChannelID = "@ChannelID";
		#endregion	
		public Types(){}

		#region  GetMaxID
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxID(){
			 return GetMaxID("TypeID", "Types"); 
		}
		#endregion

		#region  Insert
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Insert(Model.Types model){

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Types(");
			strSql.Append("TypeID ,TypeName ,FatherID ,Sort ,ChannelID ");
			strSql.Append(")values(");
			strSql.Append("@TypeID,@TypeName,@FatherID,@Sort,@ChannelID ");
			strSql.Append(")");
			model.TypeID = GetMaxID();
			// A null TypeName is stored as an empty string, which GetModel's GetString can read
			// back.
			if(model.TypeName == null) model.TypeName = "";
			int rows=ExecQuery(strSql.ToString(),GetInsertParams(model));
			// Returns the new TypeID on success and 0 if nothing was inserted. The first row of an
			// empty table gets 1.
			if (rows > 0){rows= model.TypeID;}
			return rows;
		}
		public OleDbParameter[] GetInsertParams(Model.Types model){
			// Same order as the INSERT placeholders.
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_TypeID,model.TypeID),
					new OleDbParameter(PRM_TypeName,model.TypeName),
					new OleDbParameter(PRM_FatherID,model.FatherID),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};

			return parameters;
		}
		#endregion

		#region  Delete
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int intTypeID){
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Types where TypeID=@TypeID");
			return ExecQuery(strSql.ToString(),GetIDParams(intTypeID));
		}
		#endregion

		#region  GetModel
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Types GetModel(int intTypeID){
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from Types where TypeID=@TypeID");
			Model.Types model=new Model.Types();
			OleDbDataReader myReader=ExecReader(strSql.ToString(),GetIDParams(intTypeID));
			try{
				// With no matching row, the model keeps its default values.
				if(myReader.Read()){
				
					// Read by ordinal, which relies on select * returning TypeID, TypeName,
					// FatherID, Sort and ChannelID in that order.
					model.TypeID=myReader.GetInt32(0);
					model.TypeName=myReader.GetString(1);
					model.FatherID=myReader.GetInt32(2);
					model.Sort=myReader.GetInt32(3);
					model.ChannelID=myReader.GetInt32(4);
				}
			}
			finally{
				myReader.Close();
			}
			return model;
		}
		#endregion
		
		#region  Update
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(Model.Types model){

			StringBuilder strSql=new StringBuilder();
			strSql.Append(" update Types set ");
			strSql.Append(" TypeName=@TypeName ,FatherID=@FatherID ,Sort=@Sort ,ChannelID=@ChannelID ");
			strSql.Append(" where TypeID=@TypeID ");
			return ExecQuery(strSql.ToString(),GetUpdateParams(model));
		}
		public OleDbParameter[] GetUpdateParams(Model.Types model){
			// TypeID goes last to match the WHERE placeholder at the end of the UPDATE; the others
			// follow the SET list.
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_TypeName,model.TypeName),
					new OleDbParameter(PRM_FatherID,model.FatherID),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_TypeID,model.TypeID)};

			return parameters;
		}
		#endregion

		#region  GetDataReader
		
		#region 使用说明
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder){
			return GetDataReader(intCount,StrFieldName,"Types",StrWhere,StrOrder);
		}
		#endregion
			
		#endregion

		#region  GetDataTable
		public DataTable GetDataTable(int intCount,string StrFieldName,string StrWhere,string StrOrder){
			 
			return GetDataSet(intCount,StrFieldName,"Types",StrWhere,StrOrder).Tables[0];
		}
		#endregion

		#region  Parameters
		public OleDbParameter[] GetIDParams(int intTypeID){
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_TypeID,intTypeID)};

			return parameters;
		}
		#endregion

		#region Has Children
		/// <summary>
		/// 判断是否存在子菜单
		/// </summary>
		/// <param name="intTypeID">菜单编号</param>
		/// <returns>存在子菜单则返回真，否则返回假</returns>
		public bool HasChildren(int intTypeID)
		{
			// COUNT always returns exactly one row, so Read is called without checking its result.
			// With two rows whose FatherID is 3, HasChildren(3) reads 2 and returns true; a type
			// with no children reads 0.
			string strSql="select count(TypeID) from Types where FatherID=@FatherID";
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_FatherID,intTypeID)};
			OleDbDataReader myReader=ExecReader(strSql,parameters);
			myReader.Read();
			bool hasChildren=(int)myReader[0]>0;
			// Closing the reader releases the connection that ExecReader opened.
			myReader.Close();
			if(hasChildren)return true;//存在子节点
			return false;//不存在子节点
		}
		#endregion
	}
}
