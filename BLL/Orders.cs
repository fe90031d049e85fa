using System.Data;
using System.Data.OleDb;
using Model;

namespace BLL
{
	/// <summary>
	/// Orders业务模型
	/// </summary>
	public class Orders
	{
		/// <summary>
		/// Each instance creates its own DAL.Orders; nothing here is static or shared between
		/// callers.
		/// </summary>
		private DAL.Orders dal = new DAL.Orders();
		public Orders()
		{
		}
		#region 增删改查
		/// <summary>
		/// 写入数据
		/// </summary>
		public int Insert(Model.Orders model)
		{
			// Passed straight to the data layer with no checks here, so the returned int is
			// whatever the data layer reports.
			return dal.Insert(model);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public int Delete(int intOrderID)
		{
			return dal.Delete(intOrderID);
		}
		/// <summary>
		/// 读取数据
		/// </summary>
		public Model.Orders GetModel(int intOrderID)
		{
			// Whatever the data layer returns for an unknown id, including null, reaches the
			// caller unchanged.
			return dal.GetModel(intOrderID);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public int Update(Model.Orders model)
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
