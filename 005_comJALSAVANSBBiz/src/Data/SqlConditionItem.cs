namespace com.JALSAVAN.SB.Biz.Data
{
	/// <summary>
	/// Wehre 구문의 조건을 가지는 아이템
	/// </summary>
	public class SqlConditionItem
	{
		/// <summary>
		/// Condition text for this where-clause item.
		/// </summary>
		public string Condition { get; set; }
		/// <summary>
		/// Where 구문의 컬럼 명
		/// </summary>
		public string Column { get; set; }

		/// <summary>
		/// Where 구문 명
		/// </summary>
		public string Method { get; set; }

		/// <summary>
		/// Where 값
		/// </summary>
		public string Value { get; set; }

	}
}
