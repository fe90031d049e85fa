/*
 * Stores and loads rows of the Orders table as Model.Orders objects through the query helpers
 * inherited from DBHelper. Insert gets a key from GetMaxID, writes it into the model, replaces
 * null contact fields with empty strings and then runs a parameterised insert. Update and Delete
 * find the row by OrderID. GetModel maps one row by column position, and the list helpers pass the
 * table name to the base class. Because OLE DB binds parameters by position, each builder's array
 * order must match the placeholder order in its SQL.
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
	/// 数据访问类:Orders
	/// </summary> 
	public class Orders : DBHelper
	{
		#region Const
		/// <summary>
		/// These names appear as placeholders in the SQL below. Their matching to values depends on
		/// array position, not on the text.
		/// </summary>
		private const string PRM_OrderID	= "@OrderID";					 
		private const string PRM_Name	= "@Name";					 
		private const string PRM_Tel	= "@Tel";					 
		private const string PRM_Email	= "@Email";					 
		private const string PRM_Zip	= "@Zip";					 
		private const string PRM_Adress	= "@Adress";					 
		private const string PRM_Content	= "@Content";					 
		private const string PRM_OrderDate	= "@OrderDate";					 
		private const string PRM_EndDate	= "@EndDate";					 
		private const string PRM_State	= "@State";					 
		private const string PRM_MemberID	= "@MemberID";					 
		private const string PRM_ChannelID	= "@ChannelID";					 
        #endregion
		
		#region 构造函数
        public Orders()
		{}
		#endregion
		
		#region 取得最大ID
		public int GetMaxID()
		{
			// Passes OrderID and the table name to the base helper; Insert assigns the result as
			// the new key.
			return GetMaxID("OrderID", "Orders"); 
		}
		#endregion
		
		#region 插入数据
		public int  Insert(Model.Orders model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Orders(");			
			strSql.Append("OrderID, Name, Tel, Email, Zip, Adress, Content, OrderDate, EndDate, State, MemberID, ChannelID");
			strSql.Append(") values(");
			strSql.Append("@OrderID, @Name, @Tel, @Email, @Zip, @Adress, @Content, @OrderDate, @EndDate, @State, @MemberID, @ChannelID");
			strSql.Append(")");
			// The key is set on the caller's model before the insert runs, so the model holds it
			// even if nothing is written.
			model.OrderID = GetMaxID();
			// Tel, Email and Adress are stored as empty text when null, since ADO.NET does not
			// send a null parameter value as DBNull. The remaining fields are passed as they are.
			if(model.Tel==null) model.Tel="";
			if(model.Email==null) model.Email="";
			if(model.Adress==null) model.Adress="";

			int iResult = ExecQuery(strSql.ToString(), GetInsertParams(model));
			// A positive ExecQuery result becomes the new OrderID, so key 15 with 1 affected row
			// returns 15. A result of 0 is returned as 0.
			if(iResult > 0)
			iResult = model.OrderID;
			return iResult;
		}
		
		public OleDbParameter[] GetInsertParams(Model.Orders model)
		{
			// The order follows the insert's column list. OrderDate and EndDate are turned into
			// text and parsed back, which drops fractional seconds.
			OleDbParameter[] paras=new OleDbParameter[]{
					new OleDbParameter(PRM_OrderID,model.OrderID),
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Zip,model.Zip),
					new OleDbParameter(PRM_Adress,model.Adress),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_OrderDate,Convert.ToDateTime(model.OrderDate.ToString())),
					new OleDbParameter(PRM_EndDate,Convert.ToDateTime(model.EndDate.ToString())),
					new OleDbParameter(PRM_State,model.State),
					new OleDbParameter(PRM_MemberID,model.MemberID),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};
			return paras;
		}
		#endregion
		
		#region 删除数据
		public int Delete(int intOrderID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Orders where OrderID=@OrderID");

			return ExecQuery(strSql.ToString(), GetIDParams(intOrderID));
		}
		#endregion
		
        #region 取得单条实体对象
		/// <summary>
		/// If no row matches, the model is returned with only its constructor's values.
		/// </summary>
		public Model.Orders GetModel(int intOrderID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select * from Orders where OrderID=@OrderID");

            Model.Orders model = new Model.Orders();
			OleDbDataReader dr=ExecReader(strSql.ToString(), GetIDParams(intOrderID));
			try
			{
				if(dr.Read())
				{
					// Columns 0 to 11 are read by position, so the Orders table's column order
					// under select * must match this mapping. No column is checked for NULL here,
					// so a NULL in any of them throws, and State must be stored as a byte.
					model.OrderID = dr.GetInt32(0);				
					model.Name = dr.GetString(1);				
					model.Tel = dr.GetString(2);				
					model.Email = dr.GetString(3);				
					model.Zip = dr.GetString(4);				
					model.Adress = dr.GetString(5);				
					model.Content = dr.GetString(6);				
					model.OrderDate = dr.GetDateTime(7);				
					model.EndDate = dr.GetDateTime(8);				
					model.State = dr.GetByte(9);				
					model.MemberID = dr.GetInt32(10);				
					model.ChannelID = dr.GetInt32(11);				
				}
			}
			finally
			{
				// Closing in finally releases the reader even when a getter above throws.
				dr.Close();
			}
			return model;
		}
		#endregion
		
		#region 更改数据
		public int Update(Model.Orders model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Orders set ");
			strSql.Append("Name=@Name, Tel=@Tel, Email=@Email, Zip=@Zip, Adress=@Adress, Content=@Content, OrderDate=@OrderDate, EndDate=@EndDate, State=@State, MemberID=@MemberID, ChannelID=@ChannelID ");
			strSql.Append(" where OrderID=@OrderID ");

			return ExecQuery(strSql.ToString(), GetUpdateParams(model));
		}
		
		public OleDbParameter[] GetUpdateParams(Model.Orders model)
		{
			// OrderID is placed last to line up with @OrderID in the WHERE clause, which follows
			// all the SET placeholders.
			OleDbParameter[] paras=new OleDbParameter[]{
					new OleDbParameter(PRM_Name,model.Name),
					new OleDbParameter(PRM_Tel,model.Tel),
					new OleDbParameter(PRM_Email,model.Email),
					new OleDbParameter(PRM_Zip,model.Zip),
					new OleDbParameter(PRM_Adress,model.Adress),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_OrderDate,Convert.ToDateTime(model.OrderDate.ToString())),
					new OleDbParameter(PRM_EndDate,Convert.ToDateTime(model.EndDate.ToString())),
					new OleDbParameter(PRM_State,model.State),
					new OleDbParameter(PRM_MemberID,model.MemberID),
					new OleDbParameter(PRM_ChannelID,model.ChannelID),
					new OleDbParameter(PRM_OrderID,model.OrderID)};
			return paras;
		}
		#endregion
		
		#region 查询返回数据/数据集
		public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// The reader is returned open and should be closed by the caller.
			return GetDataReader(intCount, StrFieldName, "Orders", StrWhere, StrOrder);
		}
		
		public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// Only the first table of the DataSet filled by the base helper is returned.
			return GetDataSet(intCount, StrFieldName, "Orders", StrWhere, StrOrder).Tables[0];
		}
		#endregion

        #region PRM
        public OleDbParameter[] GetIDParams(int intOrderID)
        {
            OleDbParameter[] paras = new OleDbParameter[]{
					 new OleDbParameter(PRM_OrderID,intOrderID)};
            return paras;
        }
        #endregion
		
	}
}
