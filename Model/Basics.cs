using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Basics 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Basics
	{
        public Basics()
        { }
		#region Model
		/// <summary>
		/// This is a plain holder with no checks. Title, Brief and Content are null until set.
		/// </summary>
		private int _BasicID;
		private string _Title;
		private string _Brief;
		private string _Content;
		/// <summary>
		/// An unset Published reads as DateTime.MinValue.
		/// </summary>
		private DateTime _Published;
		private int _ChannelID;
		/// <summary>
		/// 基本设置ID
		/// </summary>
		public int BasicID
		{
			set{ _BasicID=value;}
			get{return _BasicID;}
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
		#endregion Model
	}
}
