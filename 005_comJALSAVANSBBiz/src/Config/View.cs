/*
 * Describes a view with a name, description, XAML text and three property collections, inheriting
 * its remaining members from ConfigItemBase.
 */
namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// Builder View 정보를 표현하는 아이템
	/// </summary>
	public class View : ConfigItemBase
	{
		#region 생성자
		public View()
		{
			// All three collections start empty rather than null after construction.
			this.Properties = new PropertyCollection();
			this.Elements = new PropertyCollection();
			this.ElementGroups = new PropertyCollection();
		}
		#endregion

		#region IConfigItem 구현
		public string Name { get; set; }
		public string Description { get; set; }
		public string Xaml { get; set; }
		public PropertyCollection Properties { get; set; }
		public PropertyCollection Elements { get; set; }
		public PropertyCollection ElementGroups { get; set; }
		#endregion
	}
}
