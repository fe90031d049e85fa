/*
 * Stores order-line rows in OrderDetails, each holding an order key, a product key and an amount,
 * and reads them back as Model.OrderDetails. Insert takes the new DetailID from GetMaxID and
 * returns it on success. Update, Delete and GetModel each address one row by DetailID. The list
 * queries read the OrderDetails_V source instead of the table, so their columns come from that
 * source rather than from the four mapped here.
 */
using System.Text;
using System.Data.OleDb;


namespace DAL
{
	/// <summary>
	/// 数据访问类 OrderDetails。
	/// </summary>
    public class OrderDetails : DBHelper
    {
        private const string PRM_DetailID = "@DetailID";
        private const string PRM_OrderID = "@OrderID";
        private const string PRM_ProductID = "@ProductID";
        private const string PRM_Amount = "@Amount";

        #region 构造函数
		public OrderDetails()
		{
		}
        #endregion
        /// <summary>
        ///得到最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Passes DetailID and OrderDetails to the base helper; Insert adopts the result as the
            // new key.
            return base.GetMaxID("DetailID", "OrderDetails");
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Insert(Model.OrderDetails model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into OrderDetails(");
            strSql.Append("DetailID, OrderID, ProductID, Amount");
            strSql.Append(") values (");
            strSql.Append("@DetailID, @OrderID, @ProductID, @Amount");
            strSql.Append(")");

            // Set before the parameters are built, so the key is inserted and stays on the model.
            // A positive base result is then replaced by it; for example, a key of 105 makes
            // Insert return 105.
            model.DetailID = GetMaxID();
            int flag=base.ExecQuery(strSql.ToString(), GetInsertParams(model));
            if (flag > 0)
                flag = model.DetailID;
            return flag;
        }
        public OleDbParameter[] GetInsertParams(Model.OrderDetails model)
        {
            // Same order as the placeholder list, with DetailID first.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_DetailID,model.DetailID),
					new OleDbParameter(PRM_OrderID,model.OrderID),
					new OleDbParameter(PRM_ProductID,model.ProductID),
					new OleDbParameter(PRM_Amount,model.Amount)
					};
            return parameters;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int intOrderDetailID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from OrderDetails where DetailID=@DetailID");
            // Returns the base result for removing one line by DetailID.
            return base.ExecQuery(strSql.ToString(), GetIDParams(intOrderDetailID));
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Model.OrderDetails GetModel(int intOrderDetailID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from OrderDetails where DetailID=@DetailID");
            Model.OrderDetails model = new Model.OrderDetails();
            OleDbDataReader odr = base.ExecReader(strSql.ToString(), GetIDParams(intOrderDetailID));
            try
            {
                // If no row matches, the default model is returned.
                if (odr.Read())
                {
                    // Reads by ordinal, so select * must yield DetailID, OrderID, ProductID and
                    // Amount as the first four columns, each a 32-bit integer. GetInt32 throws on
                    // DBNull.
                    model.DetailID = odr.GetInt32(0);
                    model.OrderID = odr.GetInt32(1);
                    model.ProductID = odr.GetInt32(2);
                    model.Amount = odr.GetInt32(3);
                }
            }
            finally
            {
                // Closed even if a read throws.
                odr.Close();
            }
            return model;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(Model.OrderDetails model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" update OrderDetails set ");
            strSql.Append(" OrderID=@OrderID,ProductID=@ProductID,Amount=@Amount");
            strSql.Append(" where DetailID=@DetailID ");

            return base.ExecQuery(strSql.ToString(), GetUpdateParams(model));
        }
        public OleDbParameter[] GetUpdateParams(Model.OrderDetails model)
        {
            // DetailID comes last because its placeholder is in the WHERE clause, after the three
            // SET values.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_OrderID,model.OrderID),
					new OleDbParameter(PRM_ProductID,model.ProductID),
					new OleDbParameter(PRM_Amount,model.Amount),
					new OleDbParameter(PRM_DetailID,model.DetailID)
					};

            return parameters;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Queries OrderDetails_V, not the OrderDetails table; the returned reader is handed to
            // the caller to close.
            return GetDataReader(intCount, StrFieldName, " OrderDetails_V ", StrWhere, StrOrder);
        }
        public System.Data.DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
        {
            // Returns the first table of the DataSet from the same view.
            return GetDataSet(intCount, StrFieldName, " OrderDetails_V ", StrWhere, StrOrder).Tables[0];
        }
        public OleDbParameter[] GetIDParams(int intOrderDetailID)
        {
            // Key filter shared by Delete and GetModel.
            OleDbParameter[] parameters = {
					new OleDbParameter(PRM_DetailID,intOrderDetailID )
                                       };
            return parameters;
        }

	}
}
