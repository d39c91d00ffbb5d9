/*
 * Attribute holding a property's validation rules, given as one semicolon-separated string.
 */
using System;

namespace com.JALSAVAN.WPF.Controls.Class
{
    /// <summary>
    /// 属性验证时的自定义验证规则
    /// </summary>
    class ValidationAttribute : System.Attribute
    {
        public ValidationAttribute(string rules)
        {
            // For example "MinValue=0;MaxValue=1080" yields two entries, "MinValue=0" and
            // "MaxValue=1080".
            Rules = rules.Split(';');
        }

        #region 属性
        /// <summary>
        /// 验证规则集合
        /// </summary>
        public string[] Rules { get; private set; }
        #endregion
    }
}
