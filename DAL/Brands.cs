/*
 * Maps rows of the Brands table to Model.Brands objects and back, building parameterized SQL text
 * and passing it, with an OleDbParameter array, to the inherited DBHelper methods ExecQuery,
 * ExecReader, GetDataReader and GetDataSet. Insert fills the key from GetMaxID before running.
 * Update and Delete find a row by BrandID, and GetModel reads one row into a new model. Each
 * parameter array is built in the same order as the placeholders in the SQL text it goes with.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
namespace DAL
{
	//数据访问程序类：Brands
	public class Brands:DBHelper
	{
   
		#region 人事、字段
		/// <summary>
		/// These placeholder names appear in both the SQL text and the parameter arrays. OleDb
		/// binds parameters by their position in the array, not by name, so array order is what
		/// actually matters.
		/// </summary>
		private const string PRM_BrandID = "@BrandID";
		private const string PRM_BrandName = "@BrandName";
		private const string PRM_Logo = "@Logo";
		private const string PRM_Sort = "@Sort";
		private const string PRM_Commend = "@Commend";
		private const string PRM_ChannelID = "@ChannelID";
		#endregion

		#region 构造函数
		public Brands(){}
		#endregion

		#region 常用方法
		//读取最大ID
		public int GetMaxID()
		{
			return GetMaxID("BrandID","Brands");
		}

		//添加数据
		public int Insert(Model.Brands model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Brands(");
			strSql.Append("BrandID, BrandName, Logo, Sort, Commend, ChannelID");
			strSql.Append(") values(");
			strSql.Append(PRM_BrandID+", "+PRM_BrandName+", "+PRM_Logo+", "+PRM_Sort+", "+PRM_Commend+", "+PRM_ChannelID);
			strSql.Append(")");

			// The key is assigned here and overwrites any BrandID the caller set, so the same
			// value is written to the row and also returned.
			model.BrandID = GetMaxID();  //注意，此句一定加，否则字段ID会重复

			int intRe = ExecQuery(strSql.ToString(),GetInsertParams(model));
			// ExecQuery's count is replaced by the new key only when a row was written. For
			// example, GetMaxID giving 7 with one row affected makes Insert return 7, while 0
			// affected is returned unchanged.
			if(intRe>0)intRe=model.BrandID;
			return intRe;
		}

		public OleDbParameter[] GetInsertParams(Model.Brands model)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_BrandID,model.BrandID),
									new OleDbParameter(PRM_BrandName,model.BrandName),
									new OleDbParameter(PRM_Logo,model.Logo),
									new OleDbParameter(PRM_Sort,model.Sort),
									new OleDbParameter(PRM_Commend,model.Commend),
									new OleDbParameter(PRM_ChannelID,model.ChannelID)};
	
			return parms;
		}

		//更新数据（按键）
		public int Update(Model.Brands model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Brands set ");
			strSql.Append("BrandName="+PRM_BrandName+", Logo="+PRM_Logo+", Sort="+PRM_Sort+", Commend="+PRM_Commend+", ChannelID="+PRM_ChannelID);
			strSql.Append(" where BrandID="+PRM_BrandID+" ");

			return ExecQuery(strSql.ToString(),GetUpdateParams(model));
		}
		
		/// <summary>
		/// BrandID goes last because its placeholder sits in the WHERE clause after the five SET
		/// placeholders. With positional binding, moving it would put the key into BrandName and
		/// shift every other value by one column.
		/// </summary>
		public OleDbParameter[] GetUpdateParams(Model.Brands model)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_BrandName,model.BrandName),
									new OleDbParameter(PRM_Logo,model.Logo),
									new OleDbParameter(PRM_Sort,model.Sort),
									new OleDbParameter(PRM_Commend,model.Commend),
									new OleDbParameter(PRM_ChannelID,model.ChannelID),
									new OleDbParameter(PRM_BrandID,model.BrandID)};
	
			return parms;
		}

		//删除数据（按键）
		public int Delete(int intBrandID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Brands where BrandID="+PRM_BrandID);

			return ExecQuery(strSql.ToString(),GetIDParams(intBrandID));
		}
		
		public Model.Brands GetModel(int intBrandID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * from Brands where BrandID="+PRM_BrandID);
			// When no row matches, this model is returned with its default field values, so a miss
			// shows up only through those defaults.
			Model.Brands model = new Model.Brands();

			OleDbDataReader objReader = ExecReader(strSql.ToString(),GetIDParams(intBrandID));
			try
			{
				if(objReader.Read())
				{
					// The casts expect Int32 and Byte values, so a DBNull in BrandID, Commend,
					// Sort or ChannelID makes them throw. ToString on a DBNull name or logo gives
					// an empty string.
					model.BrandID = (int)objReader["BrandID"];
	                model.BrandName =objReader["BrandName"].ToString().Trim();
	                model.Commend = (byte)objReader["Commend"];
	                model.Logo = objReader["Logo"].ToString().Trim();
	                model.Sort = (int)objReader["Sort"];
	                model.ChannelID = (int)objReader["ChannelID"];
				}
			}
			finally
			{
				// Closing in finally releases the reader even when one of the casts above throws.
				objReader.Close();
			}
			return model;
		}
		
		#region 取记录集
		/// <summary>
		/// The caller's field list, filter and order text go to the inherited query builder with
		/// the table fixed to Brands. The returned reader is the caller's to close.
		/// </summary>
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder)
		{
			return GetDataReader(intCount,StrFieldName,"Brands",StrWhere,StrOrder);
		}

		public DataTable GetDataTable(int intCount,string StrFieldName,string StrWhere,string StrOrder)
		{
			// Only the first table of the returned DataSet is used.
			return GetDataSet(intCount,StrFieldName,"Brands",StrWhere,StrOrder).Tables[0];
		}

		/// <summary>
		/// This single-parameter array serves Delete and GetModel, whose SQL each has exactly one
		/// placeholder.
		/// </summary>
		public OleDbParameter[] GetIDParams(int intBrandID)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_BrandID,intBrandID)
									};
	
			return parms;
		}
		#endregion

		#endregion
	}
}
