using System.Data;
using System.Data.OleDb;
using Model;

namespace BLL
{
	/// <summary>
	/// Applys业务模型
	/// </summary>
	public class Applys
	{
		/// <summary>
		/// Each instance creates its own DAL.Applys; nothing here is static or shared between
		/// callers.
		/// </summary>
		private DAL.Applys dal = new DAL.Applys();
		public Applys()
		{
		}
		#region 增删改查
		/// <summary>
		/// 写入数据
		/// </summary>
		public int Insert(Model.Applys model)
		{
			return dal.Insert(model);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public int Delete(int intApplyID)
		{
			return dal.Delete(intApplyID);
		}
		/// <summary>
		/// 读取数据
		/// </summary>
		public Model.Applys GetModel(int intApplyID)
		{
			// Reading a model does not change its viewed state; call UpdateView separately for
			// that.
			return dal.GetModel(intApplyID);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public int Update(Model.Applys model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 更新查看状态
		/// </summary>
		public int UpdateView(int intApplyID)
		{
			// Takes only the id, so the new view state is decided entirely by the data layer.
			return dal.UpdateView(intApplyID);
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
