/*
 * Maps rows of Downloads to Model.Downloads objects and back through the inherited DBHelper
 * methods, using parameterized SQL whose parameter arrays follow placeholder order. Writes go to
 * the Downloads table, while GetModel and the list methods read from the DownLoads_V view, which
 * adds a TypeName column. Insert takes its key from GetMaxID over FileID and fills in missing Pic
 * and Content before binding. Update and Delete locate the row by FileID.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
namespace DAL
{
	//数据访问程序类：Downloads
	public class Downloads:DBHelper
	{
   
		#region 人事、字段
		/// <summary>
		/// There are eleven placeholders, one per column that Insert writes. Update uses the same
		/// set, with FileID moved to the end.
		/// </summary>
		private const string PRM_FileID = "@FileID";
		private const string PRM_FileName = "@FileName";
		private const string PRM_TypeID = "@TypeID";
		private const string PRM_Pic = "@Pic";
		private const string PRM_Content = "@Content";
		private const string PRM_FilePath = "@FilePath";
		private const string PRM_FileLength = "@FileLength";
		private const string PRM_Hits = "@Hits";
		private const string PRM_Commend = "@Commend";
		private const string PRM_UpDated = "@UpDated";
		private const string PRM_ChannelID = "@ChannelID";
		#endregion

		#region 构造函数
		public Downloads(){}
		#endregion

		#region 常用方法
		//读取最大ID
		public int GetMaxID()
		{
			return GetMaxID("FileID","Downloads");
		}

		//添加数据
		public int Insert(Model.Downloads model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Downloads(");
			strSql.Append("FileID, FileName, TypeID, Pic, Content, FilePath, FileLength, Hits, Commend, UpDated, ChannelID");
			strSql.Append(") values(");
			strSql.Append(PRM_FileID+", "+PRM_FileName+", "+PRM_TypeID+", "+PRM_Pic+", "+PRM_Content+", "+PRM_FilePath+", "+PRM_FileLength+", "+PRM_Hits+", "+PRM_Commend+", "+PRM_UpDated+", "+PRM_ChannelID);
			strSql.Append(")");

			// The key comes from GetMaxID over FileID in Downloads and overwrites any value the
			// caller set.
			model.FileID = GetMaxID();  //注意，此句一定加，否则字段ID会重复
			// Null Pic and Content become empty strings so those two parameters always carry a
			// value. Rows written here therefore never hold null in these columns, which
			// GetModel's GetString calls rely on.
			model.Pic = model.Pic==null ? "" : model.Pic;
			model.Content = model.Content==null ? "" : model.Content;

			int intRe = ExecQuery(strSql.ToString(),GetInsertParams(model));
			// When ExecQuery reports rows written, the new FileID is returned; otherwise
			// ExecQuery's own result is returned.
			if(intRe>0)intRe=model.FileID;
			return intRe;
		}

		public OleDbParameter[] GetInsertParams(Model.Downloads model)
		{
		    // The order follows Insert's column list exactly. UpDated is turned into text and
		    // parsed back, which under the default general format drops fractional seconds:
		    // 10:15:30.750 comes back as 10:15:30.
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_FileID,model.FileID),
									new OleDbParameter(PRM_FileName,model.FileName),
									new OleDbParameter(PRM_TypeID,model.TypeID),
									new OleDbParameter(PRM_Pic,model.Pic),
									new OleDbParameter(PRM_Content,model.Content),
									new OleDbParameter(PRM_FilePath,model.FilePath),
									new OleDbParameter(PRM_FileLength,model.FileLength),
									new OleDbParameter(PRM_Hits,model.Hits),
									new OleDbParameter(PRM_Commend,model.Commend),
									new OleDbParameter(PRM_UpDated,Convert.ToDateTime(model.UpDated.ToString())),
									new OleDbParameter(PRM_ChannelID,model.ChannelID)};
	
			return parms;
		}

		//更新数据（按键）
		public int Update(Model.Downloads model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" update Downloads set ");
			strSql.Append(" FileName="+PRM_FileName+", TypeID="+PRM_TypeID+", Pic="+PRM_Pic+", Content="+PRM_Content+", FilePath="+PRM_FilePath+", FileLength="+PRM_FileLength+", Hits="+PRM_Hits+", Commend="+PRM_Commend+", UpDated="+PRM_UpDated+", ChannelID="+PRM_ChannelID+" ");
			// FileID is bound last in GetUpdateParams to match this WHERE placeholder, which
			// follows the ten SET placeholders.
			strSql.Append(" where FileID="+PRM_FileID+" ");

			return ExecQuery(strSql.ToString(),GetUpdateParams(model));
		}
		
		/// <summary>
		/// This holds the same values as GetInsertParams with FileID moved from first to last. Pic
		/// and Content are passed as the model holds them, without Insert's empty-string
		/// substitution.
		/// </summary>
		public OleDbParameter[] GetUpdateParams(Model.Downloads model)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_FileName,model.FileName),
									new OleDbParameter(PRM_TypeID,model.TypeID),
									new OleDbParameter(PRM_Pic,model.Pic),
									new OleDbParameter(PRM_Content,model.Content),
									new OleDbParameter(PRM_FilePath,model.FilePath),
									new OleDbParameter(PRM_FileLength,model.FileLength),
									new OleDbParameter(PRM_Hits,model.Hits),
									new OleDbParameter(PRM_Commend,model.Commend),
									new OleDbParameter(PRM_UpDated,Convert.ToDateTime(model.UpDated.ToString())),
									new OleDbParameter(PRM_ChannelID,model.ChannelID),
									new OleDbParameter(PRM_FileID,model.FileID)};
	
			return parms;
		}

		//删除数据（按键）
		public int Delete(int intDownloadID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Downloads where FileID="+PRM_FileID);

			return ExecQuery(strSql.ToString(),GetIDParams(intDownloadID));
		}
		
		public Model.Downloads GetModel(int intDownloadID)
		{
			StringBuilder strSql=new StringBuilder();
			// Reading from the view rather than the table is what provides column 11, TypeName,
			// which Insert never writes.
			strSql.Append("select * from DownLoads_V where FileID="+PRM_FileID);
			Model.Downloads model = new Model.Downloads();

			OleDbDataReader objReader = ExecReader(strSql.ToString(),GetIDParams(intDownloadID));
			try
			{
				if(objReader.Read())
				{
	                // Columns are read by ordinal, so the view must keep this order: FileID,
	                // FileName, TypeID, Pic, Content, FilePath, FileLength, Hits, Commend,
	                // UpDated, ChannelID, TypeName. The typed getters throw on DBNull or on a
	                // column of another type.
	                model.FileID = objReader.GetInt32(0);
	                model.FileName = objReader.GetString(1);
	                model.TypeID = objReader.GetInt32(2);
	                model.Pic = objReader.GetString(3);
	                model.Content = objReader.GetString(4);
	                model.FilePath = objReader.GetString(5);
	                model.FileLength = objReader.GetInt32(6);
	                model.Hits = objReader.GetInt32(7);
	                model.Commend = objReader.GetByte(8);
	                model.UpDated = objReader.GetDateTime(9);
	                model.ChannelID = objReader.GetInt32(10);
	                model.TypeName = objReader.GetString(11);
				}
			}
			finally
			{
				// The reader is closed even when a typed getter above throws.
				objReader.Close();
			}
			return model;
		}
		
		#region 取记录集
		/// <summary>
		/// List queries also go through the view, so StrFieldName and StrWhere can refer to
		/// TypeName.
		/// </summary>
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrWhere,string StrOrder)
		{
			return GetDataReader(intCount,StrFieldName,"DownLoads_V",StrWhere,StrOrder);
		}

		public DataTable GetDataTable(int intCount,string StrFieldName,string StrWhere,string StrOrder)
		{
			return GetDataSet(intCount,StrFieldName," DownLoads_V ",StrWhere,StrOrder).Tables[0];
		}

		/// <summary>
		/// This one-parameter array serves Delete and GetModel, each of whose SQL has a single
		/// FileID placeholder.
		/// </summary>
		public OleDbParameter[] GetIDParams(int intDownloadID)
		{
		    OleDbParameter[] parms ={
									new OleDbParameter(PRM_FileID,intDownloadID)
									};
	
			return parms;
		}

		#endregion

		#endregion
	}
}
