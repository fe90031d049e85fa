using System;
namespace Model
{
	/// <summary>
	/// 投票 主类
	/// </summary>
	public class Votes
	{
        public Votes()
        { }
		#region Model
		/// <summary>
		/// There are no checks on set.
		/// </summary>
		private int _VoteID;
		private string _VoteTitle;
		private string _VoteContent;
		private DateTime _PostTime;
		/// <summary>
		/// EndTime is not compared with PostTime, and an unset EndTime reads as DateTime.MinValue.
		/// </summary>
		private DateTime _EndTime;
		/// <summary>
		/// IsSingle and IsText default to false when not assigned.
		/// </summary>
		private bool _IsSingle;
		private bool _IsText;
		private int _TypeID;
		private int _ChannelID;
		/// <summary>
		/// 投票ID
		/// </summary>
		public int VoteID
		{
			set{ _VoteID=value;}
			get{return _VoteID;}
		}
		/// <summary>
		/// 投票名称
		/// </summary>
		public string VoteTitle
		{
			set{ _VoteTitle=value;}
			get{return _VoteTitle;}
		}
		/// <summary>
		/// 投票内容
		/// </summary>
		public string VoteContent
		{
			set{ _VoteContent=value;}
			get{return _VoteContent;}
		}
		/// <summary>
		/// 发布时间
		/// </summary>
		public DateTime PostTime
		{
			set{ _PostTime=value;}
			get{return _PostTime;}
		}
		/// <summary>
		/// 截止时间
		/// </summary>
		public DateTime EndTime
		{
			set{ _EndTime=value;}
			get{return _EndTime;}
		}
		/// <summary>
		///  投票方式 IS 单选 isnot多选
		/// </summary>
		public bool IsSingle
		{
			set{ _IsSingle=value;}
			get{return _IsSingle;}
		}
		/// <summary>
		/// 是否允许文字投票Is 允许 isnot 不允许
		/// </summary>
		public bool IsText
		{
			set{ _IsText=value;}
			get{return _IsText;}
		}
		/// <summary>
		/// 模型类ID
		/// </summary>
		public int TypeID
		{
			set{ _TypeID=value;}
			get{return _TypeID;}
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
