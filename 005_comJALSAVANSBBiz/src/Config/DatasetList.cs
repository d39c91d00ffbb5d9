namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// Dataset의 리스트의 item 정보
	/// </summary>
	public class DatasetList : ListItemBase
	{
		/// <summary>
		/// 이름
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// 설명
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Adapter ID
		/// </summary>
		public string AdapterID { get; set; }

		/// <summary>
		/// 데이터셋 타입
		/// </summary>
		public string DatasetType { get; set; }

		/// <summary>
		/// Polling Timer Interval 시간 (초)
		/// </summary>
		public string Interval { get; set; }
	}
}
