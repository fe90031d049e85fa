namespace Model
{
	/// <summary>
	/// 友情连接
	/// </summary>
	public class Links
	{
        public Links(){}
		#region Model
		/// <summary>
		/// There are no checks on set.
		/// </summary>
		private int _LinkID;
		private string _SiteName;
		private string _Logo;
		private string _LinkUrl;
		private string _Content;
		private int _Sort;
		/// <summary>
		/// Classes is a bool, so only two link kinds can be expressed.
		/// </summary>
		private bool _Classes;
		private int _ChannelID;
		/// <summary>
		/// 连接ID
		/// </summary>
		public int LinkID
		{
			set{ _LinkID=value;}
			get{return _LinkID;}
		}
		/// <summary>
		/// 站点名称
		/// </summary>
		public string SiteName
		{
			set{ _SiteName=value;}
			get{return _SiteName;}
		}
		/// <summary>
		/// logo
		/// </summary>
		public string Logo
		{
			set{ _Logo=value;}
			get{return _Logo;}
		}
		/// <summary>
		/// 连接目标地址
		/// </summary>
		public string LinkUrl
		{
			// LinkUrl is stored without any format check.
			set{ _LinkUrl=value;}
			get{return _LinkUrl;}
		}
		/// <summary>
		/// 文本
		/// </summary>
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int Sort
		{
			set{ _Sort=value;}
			get{return _Sort;}
		}
		/// <summary>
		/// 类型
		/// </summary>
		public bool Classes
		{
			set{ _Classes=value;}
			get{return _Classes;}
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
