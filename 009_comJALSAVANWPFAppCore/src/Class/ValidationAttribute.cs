/*
 * Splits its rule string at semicolons, so "a;b" gives Rules {"a", "b"}.
 */
using System;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class ValidationAttribute : System.Attribute
    {
        public ValidationAttribute(string rules)
        {
            Rules = rules.Split(';');
        }
        public string[] Rules { private set; get; }
    }
}
