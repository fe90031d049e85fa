/*
 * Wraps one Jet OLE DB connection per instance and builds and runs SQL on it for the table classes
 * that derive from it. Most methods open the shared connection only when it is closed, and close
 * it again before returning. The two reader methods leave it open and tie its closing to the
 * returned reader through CommandBehavior.CloseConnection, so each reader must be closed before
 * the next call on the same instance. OLE DB errors close the connection and are rethrown as a
 * plain Exception that carries only the message.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.Text;

namespace DAL{
	#region DBHelper
	public class DBHelper{
		/// <summary>
		/// Built once per instance, with the strOLEConnection app setting as the Jet data source.
		/// Every method of the instance shares this object, and its open or closed state is the
		/// only state kept between calls.
		/// </summary>
		protected readonly OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + ConfigurationManager.AppSettings["strOLEConnection"].ToString());

		#region 公共函数
		/// <summary>
		/// Returns the next ID to use, not the current maximum: a max of 7 gives 8. On an empty
		/// table MAX yields DBNull, whose string form is empty, so the result is 1.
		/// </summary>
		public int GetMaxID(string strIDFieldName,string strTableName){//获取最大ID值（自定义）
			string strSql= "select max(" + strIDFieldName + ") as MaxID from " + strTableName;
			OleDbCommand myCommand=new OleDbCommand(strSql,con);
			try{
				if(con.State==ConnectionState.Closed)con.Open();
				object objID=myCommand.ExecuteScalar();
				if(con.State==ConnectionState.Open)con.Close();
				int intID=0;
				if(objID.ToString().Trim()!="")
					intID=int.Parse(objID.ToString())+1;
				else
					intID=1;
				return intID;
			}
			catch(OleDbException e){
				if(con.State==ConnectionState.Open)con.Close();
				throw new Exception(e.Message);
			}
		}
	
		/// <summary>
		/// 简易删除记录方法
		/// </summary>
		/// <param name="StrTableName">进行数据操作的表名称</param>
		/// <param name="StrWhere">条件语句，条件子目必须为字段名加""</param>
		/// <returns>如果为0则表示执行未成功，反之为成功</returns>
		public int spDelete(string StrTableName,string StrWhere){
			// StrWhere is pasted after WHERE as raw SQL. The result is the count that
			// ExecuteNonQuery reports, so 0 means no row matched.
			string strSql="delete from "+StrTableName+" where "+StrWhere;
			OleDbCommand myCommand=new OleDbCommand(strSql,con);
			try{
				if(con.State==ConnectionState.Closed)con.Open();
				int intResult=myCommand.ExecuteNonQuery();
				if(con.State==ConnectionState.Open)con.Close();
				return intResult;
			}
			catch(OleDbException e){
				if(con.State==ConnectionState.Open)con.Close();
				throw new Exception(e.Message);
			}
		}
		#endregion

		#region GetDataReader
		/// <summary>
		/// 读取OleDbDataReader对象
		/// </summary>
		/// <param name="intCount">读取条数</param>
		/// <param name="StrFieldName">查询字段名</param>
		/// <param name="StrTableName">数据表名</param>
		/// <param name="StrWhere">查询条件</param>
		/// <param name="StrOrder">排序方式</param>
		public OleDbDataReader GetDataReader(int intCount,string StrFieldName,string StrTableName,string StrWhere,string StrOrder){
			try{
				// An empty or null clause becomes a single space, so the pieces concatenate
				// without special cases, and an intCount of 0 or less means no TOP. For example,
				// 5, empty fields, "ChannelID=1" and "Sort" on Links build: select  top 5  *  from
				// Links where ChannelID=1 order by Sort.
				string strTop=" ";
				if(intCount>0)strTop=" top "+intCount.ToString();
				if(StrFieldName==null||StrFieldName.Trim()=="")StrFieldName=" * ";
				if(StrWhere==null||StrWhere.Trim()=="")StrWhere=" ";
				else StrWhere = " where " + StrWhere;
				if(StrOrder==null||StrOrder.Trim()=="")StrOrder=" ";
				else StrOrder=" order by "+StrOrder;
			
				//构造查询语句
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select "+strTop+" "+StrFieldName+" from "+StrTableName+StrWhere+StrOrder);

				// Opens without checking the state, so the connection must be closed on entry. If
				// a reader from an earlier call is still open, Open throws.
				con.Open();//打开超媒体库

				//构造SqlCommand对象
				OleDbCommand sqlCom=new OleDbCommand(strSql.ToString(),con);

				// 创建Reader以读取数据
				OleDbDataReader dr = sqlCom.ExecuteReader(CommandBehavior.CloseConnection);
				return dr;
			}
			catch(OleDbException e){
				if(con.State==ConnectionState.Open)con.Close();
				throw new Exception(e.Message);
			}
		}


		#endregion

		#region GetDataSet
		public DataSet GetDataSet(int intCount,string StrFieldName,string StrTableName,string StrWhere,string StrOrder){
			try{
				string strTop=" ";
				if(intCount>0)strTop=" top "+intCount.ToString();
				if(StrFieldName==null||StrFieldName.Trim()=="")StrFieldName=" * ";
				if(StrWhere==null||StrWhere.Trim()=="")StrWhere=" ";
				else StrWhere = " where " + StrWhere;
				if(StrOrder==null||StrOrder.Trim()=="")StrOrder=" ";
				else StrOrder=" order by "+StrOrder;
				DataSet sqldsSet=new DataSet();
				//构造查询语句
				StringBuilder strSql=new StringBuilder();
				strSql.Append("select "+strTop+" "+StrFieldName+" from "+StrTableName+StrWhere+StrOrder);

				//构造SqlCommand对象
				OleDbCommand sqlCom=new OleDbCommand(strSql.ToString(),con);
			
				if(con.State==ConnectionState.Closed)con.Open();//打开超媒体库

				//构造SqlDataAdapter对象
				OleDbDataAdapter sqlda=new OleDbDataAdapter(sqlCom);
			
				// The adapter's Fill opens a closed connection itself and closes it afterwards, so
				// the data is still read after this close. Rows go into a table named ds, which
				// the derived classes read as Tables[0].
				if(con.State==ConnectionState.Open)con.Close();

				sqlda.Fill(sqldsSet,"ds");
				return sqldsSet;
			}
			catch(OleDbException e){
				if(con.State==ConnectionState.Open)con.Close();
				throw new Exception(e.Message);
			}
		}

		#endregion

		#region ExecReader
		public OleDbDataReader ExecReader(string cmdText, params OleDbParameter[] cmdParameter) {
			OleDbCommand cmd = new OleDbCommand(cmdText, con);
			try{
				//命令准备返回当前的oledbcommand
				PrepareCommand(cmd, null, cmdText, cmdParameter);
				//如果数据库处于关闭状态
				if (con.State == ConnectionState.Closed) con.Open();
				OleDbDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				return myReader;
			}
			catch(OleDbException e){
				if(con.State==ConnectionState.Open)con.Close();
				throw new Exception(e.Message);
			}
		}
		#endregion

		#region ExecQuery
		/// <summary>
		/// Returns the number of rows affected. Clearing Parameters after execution detaches the
		/// OleDbParameter objects from this command, because an ADO.NET parameter can belong to
		/// only one collection at a time.
		/// </summary>
		public int ExecQuery(string cmdText, params OleDbParameter[] cmdParameter) {
			OleDbCommand cmd = new OleDbCommand(cmdText, con);
			try{
				//执行一条SQL语句
				PrepareCommand(cmd, null, cmdText, cmdParameter);
				if (con.State == ConnectionState.Closed) con.Open();
				int val = cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				if (con.State == ConnectionState.Open) con.Close();
				return val;
			}
			catch(OleDbException e){
				if(con.State==ConnectionState.Open)con.Close();
				throw new Exception(e.Message);
			}
		}
		#endregion

		#region 基础构件[PrepareCommand]
		/// <summary>
		/// 执行SQL语句前的预备操作
		/// </summary>
		private void PrepareCommand(OleDbCommand cmd, OleDbTransaction trans, string cmdText, OleDbParameter[] cmdParams) {
			// Jet binds these parameters by position, not by name, so callers must order the array
			// exactly as the placeholders appear in cmdText. A null array adds no parameters, and
			// every caller here passes no transaction.
			if(trans!=null)
				cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;
			if (cmdParams != null) {
				foreach(OleDbParameter parameter in cmdParams)
					cmd.Parameters.Add(parameter);
			}
		}
		#endregion
	}
	#endregion
}
