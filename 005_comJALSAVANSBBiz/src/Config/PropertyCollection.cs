/*
 * A string-keyed dictionary of config entries, where each value is either a config item stored as
 * itself or a property object whose Value holds the payload. Get and Set hide that split: Set
 * wraps plain values in a Property and Get unwraps them, while items and property objects pass
 * through unchanged. Which case applies depends on the first interface reported by the value's
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class PropertyCollection : Dictionary<string, object>
    {
        /// <summary>
        /// Returns null for a missing key; a stored value whose type's first interface is not
        /// IConfigItem is cast to IProperty, so any other kind of value throws
        /// InvalidCastException.
        /// </summary>
        public object Get(string key)
        {
            if (ContainsKey(key) == false)
            {
                return null;
            }

            Type[] interfaces = (this[key].GetType()).GetInterfaces();
            if (interfaces[0].Equals(typeof(IConfigItem)))
            {
                return this[key];
            }

            return ((IProperty)this[key]).Value;
        }

        /// <summary>
        /// A null value removes the key. Example: Set("Timeout", 30) on an empty collection adds a
        /// Property named Timeout with Value 30, a later Set("Timeout", 45) only updates that
        /// Value, and Get("Timeout") then returns 45.
        /// </summary>
        public void Set(string key, object value)
        {
            if (value == null)
            {
                Remove(key);
                return;
            }

            if (value.GetType().GetInterfaces().Count() > 0)
            {
                if (value.GetType().GetInterfaces()[0].Equals(typeof(IConfigItem)))
                {
                    if (ContainsKey(key))
                    {
                        this[key] = value;
                    }
                    else
                    {
                        Add(key, value);
                    }
                    return;
                }
                else if (value.GetType().GetInterfaces()[0].Equals(typeof(IProperty)))
                {
                    if (ContainsKey(key))
                    {
                        this[key] = value;
                    }
                    else
                    {
                        Add(key, value);
                    }
                    return;
                }
            }

            // An existing entry must be an IProperty for this update to succeed.
            if (ContainsKey(key))
            {
                ((IProperty)this[key]).Value = value;
            }
            else
            {
                Property propertyObject = new Property();
                propertyObject.Name = key;
                propertyObject.Value = value;

                Add(key, propertyObject);
            }
        }

        /// <summary>
        /// Collects the distinct non-null Name values of entries whose type is exactly Property, in
        /// enumeration order; subclasses and other IProperty types are skipped.
        /// </summary>
        public List<string> GetPropertyList()
        {
            List<string> propertyList = new List<string>();

            foreach (string key in Keys)
            {
                if (this[key].GetType().Equals(typeof(Property)))
                {
                    if ((this[key] as Property).Name != null && !propertyList.Contains((this[key] as Property).Name))
                    {
                        propertyList.Add((this[key] as Property).Name);
                    }
                }
            }
            return propertyList;
        }
    }
}
