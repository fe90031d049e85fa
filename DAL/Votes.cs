/*
 * Reads and writes rows of the Votes table over DBHelper's shared connection. Insert takes the
 * next key from GetMaxID, writes and updates use positional parameter arrays, and list reads go
 * through the base query builders. GetModel reads columns by name instead of by ordinal. The two
 * date fields are passed to the database as DateTime values parsed back from their string form.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
namespace DAL{
	/// <summary>
	/// 数据访问类:Votes
	/// </summary>
	public class Votes:DBHelper{
		#region Parameter Name Const
			const string PRM_VoteID = "@VoteID";
			const string PRM_VoteTitle = "@VoteTitle";
			const string PRM_VoteContent = "@VoteContent";
			const string PRM_PostTime = "@PostTime";
			const string PRM_EndTime = "@EndTime";
			const string PRM_IsSingle = "@IsSingle";
			const string PRM_IsText = "@IsText";
			const string PRM_TypeID = "@TypeID";
			const string PRM_ChannelID = "@ChannelID";
		#endregion

		public Votes(){}

		#region  GetMaxID
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxID(){
			 return GetMaxID("VoteID", "Votes"); 
		}
		#endregion

		#region  Insert
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Insert(Model.Votes model){

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Votes(");
			strSql.Append("VoteID, VoteTitle, VoteContent, PostTime, EndTime, IsSingle, IsText, TypeID, ChannelID");
			strSql.Append(") values(");
			strSql.Append("@VoteID, @VoteTitle, @VoteContent, @PostTime, @EndTime, @IsSingle, @IsText, @TypeID, @ChannelID");
			strSql.Append(")");
			model.VoteID = GetMaxID();
			// Only VoteContent is turned from null into an empty string; VoteTitle is passed as
			// given.
			model.VoteContent = (model.VoteContent == null)?"":model.VoteContent;
			int rows=ExecQuery(strSql.ToString(),GetInsertParams(model));
			// Returns the new VoteID on success and 0 otherwise.
			if (rows > 0){rows= model.VoteID;}
			return rows;
		}
		public OleDbParameter[] GetInsertParams(Model.Votes model){
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_VoteID,model.VoteID),
					new OleDbParameter(PRM_VoteTitle,model.VoteTitle),
					new OleDbParameter(PRM_VoteContent,model.VoteContent),
					new OleDbParameter(PRM_PostTime,Convert.ToDateTime(model.PostTime.ToString())),
					new OleDbParameter(PRM_EndTime,Convert.ToDateTime(model.EndTime.ToString())),
					new OleDbParameter(PRM_IsSingle,model.IsSingle),
					new OleDbParameter(PRM_IsText,model.IsText),
					new OleDbParameter(PRM_TypeID,model.TypeID),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};

			return parameters;
		}
		#endregion

		#region  Delete
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int intVoteID){
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Votes where VoteID=@VoteID");
			return ExecQuery(strSql.ToString(),GetIDParams(intVoteID));
		}
		#endregion

		#region  GetModel
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Votes GetModel(int intVoteID){
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from Votes where VoteID=@VoteID");
			Model.Votes model=new Model.Votes();
			OleDbDataReader myReader=ExecReader(strSql.ToString(),GetIDParams(intVoteID));
			try{
				// Without a matching row, the model keeps its default values.
				if(myReader.Read()){
				
					// Columns are read by name, so their order in the table does not matter. Each
					// value is cast directly, so a NULL in any column makes the cast throw, and
					// the finally block still closes the reader and its connection.
					model.VoteID=(int)myReader["VoteID"];
					model.VoteTitle=myReader["VoteTitle"].ToString();
					model.VoteContent=myReader["VoteContent"].ToString();
					model.PostTime=(DateTime)myReader["PostTime"];
					model.EndTime=(DateTime)myReader["EndTime"];
					model.IsSingle=(bool)myReader["IsSingle"];
					model.IsText=(bool)myReader["IsText"];
					model.TypeID=(int)myReader["TypeID"];
					model.ChannelID=(int)myReader["ChannelID"];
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
		public int Update(Model.Votes model){

			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Votes set VoteTitle=@VoteTitle, VoteContent=@VoteContent, PostTime=@PostTime, EndTime=@EndTime, IsSingle=@IsSingle, IsText=@IsText, TypeID=@TypeID, ChannelID=@ChannelID where VoteID=@VoteID");
			return ExecQuery(strSql.ToString(),GetUpdateParams(model));
		}
		public OleDbParameter[] GetUpdateParams(Model.Votes model){
			// VoteID comes last to match the WHERE placeholder at the end of the UPDATE; the rest
			// follow the order of the SET list.
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_VoteTitle,model.VoteTitle),
					new OleDbParameter(PRM_VoteContent,model.VoteContent),
					new OleDbParameter(PRM_PostTime,Convert.ToDateTime(model.PostTime.ToString())),
					new OleDbParameter(PRM_EndTime,Convert.ToDateTime(model.EndTime.ToString())),
					new OleDbParameter(PRM_IsSingle,model.IsSingle),
					new OleDbParameter(PRM_IsText,model.IsText),
					new OleDbParameter(PRM_TypeID,model.TypeID),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_VoteID,model.VoteID)};

			return parameters;
		}
		#endregion

		#region  GetDataReader
		
		#region 使用说明
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder){
			return GetDataReader(intCount,StrFieldName,"Votes",StrWhere,StrOrder);
		}
		#endregion
			
		#endregion

		#region  GetDataTable
		public DataTable GetDataTable(int intCount,string StrFieldName,string StrWhere,string StrOrder){
			 
			// Tables[0] is the ds table that GetDataSet fills.
			return GetDataSet(intCount,StrFieldName,"Votes",StrWhere,StrOrder).Tables[0];
		}
		#endregion

		#region  Parameters
		/// <summary>
		/// Used by Delete and GetModel. Each call builds a new parameter, so no two commands share
		/// one.
		/// </summary>
		public OleDbParameter[] GetIDParams(int intVoteID){
			OleDbParameter[] parameters={
					new OleDbParameter(PRM_VoteID,intVoteID)};

			return parameters;
		}
		#endregion
	}
}
