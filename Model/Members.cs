using System;
namespace Model
{
	/// <summary>
	/// 会员 。
	/// </summary>
	[Serializable]
	public class Members
	{
		#region Model
		private int _MemberID;
		private string _Account;
		private string _PWD;
		private string _Name;
		private bool _Sex;
		private string _NickName;
		private string _HeadPic;
		private DateTime _Birth;
		private string _Tel;
		private string _Mobile;
		private string _Address;
		private string _Question;
		private string _Answer;
		private string _Email;
		private string _Introduce;
		private byte _Rank;
		private bool _Audited;
		private DateTime _RegDate;
		private int _ChannelID;
		/// <summary>
		/// 会员ID
		/// </summary>
		public int MemberID
		{
			set{ _MemberID=value;}
			get{return _MemberID;}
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
		/// 性别
		/// </summary>
		public bool Sex
		{
			set{ _Sex=value;}
			get{return _Sex;}
		}
		/// <summary>
		/// 昵称
		/// </summary>
		public string NickName
		{
			set{ _NickName=value;}
			get{return _NickName;}
		}
		/// <summary>
		/// 头像
		/// </summary>
		public string HeadPic
		{
			set{ _HeadPic=value;}
			get{return _HeadPic;}
		}
		/// <summary>
		/// 生日
		/// </summary>
		public DateTime Birth
		{
			set{ _Birth=value;}
			get{return _Birth;}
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
		/// 手机
		/// </summary>
		public string Mobile
		{
			set{ _Mobile=value;}
			get{return _Mobile;}
		}
		/// <summary>
		/// 地址
		/// </summary>
		public string Address
		{
			set{ _Address=value;}
			get{return _Address;}
		}
		/// <summary>
		/// 密码问题
		/// </summary>
		public string Question
		{
			set{ _Question=value;}
			get{return _Question;}
		}
		/// <summary>
		/// 密码答案
		/// </summary>
		public string Answer
		{
			set{ _Answer=value;}
			get{return _Answer;}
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
		/// 简介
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
		/// 审核
		/// </summary>
		public bool Audited
		{
			set{ _Audited=value;}
			get{return _Audited;}
		}
		/// <summary>
		/// 注册时间
		/// </summary>
		public DateTime RegDate
		{
			set{ _RegDate=value;}
			get{return _RegDate;}
		}
		/// <summary>
		/// 模型ID
		/// </summary>
		public int ChannelID
		{
			set{ _ChannelID=value;}
			get{return _ChannelID;}
		}
		#endregion Model

	}
}
