using System;
namespace Model
{
	/// <summary>
	/// 实体类T_Jobs 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Jobs
	{
		/// <summary>
		/// Most requirement fields are strings, so comparing or summing them needs parsing first.
		/// </summary>
		private int _JobID;
		private string _JobName;
		private string _Req;
		/// <summary>
		/// Amount is a string. For example, "3" and "若干" are both accepted, and nothing checks that
		/// the value is numeric.
		/// </summary>
		private string _Amount;
		private string _Major;
		private string _Education;
		private string _WorkAge;
		private string _Age;
		private string _Foreign;
		/// <summary>
		/// Sex here is a byte code, while Applys.Sex is a bool. The two cannot be compared
		/// directly.
		/// </summary>
		private byte _Sex;
		private string _Computer;
		private string _Nature;
		private string _Salary;
		private string _WordArea;
		private DateTime _Published;
		/// <summary>
		/// EndTime is not checked against Published, so it can be set earlier than the publish
		/// date.
		/// </summary>
		private DateTime _EndTime;
		private int _ChannelID ;
		public Jobs()
		{}
		#region Model
		public int JobID
		{
			set{ _JobID=value;}
			get{return _JobID;}
		}
		/// <summary>
		/// 职位名称
		/// </summary>
		public string JobName
		{
			set{ _JobName=value;}
			get{return _JobName;}
		}
		/// <summary>
		/// 职位要求
		/// </summary>
		public string Req
		{
			set{ _Req=value;}
			get{return _Req;}
		}
		/// <summary>
		/// 招聘人数
		/// </summary>
		public string Amount
		{
			set{ _Amount=value;}
			get{return _Amount;}
		}
		/// <summary>
		/// 学科要求
		/// </summary>
		public string Major
		{
			set{ _Major=value;}
			get{return _Major;}
		}
		/// <summary>
		/// 学历要求
		/// </summary>
		public string Education
		{
			set{ _Education=value;}
			get{return _Education;}
		}
		/// <summary>
		/// 工作年限
		/// </summary>
		public string WorkAge
		{
			set{ _WorkAge=value;}
			get{return _WorkAge;}
		}
		/// <summary>
		/// 年龄要求
		/// </summary>
		public string Age
		{
			set{ _Age=value;}
			get{return _Age;}
		}
		/// <summary>
		/// 语言要求
		/// </summary>
		public string Foreign
		{
			set{ _Foreign=value;}
			get{return _Foreign;}
		}
		/// <summary>
		/// 性别要求
		/// </summary>
		public byte Sex
		{
			set{ _Sex=value;}
			get{return _Sex;}
		}
		/// <summary>
		/// 计算机技能
		/// </summary>
		public string Computer
		{
			set{ _Computer=value;}
			get{return _Computer;}
		}
		/// <summary>
		/// 职位性质
		/// </summary>
		public string Nature
		{
			set{ _Nature=value;}
			get{return _Nature;}
		}
		/// <summary>
		/// 薪水范围
		/// </summary>
		public string Salary
		{
			set{ _Salary=value;}
			get{return _Salary;}
		}
		/// <summary>
		/// 工作地点
		/// </summary>
		public string WordArea
		{
			set{ _WordArea=value;}
			get{return _WordArea;}
		}
		/// <summary>
		/// 发布日期
		/// </summary>
		public DateTime Published
		{
			set{ _Published=value;}
			get{return _Published;}
		}
		/// <summary>
		/// 截至时间
		/// </summary>
		public DateTime EndTime
		{
			set{ _EndTime=value;}
			get{return _EndTime;}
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
