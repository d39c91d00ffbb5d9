namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
	/// <summary>
	/// Property 정보를 표현하는 아이템
	/// </summary>
	public class Property : IProperty
	{
		#region IProperty 구현
		/// <summary>
		/// Property의 Category
		/// </summary>
		[ConfigType("Category")]
		public string Category { get; set; }

		/// <summary>
		/// Property의 표시명
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Property명
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Property타입
		/// </summary>
		public string ValueType { get; set; }

		/// <summary>
		/// Property의 화면표시 방법
		/// </summary>
		public string DisplayType { get; set; }

		/// <summary>
		/// Property값
		/// </summary>
		public object Value { get; set; }
		#endregion
	}
}
