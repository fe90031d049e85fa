namespace Model
{
	/// <summary>
	/// 实体类T_Channels 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Channels
	{
        public Channels()
        { }
		#region Model
		/// <summary>
		/// FatherModelID and Depth are stored as given. Nothing here keeps Depth consistent with
		/// the parent chain.
		/// </summary>
		private int _ChannelID;
		private string _ChannelName;
		private string _ContentTemplate;
		private string _ListTemplate;
		private int _FatherModelID;
		/// <summary>
		/// ShowModuleID is a string, not an int, so it can hold more than a single number.
		/// </summary>
		private string _ShowModuleID;
		/// <summary>
		/// EnabledType defaults to false.
		/// </summary>
		private bool _EnabledType;
		private int _Depth;
		/// <summary>
		/// 模型id
		/// </summary>
		public int ChannelID
		{
			set{ _ChannelID=value;}
			get{return _ChannelID;}
		}
		/// <summary>
		/// 模型名称
		/// </summary>
		public string ChannelName
		{
			set{ _ChannelName=value;}
			get{return _ChannelName;}
		}
		/// <summary>
		/// 内容模板
		/// </summary>
		public string ContentTemplate
		{
			set{ _ContentTemplate=value;}
			get{return _ContentTemplate;}
		}
		/// <summary>
		/// 列表模板
		/// </summary>
		public string ListTemplate
		{
			set{ _ListTemplate=value;}
			get{return _ListTemplate;}
		}
		/// <summary>
		/// 父id
		/// </summary>
		public int FatherModelID
		{
			set{ _FatherModelID=value;}
			get{return _FatherModelID;}
		}
		/// <summary>
		/// 展示模型字段ID
		/// </summary>
		public string ShowModuleID
		{
			set{ _ShowModuleID=value;}
			get{return _ShowModuleID;}
		}
		/// <summary>
		/// 启用栏目
		/// </summary>
		public bool EnabledType
		{
			set{ _EnabledType=value;}
			get{return _EnabledType;}
		}
		/// <summary>
		/// 深度
		/// </summary>
		public int Depth
		{
			set{ _Depth=value;}
			get{return _Depth;}
		}
		#endregion Model
	}
}
