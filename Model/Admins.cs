using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Admins 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Admins
	{
		public Admins()
		{}
		#region Model
		/// <summary>
		/// The setters do no hashing or checks. PWD and Rights are stored exactly as assigned.
		/// </summary>
		private int _AdminID;
		private string _Account;
		private string _PWD;
		private string _Name;
		private string _Tel;
		private string _Email;
		private string _Introduce;
		/// <summary>
		/// Rank is a byte, so it ranges from 0 to 255.
		/// </summary>
		private byte _Rank;
		private string _Rights;
		private DateTime _Created;
		/// <summary>
		/// Enabled defaults to false when not set.
		/// </summary>
		private bool _Enabled;
		/// <summary>
		/// 管理员ID
		/// </summary>
		public int AdminID
		{
			set{ _AdminID=value;}
			get{return _AdminID;}
		}
		/// <summary>
		/// 帐号
		/// </summary>
		public string Account
		{
			set{ _Account=value;}
			get{return _Account;}
		}
		/// <summary>
		/// 密码
		/// </summary>
		public string PWD
		{
			set{ _PWD=value;}
			get{return _PWD;}
		}
		/// <summary>
		/// 姓名
		/// </summary>
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		/// <summary>
		/// 电话
		/// </summary>
		public string Tel
		{
			set{ _Tel=value;}
			get{return _Tel;}
		}
		/// <summary>
		/// 邮箱
		/// </summary>
		public string Email
		{
			set{ _Email=value;}
			get{return _Email;}
		}
		/// <summary>
		/// 介绍
		/// </summary>
		public string Introduce
		{
			set{ _Introduce=value;}
			get{return _Introduce;}
		}
		/// <summary>
		/// 等级
		/// </summary>
		public byte Rank
		{
			set{ _Rank=value;}
			get{return _Rank;}
		}
		/// <summary>
		/// 权限
		/// </summary>
		public string Rights
		{
			set{ _Rights=value;}
			get{return _Rights;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime Created
		{
			set{ _Created=value;}
			get{return _Created;}
		}
		/// <summary>
		/// 启用
		/// </summary>
		public bool Enabled
		{
			set{ _Enabled=value;}
			get{return _Enabled;}
		}
		#endregion Model

	}
}
