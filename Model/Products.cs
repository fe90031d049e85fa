using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Products 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Products
	{

        #region constructed
        public Products() 
        { 
        
        }

        #endregion
        #region Model
		/// <summary>
		/// Values are stored as assigned. The prices are not compared, so OffersPrice may exceed
		/// Price.
		/// </summary>
		private int _ProductID;
		private string _ProductName;
		private int _TypeID;
		private int _BrandID;
		private string _Pic;
		private string _Content;
		/// <summary>
		/// Price and OffersPrice are doubles, so decimal amounts are inexact. For example, 0.1 +
		/// 0.2 gives 0.30000000000000004, not 0.3.
		/// </summary>
		private double _Price;
		private double _OffersPrice;
		private string _Place;
		private string _Pack;
		private string _SmallPic;
		private int _Hits;
		private int _Sort;
		/// <summary>
		/// Commend is a byte code, not a bool.
		/// </summary>
		private byte _Commend;
		private string _Poster;
		private DateTime _Published;
		private int _ChannelID;
        /// <summary>
        /// TypeName, BrandName and Logo are display values kept beside TypeID and BrandID. Nothing
        /// here keeps them in step with the IDs.
        /// </summary>
        private string _TypeName;//栏目名称
        private string _BrandName;//品牌名称
        private string _Logo;//品牌图片
		/// <summary>
		/// 产品ID
		/// </summary>
		public int ProductID
		{
			set{ _ProductID=value;}
			get{return _ProductID;}
		}
		/// <summary>
		/// 产品名称
		/// </summary>
		public string ProductName
		{
			set{ _ProductName=value;}
			get{return _ProductName;}
		}
		/// <summary>
		/// TypeID
		/// </summary>
		public int TypeID
		{
			set{ _TypeID=value;}
			get{return _TypeID;}
		}
		/// <summary>
		/// BrandID
		/// </summary>
		public int BrandID
		{
			set{ _BrandID=value;}
			get{return _BrandID;}
		}
		/// <summary>
		/// 图片
		/// </summary>
		public string Pic
		{
			set{ _Pic=value;}
			get{return _Pic;}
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
		/// 价格
		/// </summary>
		public double Price
		{
			set{ _Price=value;}
			get{return _Price;}
		}
		/// <summary>
		/// 优惠价
		/// </summary>
		public double OffersPrice
		{
			set{ _OffersPrice=value;}
			get{return _OffersPrice;}
		}
		/// <summary>
		/// 产地
		/// </summary>
		public string Place
		{
			set{ _Place=value;}
			get{return _Place;}
		}
		/// <summary>
		/// 规格
		/// </summary>
		public string Pack
		{
			set{ _Pack=value;}
			get{return _Pack;}
		}
		/// <summary>
		/// 产品小图
		/// </summary>
		public string SmallPic
		{
			set{ _SmallPic=value;}
			get{return _SmallPic;}
		}
		/// <summary>
		/// 点击
		/// </summary>
		public int Hits
		{
			set{ _Hits=value;}
			get{return _Hits;}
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
		/// 人气ico
		/// </summary>
		public string Poster
		{
			set{ _Poster=value;}
			get{return _Poster;}
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime Published
		{
			set{ _Published=value;}
			get{return _Published;}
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
        /// 栏目名称
        /// </summary>
        public string TypeName
        {
            set { _TypeName = value; }
            get { return _TypeName; }
        }
        /// <summary>
        /// 品牌图片
        /// </summary>
        public string Logo
        {
            set { _Logo = value; }
            get { return _Logo; }
        }

        /// <summary>
        /// 品牌表品牌名称 
        /// </summary>
        public string BrandName
        {
            set { _BrandName = value; }
            get { return _BrandName; }
        }
		#endregion Model
	}
}
