/*
 * A Dictionary of object values keyed by string, using the default comparer.
 */
using System;
using System.Collections.Generic;

namespace com.JALSAVAN.Framework.Configuration
{
    public class SettingCollection : Dictionary<String, Object>
    {
        public SettingCollection() : base()
        {

        }
    }
}
