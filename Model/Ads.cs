using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Ads 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Ads
	{

        public Ads() { }
		#region Model
		/// <summary>
		/// There are no checks on set.
		/// </summary>
		private int _AdID;
		private string _Title;
		/// <summary>
		/// Classes is a byte code from 0 to 255. Its values are defined outside this class.
		/// </summary>
		private byte _Classes;
		private string _AdPath;
		private string _Content;
		private DateTime _Published;
		/// <summary>
		/// AdLink is stored without any URL format check.
		/// </summary>
		private string _AdLink;
		private int _ChannelID;
		/// <summary>
		/// 广告ID
		/// </summary>
		public int AdID
		{
			set{ _AdID=value;}
			get{return _AdID;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string Title
		{
			set{ _Title=value;}
			get{return _Title;}
		}
		/// <summary>
		/// 类别
		/// </summary>
		public byte Classes
		{
			set{ _Classes=value;}
			get{return _Classes;}
		}
		/// <summary>
		/// 广告路径
		/// </summary>
		public string AdPath
		{
			set{ _AdPath=value;}
			get{return _AdPath;}
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		/// <summary>
		/// 日期
		/// </summary>
		public DateTime Published
		{
			set{ _Published=value;}
			get{return _Published;}
		}
		/// <summary>
		/// 广告连接
		/// </summary>
		public string AdLink
		{
			set{ _AdLink=value;}
			get{return _AdLink;}
		}
        /// <summary>
        /// 模型ID
        /// </summary>
        public int ChannelID
        {
            get { return _ChannelID; }
            set { _ChannelID = value; }
        }
		#endregion Model
	}
}
