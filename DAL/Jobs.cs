/*
 * Reads and writes the Jobs table through the query helpers inherited from DBHelper, mapping its
 * 17 columns to Model.Jobs. Insert takes a key from GetMaxID, stores it in the model, blanks out
 * several null text fields and then runs a parameterised insert. Update and Delete find the row by
 * JobID. GetModel maps one row by column position. The list helpers pass the table name to the
 * base class. OLE DB binds parameters by position, so every builder must list its values in the
 * same order as the placeholders in its SQL.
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
	/// 数据访问类:Jobs
	/// </summary> 
	public class Jobs : DBHelper
	{
		#region Const
		/// <summary>
		/// These names match the placeholders in the SQL text; the position of each one within its
		/// builder array is what binds it.
		/// </summary>
		private const string PRM_JobID	= "@JobID";					 
		private const string PRM_JobName	= "@JobName";					 
		private const string PRM_Req	= "@Req";					 
		private const string PRM_Amount	= "@Amount";					 
		private const string PRM_Major	= "@Major";					 
		private const string PRM_Education	= "@Education";					 
		private const string PRM_WorkAge	= "@WorkAge";					 
		private const string PRM_Age	= "@Age";					 
		private const string PRM_Foreign	= "@Foreign";					 
		private const string PRM_Sex	= "@Sex";					 
		private const string PRM_Computer	= "@Computer";					 
		private const string PRM_Nature	= "@Nature";					 
		private const string PRM_Salary	= "@Salary";					 
		private const string PRM_WordArea	= "@WordArea";					 
		private const string PRM_Published	= "@Published";					 
		private const string PRM_EndTime	= "@EndTime";					 
		private const string PRM_ChannelID	= "@ChannelID";					 
        #endregion
		
		#region 构造函数
        public Jobs()
		{}
		#endregion
		
		#region 取得最大ID
		public int GetMaxID()
		{
			// Passes the key column and table name to the base helper; Insert uses the result as
			// the new JobID.
			return GetMaxID("JobID", "Jobs"); 
		}
		#endregion
		
		#region 插入数据
		public int  Insert(Model.Jobs model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Jobs(");			
			// Square brackets make every column name an identifier, so names such as Foreign,
			// which is a SQL keyword, can be used as columns.
			strSql.Append("[JobID],[JobName],[Req],[Amount],[Major],[Education],[WorkAge],[Age],[Foreign],[Sex],[Computer],[Nature],[Salary],[WordArea],[Published],[EndTime],[ChannelID]");
			strSql.Append(") values(");
			strSql.Append("@JobID, @JobName, @Req, @Amount, @Major, @Education, @WorkAge, @Age, @Foreign, @Sex, @Computer, @Nature, @Salary, @WordArea ,@Published, @EndTime, @ChannelID ");
			strSql.Append(")");
			// The key is written into the caller's model before the insert, so the model keeps it
			// whatever the outcome.
			model.JobID = GetMaxID();
            // These null text fields are replaced with empty strings so the columns are stored as
            // empty text. ADO.NET does not send a null parameter value as DBNull. Other fields are
            // passed as they are.
            model.Req = model.Req ?? "";
            model.Major = model.Major ?? "";
            model.Education = model.Education ?? "";
            model.Foreign = model.Foreign ?? "";
            model.Computer = model.Computer ?? "";
            model.Nature = model.Nature ?? "";
            model.Salary = model.Salary ?? "";
            model.WordArea = model.WordArea ?? "";

			int iResult = ExecQuery(strSql.ToString(), GetInsertParams(model));
			// A positive ExecQuery result is swapped for the new key, so 1 affected row with key 7
			// returns 7. A result of 0 is returned unchanged.
			if(iResult > 0)
			iResult = model.JobID;
			return iResult;
		}
		
		public OleDbParameter[] GetInsertParams(Model.Jobs model)
		{
			// The order must follow the insert's column list, from JobID to ChannelID. Both dates
			// are turned into text and parsed back, which drops fractional seconds.
			OleDbParameter[] paras=new OleDbParameter[]{
					new OleDbParameter(PRM_JobID,model.JobID),
					new OleDbParameter(PRM_JobName,model.JobName),
					new OleDbParameter(PRM_Req,model.Req),
					new OleDbParameter(PRM_Amount,model.Amount),
					new OleDbParameter(PRM_Major,model.Major),
					new OleDbParameter(PRM_Education,model.Education),
					new OleDbParameter(PRM_WorkAge,model.WorkAge),
					new OleDbParameter(PRM_Age,model.Age),
					new OleDbParameter(PRM_Foreign,model.Foreign),
					new OleDbParameter(PRM_Sex,model.Sex),
					new OleDbParameter(PRM_Computer,model.Computer),
					new OleDbParameter(PRM_Nature,model.Nature),
					new OleDbParameter(PRM_Salary,model.Salary),
					new OleDbParameter(PRM_WordArea,model.WordArea),
					new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),
					new OleDbParameter(PRM_EndTime,Convert.ToDateTime(model.EndTime.ToString())),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};
			return paras;
		}
		#endregion
		
		#region 删除数据
		public int Delete(int intJobID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Jobs where JobID=@JobID");

			return ExecQuery(strSql.ToString(), GetIDParams(intJobID));
		}
		#endregion
		
        #region 取得单条实体对象
		/// <summary>
		/// If no row matches, the model comes back with only the values its constructor set.
		/// </summary>
		public Model.Jobs GetModel(int intJobID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from Jobs where JobID=@JobID");

            Model.Jobs model = new Model.Jobs();
            OleDbDataReader dr = ExecReader(strSql.ToString(), GetIDParams(intJobID));
			try
			{
				if(dr.Read())
				{
					// Columns are read by position, so this mapping depends on the Jobs table's
					// column order under select *, from 0 (JobID) to 16 (ChannelID). Positions
					// guarded with IsDBNull become empty strings. The unguarded ones, such as
					// JobName, Req, Major, Education, Sex, the dates and the IDs, throw when the
					// stored value is NULL.
					model.JobID = dr.GetInt32(0);				
					model.JobName = dr.GetString(1);				
					model.Req = dr.GetString(2);				
					model.Amount = (dr.IsDBNull(3) ? "" : dr.GetString(3));				
					model.Major = dr.GetString(4);				
					model.Education = dr.GetString(5);				
					model.WorkAge = (dr.IsDBNull(6) ? "" : dr.GetString(6));				
					model.Age = (dr.IsDBNull(7) ? "" : dr.GetString(7));				
					model.Foreign = (dr.IsDBNull(8) ? "" : dr.GetString(8));				
					// GetByte requires Sex to be stored as a single byte.
					model.Sex = dr.GetByte(9);				
					model.Computer = (dr.IsDBNull(10) ? "" : dr.GetString(10));				
					model.Nature = (dr.IsDBNull(11) ? "" : dr.GetString(11));				
					model.Salary = (dr.IsDBNull(12) ? "" : dr.GetString(12));				
					model.WordArea = (dr.IsDBNull(13) ? "" : dr.GetString(13));				
					model.Published = dr.GetDateTime(14);				
					model.EndTime = dr.GetDateTime(15);				
					model.ChannelID = dr.GetInt32(16);				
				}
			}
			finally
			{
				// The reader is closed in finally so it is released even if a typed getter throws.
				dr.Close();
			}
			return model;
		}
		#endregion
		
		#region 更改数据
		public int Update(Model.Jobs model)
		{
			StringBuilder strSql=new StringBuilder();
			// Uses the same bracketed names as Insert. JobID is matched only in the WHERE clause,
			// which comes after every SET placeholder.
			strSql.Append(" update Jobs set ");
			strSql.Append(" [JobName]=@JobName, [Req]=@Req, [Amount]=@Amount, [Major]=@Major, ");
			strSql.Append("[Education]=@Education, [WorkAge]=@WorkAge, [Age]=@Age, [Foreign]=@Foreign,");
			strSql.Append("[Sex]=@Sex, [Computer]=@Computer, [Nature]=@Nature, [Salary]=@Salary, ");
			strSql.Append("[WordArea]=@WordArea,[Published]=@Published, [EndTime]=@EndTime, [ChannelID]=@ChannelID ");
			strSql.Append(" where [JobID]=@JobID ");

			return ExecQuery(strSql.ToString(), GetUpdateParams(model));
		}
		
		public OleDbParameter[] GetUpdateParams(Model.Jobs model)
		{
			// JobID sits last in this array because @JobID is the last placeholder in the UPDATE
			// text. Moving it would bind values to the wrong columns.
			OleDbParameter[] paras=new OleDbParameter[]{
                    new OleDbParameter(PRM_JobName,model.JobName),
					new OleDbParameter(PRM_Req,model.Req),
					new OleDbParameter(PRM_Amount,model.Amount),
					new OleDbParameter(PRM_Major,model.Major),
					new OleDbParameter(PRM_Education,model.Education),
					new OleDbParameter(PRM_WorkAge,model.WorkAge),
					new OleDbParameter(PRM_Age,model.Age),
					new OleDbParameter(PRM_Foreign,model.Foreign),
					new OleDbParameter(PRM_Sex,model.Sex),
					new OleDbParameter(PRM_Computer,model.Computer),
					new OleDbParameter(PRM_Nature,model.Nature),
					new OleDbParameter(PRM_Salary,model.Salary),
					new OleDbParameter(PRM_WordArea,model.WordArea),
					new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),
					new OleDbParameter(PRM_EndTime,Convert.ToDateTime(model.EndTime.ToString())),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_JobID,model.JobID)};
            return paras;
		}
		#endregion
		
		#region 查询返回数据/数据集
		public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// The reader returned here is still open and should be closed by the caller.
			return GetDataReader(intCount,StrFieldName, "Jobs", StrWhere, StrOrder);
		}
		
		public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// Returns the first table of the DataSet the base helper fills.
			return GetDataSet(intCount, StrFieldName, "Jobs", StrWhere, StrOrder).Tables[0];
		}
		#endregion

        #region PRM
        public OleDbParameter[] GetIDParams(int intJobID)
        {
            OleDbParameter[] paras = new OleDbParameter[]{
					 new OleDbParameter(PRM_JobID,intJobID)};
            return paras;
        }
        #endregion
		
	}
}
