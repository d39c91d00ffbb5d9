using System;
using com.JALSAVAN.Framework.Logging;

namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
	/// <summary>
	/// Agent의 Alarm에 대한 정보를 가지는 아이템입니다.
	/// </summary>
	[Serializable]
	public class StatusValue : IProperty
	{
		/// <summary>
		/// Alarm item name.
		/// </summary>
		public string Name
		{
			get;
			set;
		}

		/// <summary>
		/// Alarm value, of any type.
		/// </summary>
		public object Value
		{
			get;
			set;
		}
	}
}
