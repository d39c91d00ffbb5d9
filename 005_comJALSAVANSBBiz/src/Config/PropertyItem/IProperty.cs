namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
	/// <summary>
	/// Property 객체들의 인터페이스
	/// </summary>
	public interface IProperty
	{
		/// <summary>
		/// A name and value pair shared by all property items.
		/// </summary>
		string Name { get; set; }
		object Value { get; set; }
	}
}
