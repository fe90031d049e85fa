/*
 * Writes Model.Products objects to the Products table and reads them back from Products_V, which
 * also supplies TypeName, BrandName and Logo, all through the helpers inherited from DBHelper.
 * Insert gets a key from GetMaxID, writes it into the model, blanks out null text fields and runs
 * a parameterised insert. Update and Delete target the Products table by ProductID. GetModel and
 * the list helpers read from Products_V. OLE DB binds parameters by position, so each builder's
 * array must follow its SQL's placeholder order.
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
	/// 数据访问类:Products
	/// </summary> 
	public class Products : DBHelper
	{
		#region Const
		/// <summary>
		/// These names match the SQL placeholders in text; the binding itself follows each array's
		/// order.
		/// </summary>
		private const string PRM_ProductID	= "@ProductID";					 
		private const string PRM_ProductName	= "@ProductName";					 
		private const string PRM_TypeID	= "@TypeID";					 
		private const string PRM_BrandID	= "@BrandID";					 
		private const string PRM_Pic	= "@Pic";					 
		private const string PRM_Content	= "@Content";					 
		private const string PRM_Price	= "@Price";					 
		private const string PRM_OffersPrice	= "@OffersPrice";					 
		private const string PRM_Place	= "@Place";					 
		private const string PRM_Pack	= "@Pack";					 
		private const string PRM_SmallPic	= "@SmallPic";					 
		private const string PRM_Hits	= "@Hits";					 
		private const string PRM_Sort	= "@Sort";					 
		private const string PRM_Commend	= "@Commend";					 
		private const string PRM_Poster	= "@Poster";					 
		private const string PRM_Published	= "@Published";					 
		private const string PRM_ChannelID	= "@ChannelID";					 
        #endregion
		
		#region 构造函数
        public Products()
		{}
		#endregion
		
		#region 取得最大ID
		public int GetMaxID()
		{
			// Passes the key column and table name to the base helper; Insert uses the result as
			// the new ProductID.
			return GetMaxID("ProductID", "Products"); 
		}
		#endregion
		
		#region 插入数据
		public int  Insert(Model.Products model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Products(");			
			strSql.Append("ProductID, ProductName, TypeID, BrandID, Pic, Content, Price, OffersPrice, Place, Pack, SmallPic, Hits, Sort, Commend, Poster, Published, ChannelID");
			strSql.Append(") values(");
			strSql.Append("@ProductID, @ProductName, @TypeID, @BrandID, @Pic, @Content, @Price, @OffersPrice, @Place, @Pack, @SmallPic, @Hits, @Sort, @Commend, @Poster, @Published, @ChannelID");
			strSql.Append(")");
			// The key is written into the caller's model before the insert, so the model keeps it
			// regardless of the outcome.
			model.ProductID = GetMaxID();
			// These null text fields become empty strings so they are stored as empty text,
			// because ADO.NET does not send a null parameter value as DBNull. ProductName is
			// passed as it is.
			model.Pic = model.Pic ?? "";
            model.Content = model.Content ?? "";
            model.Place = model.Place ?? "";
            model.Pack = model.Pack ?? "";
            model.SmallPic = model.SmallPic ?? "";
            model.Poster = model.Poster ?? "";

			int iResult = ExecQuery(strSql.ToString(), GetInsertParams(model));
			// A positive ExecQuery result is replaced with the key, so key 30 with 1 affected row
			// returns 30. A result of 0 is returned as 0.
			if(iResult > 0)
			iResult = model.ProductID;
			return iResult;
		}
		
		public OleDbParameter[] GetInsertParams(Model.Products model)
		{
			// The order must match the insert's column list. Published is turned into text and
			// parsed back, which drops fractional seconds.
			OleDbParameter[] paras=new OleDbParameter[]{
					new OleDbParameter(PRM_ProductID,model.ProductID),
					new OleDbParameter(PRM_ProductName,model.ProductName),
					new OleDbParameter(PRM_TypeID,model.TypeID),
					new OleDbParameter(PRM_BrandID,model.BrandID),
					new OleDbParameter(PRM_Pic,model.Pic),
					new OleDbParameter(PRM_Content,model.Content),
					new OleDbParameter(PRM_Price,model.Price),
					new OleDbParameter(PRM_OffersPrice,model.OffersPrice),
					new OleDbParameter(PRM_Place,model.Place),
					new OleDbParameter(PRM_Pack,model.Pack),
					new OleDbParameter(PRM_SmallPic,model.SmallPic),
					new OleDbParameter(PRM_Hits,model.Hits),
					new OleDbParameter(PRM_Sort,model.Sort),
					new OleDbParameter(PRM_Commend,model.Commend),
					new OleDbParameter(PRM_Poster,model.Poster),
					new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),
					new OleDbParameter(PRM_ChannelID,model.ChannelID)};
			return paras;
		}
		#endregion
		
		#region 删除数据
		public int Delete(int intProductID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Products where ProductID=@ProductID");

			return ExecQuery(strSql.ToString(), GetIDParams(intProductID));
		}
		#endregion
		
        #region 取得单条实体对象
		public Model.Products GetModel(int intProductID)
		{
			StringBuilder strSql = new StringBuilder();
			// This reads from Products_V rather than the Products table, so the extra columns at
			// positions 17 onward are available. When no row matches, the model keeps its
			// constructor values.
			strSql.Append("select * from Products_V where ProductID=@ProductID");

            Model.Products model = new Model.Products();
            OleDbDataReader dr = ExecReader(strSql.ToString(), GetIDParams(intProductID));
			try
			{
				if(dr.Read())
				{
					// Positions 0 to 16 must line up with the column order Products_V exposes
					// under select *. Unguarded getters throw on NULL, and Commend must be stored
					// as a byte.
					model.ProductID = dr.GetInt32(0);				
					model.ProductName = dr.GetString(1);				
					model.TypeID = dr.GetInt32(2);				
					model.BrandID = dr.GetInt32(3);				
					model.Pic = dr.GetString(4);				
					model.Content = dr.GetString(5);
	                model.Price = Convert.ToDouble(dr[6]);
					model.OffersPrice = Convert.ToDouble(dr[7]);				
					model.Place = dr.GetString(8);				
					model.Pack = dr.GetString(9);				
					model.SmallPic = dr.GetString(10);				
					model.Hits = dr.GetInt32(11);				
					model.Sort = dr.GetInt32(12);				
					model.Commend = dr.GetByte(13);				
					model.Poster = dr.GetString(14);				
					model.Published = dr.GetDateTime(15);				
					model.ChannelID = dr.GetInt32(16);				
					// Only TypeName at position 17 is checked for NULL. BrandName and Logo are
					// read by name and passed through ToString, which turns NULL into an empty
					// string.
					model.TypeName = (dr.IsDBNull(17) ? "" : dr.GetString(17));
	                model.BrandName = dr["BrandName"].ToString();
	                model.Logo = dr["Logo"].ToString();
				}
			}
			finally
			{
				// Closing in finally releases the reader even when a getter or conversion throws.
				dr.Close();
			}
			return model;
		}
		#endregion
		
		#region 更改数据
		public int Update(Model.Products model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append(" update Products set ");
			// The update writes to the Products table itself, not to Products_V, and matches the
			// row only in the trailing WHERE clause.
			strSql.Append(" ProductName=@ProductName, TypeID=@TypeID, BrandID=@BrandID, Pic=@Pic, Content=@Content, Price=@Price, OffersPrice=@OffersPrice, Place=@Place, Pack=@Pack, SmallPic=@SmallPic, Hits=@Hits, Sort=@Sort, Commend=@Commend, Poster=@Poster, Published=@Published, ChannelID=@ChannelID");
			strSql.Append(" where ProductID=@ProductID ");

			return ExecQuery(strSql.ToString(), GetUpdateParams(model));
		}
		
		public OleDbParameter[] GetUpdateParams(Model.Products model)
		{
			// ProductID comes last to match @ProductID's position after all the SET placeholders.
			// Published is converted the same way as in the insert builder.
			OleDbParameter[] paras=new OleDbParameter[]{
				new OleDbParameter(PRM_ProductName,model.ProductName),					
				new OleDbParameter(PRM_TypeID,model.TypeID),					
				new OleDbParameter(PRM_BrandID,model.BrandID),					
				new OleDbParameter(PRM_Pic,model.Pic),					
				new OleDbParameter(PRM_Content,model.Content),					
				new OleDbParameter(PRM_Price,model.Price),					
				new OleDbParameter(PRM_OffersPrice,model.OffersPrice),					
				new OleDbParameter(PRM_Place,model.Place),					
				new OleDbParameter(PRM_Pack,model.Pack),					
				new OleDbParameter(PRM_SmallPic,model.SmallPic),					
				new OleDbParameter(PRM_Hits,model.Hits),					
				new OleDbParameter(PRM_Sort,model.Sort),					
				new OleDbParameter(PRM_Commend,model.Commend),					
				new OleDbParameter(PRM_Poster,model.Poster),					
				new OleDbParameter(PRM_Published,Convert.ToDateTime(model.Published.ToString())),					
				new OleDbParameter(PRM_ChannelID,model.ChannelID),					
				new OleDbParameter(PRM_ProductID,model.ProductID)};
			return paras;
		}
		#endregion
		
		#region 查询返回数据/数据集
		public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// List reads also go through Products_V, so the rows carry the extra columns. The
			// reader is returned open and should be closed by the caller.
			return GetDataReader(intCount, StrFieldName, "Products_V", StrWhere, StrOrder);
		}
		
		public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// Returns the first table of the DataSet the base helper fills from Products_V.
			return GetDataSet(intCount, StrFieldName, "Products_V", StrWhere, StrOrder).Tables[0];
		}
		#endregion

        #region PRM
        public OleDbParameter[] GetIDParams(int intProductID)
        {
            // This one-entry array serves Delete and GetModel, which each have only the @ProductID
            // placeholder.
            OleDbParameter[] paras = new OleDbParameter[]{
					 new OleDbParameter(PRM_ProductID,intProductID)};
            return paras;
        }
        #endregion
		
	}
}
