using System;
namespace Model
{
	/// <summary>
	/// 实体类T_LogAdmins 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class LogAdmins
	{
        #region constructed
        public LogAdmins() 
        { 
        
        }

        #endregion
		#region Model
		/// <summary>
		/// There are no checks on set. The DateTime fields read as DateTime.MinValue until
		/// assigned.
		/// </summary>
		private int _LogID;
		private int _AdminID;
		/// <summary>
		/// LastDate and LastIP are separate from NowDate and NowIP. Copying one pair into the other
		/// is left to the caller.
		/// </summary>
		private DateTime _LastDate;
		private string _LastIP;
		private DateTime _NowDate;
		private string _NowIP;
		private DateTime _Created;
		/// <summary>
		/// 日志ID
		/// </summary>
		public int LogID
		{
			set{ _LogID=value;}
			get{return _LogID;}
		}
		/// <summary>
		/// 管理员ID
		/// </summary>
		public int AdminID
		{
			set{ _AdminID=value;}
			get{return _AdminID;}
		}
		/// <summary>
		/// 上次时间
		/// </summary>
		public DateTime LastDate
		{
			set{ _LastDate=value;}
			get{return _LastDate;}
		}
		/// <summary>
		/// 上次IP
		/// </summary>
		public string LastIP
		{
			set{ _LastIP=value;}
			get{return _LastIP;}
		}
		/// <summary>
		/// 登录时间
		/// </summary>
		public DateTime NowDate
		{
			set{ _NowDate=value;}
			get{return _NowDate;}
		}
		/// <summary>
		/// 登录IP
		/// </summary>
		public string NowIP
		{
			set{ _NowIP=value;}
			get{return _NowIP;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime Created
		{
			set{ _Created=value;}
			get{return _Created;}
		}
		#endregion Model
	}
}
