namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// ListItem 객체들의 인터페이스
	/// </summary>
	public interface IListItem
	{
		/// <summary>
		/// List entries are identified by ID.
		/// </summary>
		string ID { get; set; }
	}
}
