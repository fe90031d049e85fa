using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Orders 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Orders
	{
		public Orders()
		{}
		#region Model
		/// <summary>
		/// Fields are stored as assigned. Zip is a string, so leading zeros survive: "010010" stays
		/// six characters.
		/// </summary>
		private int _OrderID;
		private string _Name;
		private string _Tel;
		private string _Email;
		private string _Zip;
		private string _Adress;
		private string _Content;
		private DateTime _OrderDate;
		/// <summary>
		/// EndDate is not checked against OrderDate.
		/// </summary>
		private DateTime _EndDate;
		/// <summary>
		/// State is a byte code from 0 to 255. Its meanings are defined outside this class.
		/// </summary>
		private byte _State;
		/// <summary>
		/// When no member is set, MemberID reads as 0.
		/// </summary>
		private int _MemberID;
		private int _ChannelID;
		/// <summary>
		/// 订单ID
		/// </summary>
		public int OrderID
		{
			set{ _OrderID=value;}
			get{return _OrderID;}
		}
		/// <summary>
		/// 联系人
		/// </summary>
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		/// <summary>
		/// 联系电话
		/// </summary>
		public string Tel
		{
			set{ _Tel=value;}
			get{return _Tel;}
		}
		/// <summary>
		/// 电子邮箱
		/// </summary>
		public string Email
		{
			set{ _Email=value;}
			get{return _Email;}
		}
		/// <summary>
		/// 邮编
		/// </summary>
		public string Zip
		{
			set{ _Zip=value;}
			get{return _Zip;}
		}
		/// <summary>
		/// 联系地址
		/// </summary>
		public string Adress
		{
			set{ _Adress=value;}
			get{return _Adress;}
		}
		/// <summary>
		/// 订单内容
		/// </summary>
		public string Content
		{
			set{ _Content=value;}
			get{return _Content;}
		}
		/// <summary>
		/// 订单时间
		/// </summary>
		public DateTime OrderDate
		{
			set{ _OrderDate=value;}
			get{return _OrderDate;}
		}
		/// <summary>
		/// 最后时间
		/// </summary>
		public DateTime EndDate
		{
			set{ _EndDate=value;}
			get{return _EndDate;}
		}
		/// <summary>
		/// 订单状态
		/// </summary>
		public byte State
		{
			set{ _State=value;}
			get{return _State;}
		}
		/// <summary>
		/// 会员ID
		/// </summary>
		public int MemberID
		{
			set{ _MemberID=value;}
			get{return _MemberID;}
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
