/*
 * Maps Model.Modules objects to rows of the Modules table and back, and leaves the database work
 * to the DBHelper base (GetMaxID, ExecQuery, ExecReader, GetDataReader, GetDataSet). Each write
 * builds its SQL with @-named placeholders and a matching OleDbParameter array. OleDb binds these
 * by position, not by name, so every array must list its values in the order the placeholders
 * appear in the SQL. Insert picks the next key itself, so any ModuleID the caller set is
 * overwritten.
 */
using System.Data;
using System.Text;
using System.Data.OleDb;
namespace DAL
{
	//数据访问程序类：Modules
	public class Modules:DBHelper
	{
   
		#region 人事、字段
		private const string PRM_ModuleID = "@ModuleID";
		private const string PRM_ModuleName = "@ModuleName";
		private const string PRM_ModulePath = "@ModulePath";
		private const string PRM_Sign = "@Sign";
		private const string PRM_FatherID = "@FatherID";
		#endregion

		#region 构造函数
		public Modules(){}
		#endregion

		#region 常用方法
		//读取最大ID
		public int GetMaxID()
		{
			return GetMaxID("ModuleID","Modules");
		}

		//添加数据
		public int Insert(Model.Modules model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Modules(");
			strSql.Append("ModuleID ,ModuleName ,ModulePath ,Sign ,FatherID ");
			strSql.Append(") values(");
			strSql.Append(PRM_ModuleID+","+PRM_ModuleName+","+PRM_ModulePath+","+PRM_Sign+",");
			strSql.Append(PRM_FatherID);
			strSql.Append(")");

			// The key is set before GetInsertParams reads the model, so the first parameter
			// carries it and the caller's model holds it afterwards.
			model.ModuleID = GetMaxID();  //注意，此句一定加，否则字段ID会重复
			// Only ModuleName is defaulted; ModulePath and Sign go to the database as given, null
			// included.
			if(model.ModuleName==null)model.ModuleName="";

			// ExecQuery gives the affected row count; when a row was written it is replaced by the
			// new key, and 0 or less passes through so callers can tell failure from a key.
			int intRe = ExecQuery(strSql.ToString(),GetInsertParams(model));
			if(intRe>0)intRe=model.ModuleID;
			return intRe;
		}

		public OleDbParameter[] GetInsertParams(Model.Modules model)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_ModuleID,model.ModuleID),
									new OleDbParameter(PRM_ModuleName,model.ModuleName),
									new OleDbParameter(PRM_ModulePath,model.ModulePath),
									new OleDbParameter(PRM_Sign,model.Sign),
									new OleDbParameter(PRM_FatherID,model.FatherID)};
	
			return parms;
		}

		//更新数据（按键）
		public int Update(Model.Modules model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" update Modules set ");
			strSql.Append(" ModuleName="+PRM_ModuleName+",ModulePath="+PRM_ModulePath+",Sign="+PRM_Sign+",FatherID="+PRM_FatherID);
			strSql.Append(" where ModuleID="+PRM_ModuleID+" ");

			return ExecQuery(strSql.ToString(),GetUpdateParams(model));
		}
		
		/// <summary>
		/// ModuleID comes last here, unlike in GetInsertParams, because its placeholder is the last
		/// one in the update SQL, in the where clause.
		/// </summary>
		public OleDbParameter[] GetUpdateParams(Model.Modules model)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_ModuleName,model.ModuleName),
									new OleDbParameter(PRM_ModulePath,model.ModulePath),
									new OleDbParameter(PRM_Sign,model.Sign),
									new OleDbParameter(PRM_FatherID,model.FatherID),
									new OleDbParameter(PRM_ModuleID,model.ModuleID)};
	
			return parms;
		}

		//删除数据（按键）
		public int Delete(int intModuleID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Modules where ModuleID="+PRM_ModuleID);

			return ExecQuery(strSql.ToString(),GetIDParams(intModuleID));
		}
		
		public Model.Modules GetModel(int intModuleID)
		{
			StringBuilder strSql=new StringBuilder();
			// select * relies on the table's columns being ModuleID, ModuleName, ModulePath, Sign,
			// FatherID in that order, which the ordinal reads below assume.
			strSql.Append("select * from Modules where ModuleID="+PRM_ModuleID);
			Model.Modules model = new Model.Modules();

			OleDbDataReader objReader = ExecReader(strSql.ToString(),GetIDParams(intModuleID));
			try
			{
				if(objReader.Read())
				{
					model.ModuleID = objReader.GetInt32(0);
	                model.ModuleName = objReader.GetString(1);
					model.ModulePath = objReader.GetString(2);
			        model.Sign = objReader.GetString(3);
			        model.FatherID = objReader.GetInt32(4);

				}
			}
			finally
			{
				// The finally closes the reader even when a read fails on a column's type.
				objReader.Close();
			}
			// When no row matches, the freshly constructed model comes back unfilled, so callers
			// test its ModuleID (0 for a missing record, as the tests check) rather than null.
			return model;
		}
		
		#region 取记录集
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder)
		{
			return GetDataReader(intCount,StrFieldName,"Modules",StrWhere,StrOrder);
		}

		/// <summary>
		/// Unlike GetDataReader, this overload takes the table name from the caller; it returns the
		/// first table of the DataSet that GetDataSet fills.
		/// </summary>
		public DataTable GetDataTable(int intCount,string StrFieldName,string StrTable,string StrWhere,string StrOrder)
		{
			return GetDataSet(intCount,StrFieldName,StrTable,StrWhere,StrOrder).Tables[0];
		}

		public OleDbParameter[] GetIDParams(int intModuleID)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_ModuleID,intModuleID)
									};
	
			return parms;
		}

		#endregion

		#endregion
	}
}
