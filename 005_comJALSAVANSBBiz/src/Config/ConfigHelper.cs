/*
 * Maps config objects to and from XML by reflection over their public properties, with element
 * names taken from property and type names. Loading goes from collection to item to
 * PropertyCollection to individual property objects, and each level finds a type by name in the
 * IConfigItem or IProperty namespace and creates it with Activator. Saving mirrors that path: a
 * collection writes a root element named after its type, each item writes an element named after
 * its runtime type, and each PropertyCollection entry becomes an element named after its value's
 * type, which the loader reads back as the type name. Scalar values are written with ToString and
 * read back as text.
 */
using System;
using System.Linq;
using System.Xml;
using System.Reflection;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.XML;
using System.Globalization;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class ConfigHelper
    {
        /// <summary>
        /// ID and Name serve as dictionary keys when items and collection entries are loaded.
        /// </summary>
        public const string _XML_PROPERTY_ITEM_ID = "ID";
        public const string _XML_PROPERTY_ITEM_TITLE = "Title";
        public const string _XML_PROPERTY_ITEM_NAME = "Name";
        public const string _XML_PROPERTY_ITEM_VALUETYPE = "ValueType";
        public const string _XML_PROPERTY_ITEM_DISPLAYTYPE = "DisplayType";
        public const string _XML_PROPERTY_ITEM_VALUE = "Value";

        /// <summary>
        /// Fourteen-digit timestamp layout: a four-digit year, then two digits each for month, day,
        /// 24-hour hour, minute and second.
        /// </summary>
        public const string _DATETIME_FORMAT = "yyyyMMddHHmmss";

        public static void XmlDeserialize(string xml, IConfigCollection groupObject)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, LoadXml does not fetch DTDs or external entities referenced by the
            // text.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            XmlDeserialize(xmlDoc, groupObject);
        }

        public static void XmlDeserialize(XmlDocument xmlDoc, IConfigCollection groupObject)
        {
            // The item type is the collection's class name minus its last character, looked up in
            // the IConfigItem namespace, e.g. Datasets gives Dataset; if no such type exists,
            // itemType is null and CreateInstance throws.
            string itemName = groupObject.GetType().Name.Substring(0, groupObject.GetType().Name.Length - 1);
            Type itemType = Type.GetType(typeof(IConfigItem).Namespace + "." + itemName);

            // Every child node of the root counts as one item, in document order.
            for (int i = 0; i < xmlDoc.DocumentElement.ChildNodes.Count; ++i)
            {
                IConfigItem item = (IConfigItem)Activator.CreateInstance(itemType);
                // The child is re-parsed on its own so that the item-level overload sees it as the
                // document element.
                XmlDeserialize(xmlDoc.DocumentElement.ChildNodes[i].OuterXml, item);

                // The item's ID child supplies the key; a missing ID node throws on InnerText, and
                // a repeated ID makes Dictionary.Add throw ArgumentException, leaving the earlier
                // items already added.
                string key = xmlDoc.DocumentElement.ChildNodes[i].SelectSingleNode(_XML_PROPERTY_ITEM_ID).InnerText;
                groupObject.Items.Add(key, item);
            }
        }

        public static void XmlDeserialize(string xml, IConfigItem targetObject)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            XmlDeserialize(xmlDoc, targetObject);
        }

        /// <summary>
        /// Fills each public property from the document element: a PropertyCollection property from
        /// its same-named child, any other property from that child's text, or failing that from
        /// the Value of a Properties/Property entry whose Name equals the property name. Values are
        /// always assigned as strings, so a non-string, non-collection property that finds a node
        /// makes SetValue throw; properties with no matching node keep their current value.
        /// </summary>
        public static void XmlDeserialize(XmlDocument xmlDoc, IConfigItem targetObject)
        {
            XmlNode currentNode;
            XmlNode valueNode;

            foreach (PropertyInfo piObj in targetObject.GetType().GetProperties())
            {
                // Object의 node 를 얻는다.
                currentNode = xmlDoc.DocumentElement.SelectSingleNode(piObj.Name);

                if (piObj.PropertyType.Equals(typeof(PropertyCollection)))
                {
                    if (currentNode != null)
                    {
                        piObj.SetValue(targetObject, GetPropertyCollectionObject(xmlDoc.DocumentElement.SelectSingleNode(piObj.Name)), null);
                    }
                }
                else
                {
                    // Object의 node 값을 얻는다.
                    if (currentNode != null)
                    {
                        // Read as text, the form in which the value was written.
                        piObj.SetValue(targetObject, xmlDoc.DocumentElement.SelectSingleNode(piObj.Name).InnerText, null);
                    }
                    else
                    {
                        // Example: for property Description with no Description child, the text of
                        // Properties/Property[Name='Description']/Value is used.
                        valueNode = xmlDoc.DocumentElement.SelectSingleNode("./Properties/Property[Name/text() = '" + piObj.Name + "']/Value");

                        // Property의 node 값을 얻는다.
                        if (valueNode != null)
                        {
                            piObj.SetValue(targetObject, valueNode.InnerText, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a PropertyCollection with one entry per child of collectionNode: the key is the
        /// child's ID text, else its Name text, and the value comes from GetPropertyItemObject with
        /// the child's element name as the type name. An entry whose type cannot be resolved or
        /// built can still be added, with a null value.
        /// </summary>
        public static PropertyCollection GetPropertyCollectionObject(XmlNode collectionNode)
        {
            PropertyCollection pcObject = new PropertyCollection();
            string key = string.Empty;

            for (int i = 0; i < collectionNode.ChildNodes.Count; ++i)
            {
                if (collectionNode.ChildNodes[i].SelectSingleNode(_XML_PROPERTY_ITEM_ID) != null)
                {
                    key = collectionNode.ChildNodes[i].SelectSingleNode(_XML_PROPERTY_ITEM_ID).InnerText;
                }
                else
                {
                    // A child with neither an ID nor a Name child throws NullReferenceException on
                    // InnerText here.
                    key = collectionNode.ChildNodes[i].SelectSingleNode(_XML_PROPERTY_ITEM_NAME).InnerText;
                }

                object itemObject = GetPropertyItemObject(collectionNode.ChildNodes[i], collectionNode.ChildNodes[i].Name);
                if (collectionNode.ChildNodes[i].Name.Equals("Property"))
                {
                    // Category arrives as an XML attribute rather than a child element, so the
                    // reflection pass in GetPropertyItemObject never sets it.
                    if (collectionNode.ChildNodes[i].Attributes["Category"] != null)
                    {
                        ((Property)itemObject).Category = collectionNode.ChildNodes[i].Attributes["Category"].Value;
                    }

                    // For Property entries a duplicate key is logged and the later entry is
                    // dropped, so the first one wins.
                    try
                    {
                        pcObject.Add(key, itemObject);
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteException(ex);
                    }
                }
                else
                {
                    // For other entry types a duplicate key is retried with the child index
                    // appended, e.g. a second Col at index 3 is stored as Col3; if that key is
                    // also taken, the exception escapes.
                    try
                    {
                        pcObject.Add(key, itemObject);
                    }
                    catch (ArgumentException)
                    {
                        pcObject.Add(key + i.ToString(), itemObject);
                    }
                }
            }

            return pcObject;
        }

        /// <summary>
        /// Resolves typeName first in the IProperty namespace, then in the IConfigItem namespace,
        /// creates an instance, and fills each public property that has a same-named child node.
        /// Any exception while building is logged with the node and type names, and the result
        /// becomes null.
        /// </summary>
        public static object GetPropertyItemObject(XmlNode itemNode, string typeName)
        {
            Type itemType = null;
            object retValue = null;
            XmlNode valueNode = null;

            try
            {
                itemType = Type.GetType(typeof(IProperty).Namespace + "." + typeName) ?? Type.GetType(typeof(IConfigItem).Namespace + "." + typeName);

                if (itemType == null)
                {
                    // 아직 구현되지 않은 ValueObject 일 때 에러를 발생시키지 않기 위해 
                    return null;
                }

                retValue = Activator.CreateInstance(itemType);

                foreach (PropertyInfo piObj in retValue.GetType().GetProperties())
                {
                    valueNode = itemNode.SelectSingleNode(piObj.Name);
                    if (valueNode != null)
                    {
                        if (piObj.PropertyType.Equals(typeof(PropertyCollection)))
                        {
                            piObj.SetValue(retValue, GetPropertyCollectionObject(valueNode), null);
                        }
                        else
                        {
                            // A child whose first node itself has children is read as a nested
                            // collection even when the property is not typed PropertyCollection,
                            // e.g. <Value><DataMap><Name>a</Name></DataMap></Value>; plain
                            // <Value>abc</Value> has a text first node with no children and goes
                            // to the decode branch.
                            if (valueNode.HasChildNodes && valueNode.ChildNodes[0].ChildNodes.Count > 0)
                            {
                                piObj.SetValue(retValue, GetPropertyCollectionObject(valueNode), null);
                            }
                            else
                            {
                                // Text is passed through XmlHelper.GetXmlDecode before assignment,
                                // so the property must accept a string.
                                piObj.SetValue(retValue, XmlHelper.GetXmlDecode(valueNode.InnerText), null);
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                retValue = null;


                LogManager.WriteError(exp.ToString() + "\r\n" + itemNode.Name + " : " + typeName);
            }

            return retValue;
        }

        /// <summary>
        /// Writes a root element named after the collection type, then each item's own SaveXml
        /// output in dictionary enumeration order. Errors are logged and null is returned instead
        /// of partial XML.
        /// </summary>
        public static string XmlSerialize(IConfigCollection groupObject)
        {
            string retValue = null;

            XmlDocument xmlDoc = null;

            try
            {
                // XmlDocument 를 만든다.
                xmlDoc = new XmlDocument();

                xmlDoc.AppendChild(XmlHelper.GetXmlNode(xmlDoc, groupObject.GetType().Name));
                if (groupObject.Items.Count > 0)
                {
                    XmlNode itemNode;
                    foreach (string key in groupObject.Items.Keys)
                    {
                        // ImportNode copies the item's element into this document, because a node
                        // owned by another XmlDocument cannot be appended directly.
                        itemNode = xmlDoc.ImportNode(((IConfigItem)groupObject.Items[key]).SaveXml().DocumentElement, true);
                        xmlDoc.DocumentElement.AppendChild(itemNode);
                    }
                }

                retValue = XmlHelper.GetXmlString(xmlDoc);
            }
            catch (Exception exp)
            {
                LogManager.WriteException(exp);
            }
            finally
            {
                xmlDoc = null;
            }

            return retValue;
        }

        // Config Object 들의 틀인 XmlNode를 생성한다.
        public static XmlDocument XmlSerialize(IConfigItem itemObject)
        {
            // XmlDocument 를 만든다.
            XmlDocument xmlDoc = new XmlDocument();

            // The item's element becomes the document element of a fresh document, which Save and
            // SaveXml hand back.
            xmlDoc.AppendChild(GetObjectNode(xmlDoc, itemObject));

            return xmlDoc;
        }

        /// <summary>
        /// Creates an element named after the object's runtime type, with one child per non-null
        /// public property: PropertyCollection values nest through GetPropertyCollectionNode and
        /// everything else is written as ToString text. Null properties are omitted, so on reload
        /// they keep whatever value the constructor set.
        /// </summary>
        public static XmlNode GetObjectNode(XmlDocument xmlDoc, object itemObject)
        {
            XmlNode itemNode = XmlHelper.GetXmlNode(xmlDoc, itemObject.GetType().Name);

            foreach (PropertyInfo piInfo in itemObject.GetType().GetProperties())
            {
                if (piInfo.GetValue(itemObject, null) != null)
                {
                    if (piInfo.PropertyType.Equals(typeof(PropertyCollection)))
                    {
                        itemNode.AppendChild(GetPropertyCollectionNode(xmlDoc, piInfo.Name, (PropertyCollection)piInfo.GetValue(itemObject, null)));
                    }
                    else
                    {
                        itemNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, piInfo.Name, piInfo.GetValue(itemObject, null).ToString()));
                    }
                }
            }

            return itemNode;
        }

        /// <summary>
        /// Writes one child per entry under an element named nodeName. The dictionary key itself is
        /// not written; on load the key is rebuilt from the entry's ID or Name child, so an entry
        /// stored under a different key comes back under that ID or Name.
        /// </summary>
        public static XmlNode GetPropertyCollectionNode(XmlDocument xmlDoc, string nodeName, PropertyCollection collectionObject)
        {
            XmlNode propertiesNode = XmlHelper.GetXmlNode(xmlDoc, nodeName);

            foreach (string key in collectionObject.Keys)
            {
                propertiesNode.AppendChild(GetPropertyItemNode(xmlDoc, collectionObject[key]));
            }

            return propertiesNode;
        }

        /// <summary>
        /// Unlike GetObjectNode, this checks each value's runtime type for PropertyCollection, so
        /// an object-typed property holding a collection nests too. A property carrying any custom
        /// attribute is written as an XML attribute of the item element instead of as a child
        /// element.
        /// </summary>
        public static XmlNode GetPropertyItemNode(XmlDocument xmlDoc, object itemObject)
        {
            XmlNode itemNode = XmlHelper.GetXmlNode(xmlDoc, itemObject.GetType().Name);
            XmlAttribute propertyAttribute;

            foreach (PropertyInfo piInfo in itemObject.GetType().GetProperties())
            {
                if (piInfo.GetValue(itemObject, null) != null)
                {
                    if (piInfo.GetValue(itemObject, null).GetType().Equals(typeof(PropertyCollection)))
                    {
                        itemNode.AppendChild(GetPropertyCollectionNode(xmlDoc, piInfo.Name, (PropertyCollection)piInfo.GetValue(itemObject, null)));
                    }
                    else if (piInfo.GetCustomAttributes(true).Length == 0)
                    {
                        itemNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, piInfo.Name, piInfo.GetValue(itemObject, null).ToString()));
                    }
                    else
                    {
                        propertyAttribute = xmlDoc.CreateAttribute(piInfo.Name);
                        propertyAttribute.Value = piInfo.GetValue(itemObject, null).ToString();

                        itemNode.Attributes.Append(propertyAttribute);
                    }
                }
            }

            return itemNode;
        }

        #region Common static method

        /// <summary>
        /// Each call returns a new GUID in its default hyphenated 36-character form.
        /// </summary>
        public static string GetNewConfigID()
        {
            return Guid.NewGuid().ToString();
        }

        public static string GetDateTimeString(DateTime dateTime)
        {
            return dateTime.ToString(_DATETIME_FORMAT);
        }

        public static DateTime GetDateTimeFromString(string dateTimeString)
        {
            // ParseExact with the invariant culture accepts only that exact 14-digit layout and
            // throws FormatException otherwise.
            return DateTime.ParseExact(dateTimeString, _DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Walks the object's public properties depth-first, recursing into each entry of every
        /// PropertyCollection value with depth increased by one; other property values are not
        /// visited.
        /// </summary>
        public static void PrintConfigObject(string keyName, object objItem, int depth)
        {
            PropertyCollection pcCollection;

            foreach (PropertyInfo informObj in objItem.GetType().GetProperties())
            {
                if (informObj.GetValue(objItem, null) != null)
                {
                    if (informObj.GetValue(objItem, null).GetType().Equals(typeof(PropertyCollection)))
                    {
                        pcCollection = (PropertyCollection)informObj.GetValue(objItem, null);

                        foreach (string key in pcCollection.Keys)
                        {
                            PrintConfigObject(key, pcCollection[key], depth + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example: 3 gives three tab characters, while zero or a negative count gives an empty
        /// string.
        /// </summary>
        public static string GetTabs(int no)
        {
            string retValue = string.Empty;
            if (no > 0)
            {
                for (int i = 0; i < no; ++i)
                {
                    retValue += "\t";
                }
            }

            return retValue;
        }


        #endregion
    }
}
