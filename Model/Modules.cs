using System;
namespace Model
{
	/// <summary>
	/// 模块 。
	/// </summary>
	[Serializable]
	public class Modules
	{
		#region Model
		private int _ModuleID;
		private string _ModuleName;
		private string _ModulePath;
		private string _Sign;
		private int _FatherID;
		/// <summary>
		/// 模块ID
		/// </summary>
		public int ModuleID
		{
			set{ _ModuleID=value;}
			get{return _ModuleID;}
		}
		/// <summary>
		/// 模块名称
		/// </summary>
		public string ModuleName
		{
			set{ _ModuleName=value;}
			get{return _ModuleName;}
		}
		/// <summary>
		/// 模块路径
		/// </summary>
		public string ModulePath
		{
			set{ _ModulePath=value;}
			get{return _ModulePath;}
		}
		/// <summary>
		/// 标识
		/// </summary>
		public string Sign
		{
			set{ _Sign=value;}
			get{return _Sign;}
		}
		/// <summary>
		/// 父ID
		/// </summary>
		public int FatherID
		{
			set{ _FatherID=value;}
			get{return _FatherID;}
		}
		#endregion Model

	}
}
