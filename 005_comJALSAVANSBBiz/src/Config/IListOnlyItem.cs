namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// OnlyItem 객체들의 인터페이스
	/// </summary>
	public interface IListOnlyItem
	{
		/// <summary>
		/// Only an ID is needed for these list entries.
		/// </summary>
		string ID { get; set; }
	}
}
