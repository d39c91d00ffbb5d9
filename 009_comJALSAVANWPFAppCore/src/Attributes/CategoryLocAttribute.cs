using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.AppCore.Attributes
{
    public class CategoryLocAttribute : CategoryAttribute
    {
        /// <summary>
        /// Reflection으로 다국어 처리를 위한 Category Property Class
        /// </summary>
        /// <param name="category">다국어Resource의 key값</param>
        public CategoryLocAttribute(string category) : base(category) { }

        /// <summary>
        /// value is the resource key given to the constructor. It is returned unchanged when no
        /// "Language" provider is registered or when the resource object has no property of that
        /// name.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            // 이미 객체가 등록되어 있지 않다면 원래 값을 사용
            ObjectDataProvider provider = Application.Current.Resources["Language"] as ObjectDataProvider;

            if (provider == null)
                return value;

            // The provider's object must expose a public parameterless GetResourceInstance method.
            object langResource = provider.ObjectInstance.GetType().GetMethod("GetResourceInstance").Invoke(
                                    provider.ObjectInstance, new object[] { });

            PropertyInfo propInfo = langResource.GetType().GetProperty(value);

            // Not supported language
            if (propInfo == null)
                return value;

            return propInfo.GetValue(langResource, null).ToString();
        }
    }
}
