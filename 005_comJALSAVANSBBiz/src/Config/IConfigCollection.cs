using System.Collections.Generic;

namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// ConfigCollection 객체들의 인터페이스
	/// </summary>
	public interface IConfigCollection
	{
		/// <summary>
		/// Items keyed by string, holding untyped values.
		/// </summary>
		Dictionary<string, object> Items { get; set; }
		void Load(string xml);
		string Save();
	}
}
