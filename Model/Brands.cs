namespace Model
{
	/// <summary>
	/// 实体类T_Brands 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Brands
	{
        public Brands()
        { }
		#region Model
		/// <summary>
		/// There is no validation. Sort and ChannelID default to 0.
		/// </summary>
		private int _BrandID;
		private string _BrandName;
		private string _Logo;
		private int _Sort;
		/// <summary>
		/// Commend is a byte code from 0 to 255, not a bool.
		/// </summary>
		private byte _Commend;
		private int _ChannelID;
		/// <summary>
		/// 品牌ID
		/// </summary>
		public int BrandID
		{
			set{ _BrandID=value;}
			get{return _BrandID;}
		}
		/// <summary>
		/// 品牌名称
		/// </summary>
		public string BrandName
		{
			set{ _BrandName=value;}
			get{return _BrandName;}
		}
		/// <summary>
		/// 品牌LOGO
		/// </summary>
		public string Logo
		{
			set{ _Logo=value;}
			get{return _Logo;}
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
		/// 推荐
		/// </summary>
		public byte Commend
		{
			set{ _Commend=value;}
			get{return _Commend;}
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
