using System.Data;
using System.Data.OleDb;
using Model;

namespace BLL
{
	/// <summary>
	/// LogAdmins业务模型
	/// </summary>
	public class LogAdmins
	{
		/// <summary>
		/// Each instance creates its own DAL.LogAdmins; nothing here is static or shared between
		/// callers.
		/// </summary>
		private DAL.LogAdmins dal = new DAL.LogAdmins();
		public LogAdmins()
		{
		}
		#region 增删改查
		/// <summary>
		/// 写入数据
		/// </summary>
		public int Insert(Model.LogAdmins model)
		{
			return dal.Insert(model);
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		public int Delete(int intLogID)
		{
			return dal.Delete(intLogID);
		}
		/// <summary>
		/// 读取数据
		/// </summary>
		public Model.LogAdmins GetModel(int intLogID)
		{
			return dal.GetModel(intLogID);
		}
		/// <summary>
		/// 按管理员ID读取数据
		/// </summary>
		public Model.LogAdmins GetModelToAdminID(int intAdminID)
		{
			// Looks up by admin id, not log id, and returns a single model, so an admin with
			// several log rows still yields one result as chosen by the data layer.
			return dal.GetModelToAdminID(intAdminID);
		}
		/// <summary>
		/// 更新数据
		/// </summary>
		public int Update(Model.LogAdmins model)
		{
			return dal.Update(model);
		}
		/// <summary>
		/// 按管理员ID更新日志
		/// </summary>
		public int UpdateLogs(int intAdminID)
		{
			// Keyed by admin id, so every log row the data layer matches for that admin may be
			// affected.
			return dal.UpdateLogs(intAdminID);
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
