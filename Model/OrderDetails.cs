using System;
namespace Model
{
	/// <summary>
	/// 订单明细 。
	/// </summary>
	[Serializable]
	public class OrderDetails
	{
		#region Model
		private int _DetailID;
		private int _OrderID;
		private int _ProductID;
		private int _Amount;
		/// <summary>
		/// 明细ID
		/// </summary>
		public int DetailID
		{
			set{ _DetailID=value;}
			get{return _DetailID;}
		}
		/// <summary>
		/// 订单ID
		/// </summary>
		public int OrderID
		{
			set{ _OrderID=value;}
			get{return _OrderID;}
		}
		/// <summary>
		/// 产品ID
		/// </summary>
		public int ProductID
		{
			set{ _ProductID=value;}
			get{return _ProductID;}
		}
		/// <summary>
		/// 数量
		/// </summary>
		public int Amount
		{
			set{ _Amount=value;}
			get{return _Amount;}
		}
		#endregion Model

	}
}
