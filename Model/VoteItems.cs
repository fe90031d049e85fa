using System;
namespace Model
{
	/// <summary>
	/// 投票选项 。
	/// </summary>
	[Serializable]
	public class VoteItems
	{
		#region Model
		private int _ItemID;
		private string _ItemText;
		/// <summary>
		/// VoteID is a plain int. No link to Votes is enforced here.
		/// </summary>
		private int _VoteID;
		private string _ImgURL;
		/// <summary>
		/// 投票项目ID
		/// </summary>
		public int ItemID
		{
			set{ _ItemID=value;}
			get{return _ItemID;}
		}
		/// <summary>
		/// 投票内容
		/// </summary>
		public string ItemText
		{
			set{ _ItemText=value;}
			get{return _ItemText;}
		}
		/// <summary>
		/// 投票INDEX
		/// </summary>
		public int VoteID
		{
			set{ _VoteID=value;}
			get{return _VoteID;}
		}
		/// <summary>
		/// 照片路径
		/// </summary>
		public string ImgURL
		{
			set{ _ImgURL=value;}
			get{return _ImgURL;}
		}
		#endregion Model

	}
}
