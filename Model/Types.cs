namespace Model
{
	/// <summary>
	/// 实体类T_Types 。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	public class Types
	{
        #region constructed
        public Types() 
        { 
        
        }

        #endregion
		#region Model
		/// <summary>
		/// FatherID is not checked, so a type can point to itself or to a missing parent.
		/// </summary>
		private int _TypeID;
		private string _TypeName;
		private int _FatherID;
		/// <summary>
		/// Sort and ChannelID default to 0.
		/// </summary>
		private int _Sort;
		private int _ChannelID;
		/// <summary>
		/// 类别ID
		/// </summary>
		public int TypeID
		{
			set{ _TypeID=value;}
			get{return _TypeID;}
		}
		/// <summary>
		/// 类别名称
		/// </summary>
		public string TypeName
		{
			set{ _TypeName=value;}
			get{return _TypeName;}
		}
		/// <summary>
		/// 父ID
		/// </summary>
		public int FatherID
		{
			set{ _FatherID=value;}
			get{return _FatherID;}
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
