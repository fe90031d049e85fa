using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Applys 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Applys
	{
		/// <summary>
		/// Every property in this class stores and returns its field unchanged, with no validation.
		/// An unset string is null, an unset bool is false, and an unset DateTime is
		/// DateTime.MinValue.
		/// </summary>
		private int _ApplyID;
		private int _JobID;
		private string _Name;
		private bool _Sex;
		/// <summary>
		/// Height is a byte, so it can only hold 0 through 255. Assigning a larger value from an
		/// int needs a cast, and an unchecked cast wraps: 300 becomes 44.
		/// </summary>
		private byte _Height;
		private DateTime _Birth;
		private string _Tel;
		private string _Adress;
		private string _Email;
		/// <summary>
		/// Marriage and Employment are byte codes, not text. Their meaning lives outside this
		/// class.
		/// </summary>
		private byte _Marriage;
		private string _Professional;
		private string _Graduate;
		private DateTime _GraduateDate;
		private byte _Employment;
		private DateTime _OfficeDate;
		private string _EduExperience;
		private string _Skills;
		private string _WorkExperience;
		private string _PayRequest;
		private string _Profile;
		private bool _View;
		private DateTime _ApplyTime;
		private int _ChannelID ;
		/// <summary>
		/// JobName is carried beside JobID. Nothing here keeps the two consistent.
		/// </summary>
		private string _JobName;//职位
		public Applys()
		{}
		#region Model
		public int ApplyID
		{
			set{ _ApplyID=value;}
			get{return _ApplyID;}
		}
		/// <summary>
		/// 职位ID
		/// </summary>
		public int JobID
		{
			set{ _JobID=value;}
			get{return _JobID;}
		}
		/// <summary>
		/// 姓名
		/// </summary>
		public string Name
		{
			set{ _Name=value;}
			get{return _Name;}
		}
		/// <summary>
		/// 性别
		/// </summary>
		public bool Sex
		{
			set{ _Sex=value;}
			get{return _Sex;}
		}
		/// <summary>
		/// 身高
		/// </summary>
		public byte Height
		{
			set{ _Height=value;}
			get{return _Height;}
		}
		/// <summary>
		/// 出生年月
		/// </summary>
		public DateTime Birth
		{
			set{ _Birth=value;}
			get{return _Birth;}
		}
		/// <summary>
		/// 联系方式
		/// </summary>
		public string Tel
		{
			set{ _Tel=value;}
			get{return _Tel;}
		}
		/// <summary>
		/// 地址
		/// </summary>
		public string Adress
		{
			set{ _Adress=value;}
			get{return _Adress;}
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
		/// 婚姻状况
		/// </summary>
		public byte Marriage
		{
			set{ _Marriage=value;}
			get{return _Marriage;}
		}
		/// <summary>
		/// 专业
		/// </summary>
		public string Professional
		{
			set{ _Professional=value;}
			get{return _Professional;}
		}
		/// <summary>
		/// 学历
		/// </summary>
		public string Graduate
		{
			set{ _Graduate=value;}
			get{return _Graduate;}
		}
		/// <summary>
		/// 毕业时间
		/// </summary>
		public DateTime GraduateDate
		{
			set{ _GraduateDate=value;}
			get{return _GraduateDate;}
		}
		/// <summary>
		/// 当前就业状况
		/// </summary>
		public byte Employment
		{
			set{ _Employment=value;}
			get{return _Employment;}
		}
		/// <summary>
		/// 可到职时间
		/// </summary>
		public DateTime OfficeDate
		{
			set{ _OfficeDate=value;}
			get{return _OfficeDate;}
		}
		/// <summary>
		/// 所受教育
		/// </summary>
		public string EduExperience
		{
			set{ _EduExperience=value;}
			get{return _EduExperience;}
		}
		/// <summary>
		/// 技能证书
		/// </summary>
		public string Skills
		{
			set{ _Skills=value;}
			get{return _Skills;}
		}
		/// <summary>
		/// 工作经历
		/// </summary>
		public string WorkExperience
		{
			set{ _WorkExperience=value;}
			get{return _WorkExperience;}
		}
		/// <summary>
		/// 期望薪水
		/// </summary>
		public string PayRequest
		{
			set{ _PayRequest=value;}
			get{return _PayRequest;}
		}
		/// <summary>
		/// 个人简历
		/// </summary>
		public string Profile
		{
			set{ _Profile=value;}
			get{return _Profile;}
		}
		/// <summary>
		/// 查阅
		/// </summary>
		public bool View
		{
			set{ _View=value;}
			get{return _View;}
		}
		/// <summary>
		/// 投递时间
		/// </summary>
		public DateTime ApplyTime
		{
			set{ _ApplyTime=value;}
			get{return _ApplyTime;}
		}
		/// <summary>
		/// 模型ID
		/// </summary>
		public int ChannelID
		{
			set{ _ChannelID=value;}
			// When no channel has been assigned, ChannelID reads as 0.
			get{return _ChannelID;}
		}
		/// <summary>
		/// 职位名称
		/// </summary>
		public string JobName
		{
            set { _JobName = value; }
            get { return _JobName; }
		}
		#endregion Model

	}
}
