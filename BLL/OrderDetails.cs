using System.Data;
using System.Data.OleDb;
using Model;

namespace BLL
{
	/// <summary>
	/// OrderDetails业务模型
	/// </summary>
	public class OrderDetails
	{
		/// <summary>
		/// Each instance creates its own DAL.OrderDetails; nothing here is static or shared between
		/// callers.
		/// </summary>
		private DAL.OrderDetails dal = new DAL.OrderDetails();
		public OrderDetails()
		{
		}
		#region 增删改查
		/// <summary>
		/// 写入数据
		/// </summary>
		public int Insert(Model.OrderDetails model)
		{
			return dal.Insert(model);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public int Delete(int intOrderDetailID)
		{
			// The id goes on to the data layer unchanged as the key of the row to delete.
			return dal.Delete(intOrderDetailID);
		}
		/// <summary>
		/// 读取数据
		/// </summary>
		public Model.OrderDetails GetModel(int intOrderDetailID)
		{
			// The same id is the lookup key; whatever the data layer returns for it, including
			// null, reaches the caller.
			return dal.GetModel(intOrderDetailID);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public int Update(Model.OrderDetails model)
		{
			return dal.Update(model);
		}
		#endregion
		#region 常用获取数据方法
		/// <summary>
		/// 返回Datareader数据集
		/// </summary>
		/// <param name="intCount">返回的记录条数(0为全部记录)</param>
		/// <param name="StrFieldName">要获取的字段列表</param>
		/// <param name="StrWhere">查询条件</param>
		/// <param name="StrOrder">排序条件</param>
		public OleDbDataReader GetDataReader(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// The reader is returned unread, so closing it is the caller's job. An intCount of 0
			// asks for every record.
			return dal.GetDataReader(intCount, StrFieldName, StrWhere, StrOrder);
		}
		/// <summary>
		/// 返回DataTable数据集
		/// </summary>
		/// <param name="intCount">返回的记录条数(0为全部记录)</param>
		/// <param name="StrFieldName">要获取的字段列表</param>
		/// <param name="StrWhere">查询条件</param>
		/// <param name="StrOrder">排序条件</param>
		public DataTable GetDataTable(int intCount, string StrFieldName, string StrWhere, string StrOrder)
		{
			// Takes the same arguments as GetDataReader and passes them on unchanged.
			return dal.GetDataTable(intCount, StrFieldName, StrWhere, StrOrder);
		}
		#endregion
	}
}
