using com.JALSAVAN.SB.Biz.Image;

namespace com.JALSAVAN.SB.Biz.BuilderPack
{
	/// <summary>
	/// Class :     ImageItem
	/// 설명 :    ImageItem 정보 처리 클래스
	/// </summary>
	public class ImageItem
	{
		#region Constructor
		public ImageItem()
		{
			// New images default to the Common type and are selected ("1").
			this.imageType = ImageHelper.IMAGE_TYPE.Common.ToString();
			this.Selected = "1";
		}
		#endregion

		#region 대상 Element의 Property
		/// <summary>
		/// Image ID
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// 이미지 구분
		/// </summary>
		public string imageType { get; set; }

		/// <summary>
		/// 이미지 테마
		/// </summary>
		public string Theme { get; set; }

		/// <summary>
		/// 이미지 카테고리
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// 이미지 파일명
		/// </summary>
		public string Filename { get; set; }

		/// <summary>
		/// 이미지 사용여부
		/// </summary>
		public string Selected { get; set; }
		#endregion

	}
}
