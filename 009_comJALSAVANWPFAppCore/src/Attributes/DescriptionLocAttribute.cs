using System.ComponentModel;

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
        /// The key is looked up in the "Language" resource the way a category key is; the lookup lives
        /// in CategoryLocAttribute (protected there), so a throwaway instance of it is asked for it.
        /// The key itself comes back when there is no provider or no such property.
        /// </summary>
        public override string Description { get { return new CategoryLocAttribute(base.Description).Category; } }
    }
}
