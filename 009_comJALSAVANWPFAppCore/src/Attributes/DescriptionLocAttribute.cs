using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.AppCore.Attributes
{
    public class DescriptionLocAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Reflection으로 다국어 처리를 위한 Description Property Class
        /// </summary>
        /// <param name="description">다국어Resource의 key값</param>
        public DescriptionLocAttribute(string description) : base(description) { }

        /// <summary>
        /// The stored description is the property name on the "Language" resource instance; the
        /// key itself is returned when there is no provider or no such property.
        /// </summary>
        public override string Description
        {
            get
            {
                ObjectDataProvider provider = Application.Current.Resources["Language"] as ObjectDataProvider;
                if (provider == null)
                    return base.Description;

                object langResource = provider.ObjectInstance.GetType().GetMethod("GetResourceInstance").Invoke(provider.ObjectInstance, new object[] { });

                PropertyInfo propInfo = langResource.GetType().GetProperty(base.Description);
                if (propInfo == null)
                    return base.Description;

                return propInfo.GetValue(langResource, null) + "";
            }
        }
    }
}
