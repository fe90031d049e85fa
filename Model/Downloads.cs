using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Downloads 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Downloads
	{
        /// <summary>
        /// TypeName is kept separately from TypeID. Nothing ties the two together.
        /// </summary>
        private string _TypeName;//栏目名称

        #region constructed
		public Downloads()
		{}
        #endregion
        #region Model
		private int _FileID;
		private string _FileName;
		private int _TypeID;
		private string _Pic;
		private string _Content;
		private string _FilePath;
		/// <summary>
		/// FileLength is an int, so it caps at 2,147,483,647. The unit is not fixed by this class.
		/// </summary>
		private int _FileLength;
		private int _Hits;
		private byte _Commend;
		/// <summary>
		/// When unset, UpDated reads as DateTime.MinValue.
		/// </summary>
		private DateTime _UpDated;
		private int _ChannelID;
		/// <summary>
		/// 文件ID
		/// </summary>
		public int FileID
		{
			set{ _FileID=value;}
			get{return _FileID;}
		}
		/// <summary>
		/// 文件名称
		/// </summary>
		public string FileName
		{
			set{ _FileName=value;}
			get{return _FileName;}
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
		/// 图片名称
		/// </summary>
		public string Pic
		{
			set{ _Pic=value;}
			get{return _Pic;}
		}
		/// <summary>
		/// 简介
		/// </summary>
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		/// <summary>
		/// 文件路径
		/// </summary>
		public string FilePath
		{
			set{ _FilePath=value;}
			get{return _FilePath;}
		}
		/// <summary>
		/// 文件大小
		/// </summary>
		public int FileLength
		{
			set{ _FileLength=value;}
			get{return _FileLength;}
		}
		/// <summary>
		/// 点击次数
		/// </summary>
		public int Hits
		{
			set{ _Hits=value;}
			get{return _Hits;}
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
		/// 更新时间
		/// </summary>
		public DateTime UpDated
		{
			set{ _UpDated=value;}
			get{return _UpDated;}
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
