using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Articles 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Articles
	{
		/// <summary>
		/// Like the other records, this one checks nothing on set. Unset ints are 0 and an unset
		/// Published is DateTime.MinValue.
		/// </summary>
		private int _ArticleID;
		private string _Title;
		private string _TitleColor;
		private int _TypeID;
		private string _Pic;
		private string _Brief;
		private string _Content;
		private string _Editor;
		private string _Source;
		private DateTime _Published;
		private int _Hits;
		private int _Sort;
		/// <summary>
		/// Commend is a byte code rather than a bool, so values other than 0 and 1 can be stored.
		/// </summary>
		private byte _Commend;
		private int _ChannelID;
		/// <summary>
		/// TypeName is a display value kept beside TypeID. Setting one does not update the other.
		/// </summary>
		private string _TypeName;//栏目名称

        public Articles() 
        {
            
        }
		#region Model
		public int ArticleID
		{
			set{ _ArticleID=value;}
			get{return _ArticleID;}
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
		/// 标题颜色
		/// </summary>
		public string TitleColor
		{
			set{ _TitleColor=value;}
			get{return _TitleColor;}
		}
		/// <summary>
		/// 栏目ID
		/// </summary>
		public int TypeID
		{
			set{ _TypeID=value;}
			get{return _TypeID;}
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
		/// 简介
		/// </summary>
		public string Brief
		{
			set{ _Brief=value;}
			get{return _Brief;}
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
		/// 编辑
		/// </summary>
		public string Editor
		{
			set{ _Editor=value;}
			get{return _Editor;}
		}
		/// <summary>
		/// 来源
		/// </summary>
		public string Source
		{
			set{ _Source=value;}
			get{return _Source;}
		}
		/// <summary>
		/// 时间
		/// </summary>
		public DateTime Published
		{
			set{ _Published=value;}
			get{return _Published;}
		}
		/// <summary>
		/// 点击
		/// </summary>
		public int Hits
		{
			// Hits is an int, so it can hold at most 2,147,483,647.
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
		#endregion Model
	}
}
