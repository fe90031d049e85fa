using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Messages 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Messages
	{
        public Messages()
        { }
		#region Model
		/// <summary>
		/// Audit and IPShow default to false when not set.
		/// </summary>
		private int _MessageID;
		private string _Title;
		private string _Content;
		private string _Name;
		private string _Tel;
		private string _Email;
		private string _Adress;
		private bool _Audit;
		/// <summary>
		/// ReContent stays null until a reply is assigned.
		/// </summary>
		private string _ReContent;
		private DateTime _PosterTime;
		/// <summary>
		/// AdminID is a plain int with no link to Admins enforced here. When unset it reads as 0.
		/// </summary>
		private int _AdminID;
		private int _ChannelID;
		/// <summary>
		/// IPAdress is free text, and its format is not checked.
		/// </summary>
		private string _IPAdress;
		private bool _IPShow;
		/// <summary>
		/// 留言ID
		/// </summary>
		public int MessageID
		{
			set{ _MessageID=value;}
			get{return _MessageID;}
		}
		/// <summary>
		/// 留言标题
		/// </summary>
		public string Title
		{
			set{ _Title=value;}
			get{return _Title;}
		}
		/// <summary>
		/// 留言内容
		/// </summary>
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		/// <summary>
		/// 联系电话
		/// </summary>
		public string Tel
		{
			set{ _Tel=value;}
			get{return _Tel;}
		}
		/// <summary>
		/// 电子邮箱
		/// </summary>
		public string Email
		{
			set{ _Email=value;}
			get{return _Email;}
		}
		/// <summary>
		/// 联系地址
		/// </summary>
		public string Adress
		{
			set{ _Adress=value;}
			get{return _Adress;}
		}
		/// <summary>
		/// 审核
		/// </summary>
		public bool Audit
		{
			set{ _Audit=value;}
			get{return _Audit;}
		}
		/// <summary>
		/// 回复
		/// </summary>
		public string ReContent
		{
			set{ _ReContent=value;}
			get{return _ReContent;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime PosterTime
		{
			set{ _PosterTime=value;}
			get{return _PosterTime;}
		}
		/// <summary>
		/// 管理ID
		/// </summary>
		public int AdminID
		{
			set{ _AdminID=value;}
			get{return _AdminID;}
		}
		/// <summary>
		/// 模型ID
		/// </summary>
		public int ChannelID
		{
			set{ _ChannelID=value;}
			get{return _ChannelID;}
		}
		/// <summary>
		/// IP地址
		/// </summary>
		public string IPAdress
		{
			set{ _IPAdress=value;}
			get{return _IPAdress;}
		}
		/// <summary>
		/// IP显示
		/// </summary>
		public bool IPShow
		{
			set{ _IPShow=value;}
			get{return _IPShow;}
		}
		#endregion Model
	}
}
