/*
 * Converts an object's public properties to XML and back by reflection, for classes derived from
 * this one. Save writes this object under an element named by its type's short name, with one
 * child element per public property. Load fills this object's writable properties from such XML.
 * GetObjectType sorts each property type into Base, Simple, List or Dictionary, and matching save
 * and load paths recurse through nested objects and collections. Dictionary entries carry their
 * key in an ID child element. Errors are swallowed at every level: a failing property or
 * collection is left out of the XML or the object, and Save returns null if the whole write fails.
 */
using System;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;

using System.Collections.Generic;
using System.Reflection;


namespace com.JALSAVAN.Framework.XML
{
    /// <summary>
    /// 將Object以XML轉換的Helper
    /// 1. Object中包含Object, List, Dictionary parameter型態，能夠自動序列化
    /// 2. 壓棧大的話可先用Save()或Load()轉換成XML string再做壓縮，此段沒包
    /// </summary>
    public class XmlObjectBase
    {
        #region xml node name
        /// <summary>
        /// Name of the child element that carries a dictionary entry's key. On load, an entry
        /// without it is keyed by its position.
        /// </summary>
        public const string _XML_KEY_NODE = "ID";

        #endregion

        #region deserialize
        /// <summary>
        /// 反序列化 字串
        /// </summary>
        /// <param name="xml"></param>
        public void Load(string xml)
        {
            System.Xml.XmlDocument xmlDocument = null;
            try
            {
                xmlDocument = new System.Xml.XmlDocument();
                // Without a resolver, the parser does not fetch external DTDs or entities the text
                // refers to.
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(xml);
                // Malformed XML or a failure while filling is swallowed, leaving this object
                // unchanged or only partly filled.
                XmlDeserialize(xmlDocument, this);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 反序列化 xml document
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="itemObject"></param>
        public void XmlDeserialize(System.Xml.XmlDocument xmlDoc, object itemObject)
        {
            try
            {
                // The root element's name is not checked against itemObject's type; only its child
                // elements are read.
                GetItemObject(xmlDoc, xmlDoc.DocumentElement, itemObject);
            }
            catch
            {
            }
        }

        private object GetItemObject(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemNode)
        {
            object itemObject = null;
            try
            {
                if (itemNode == null)
                {
                    return null;
                }
                // Items of untyped lists and dictionaries are created from their element name. The
                // type name passed is this class's namespace plus the element name, so an element
                // Item read by a class in namespace A.B asks for "A.B.Item". Any exception gives
                // null, and callers drop that item.
                itemObject = Utility.FactoryHelper.CreateInstance(this.GetType().AssemblyQualifiedName, this.GetType().Namespace + "." + itemNode.Name);

                GetItemObject(xmlDoc, itemNode, itemObject);
                return itemObject;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 以itemObjectNode為節點，找itemObject的所有propertys，複製值到itemObject中
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="itemNode"></param>
        /// <param name="itemObject"></param>
        private void GetItemObject(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemNode, object itemObject)
        {
            PropertyInfo[] propertys = null;
            try
            {
                if (itemNode == null)
                {
                    return;
                }
                // Only public properties are returned; read-only ones are skipped below even
                // though Save writes them.
                propertys = itemObject.GetType().GetProperties();
                foreach (PropertyInfo property in propertys)
                {
                    // The child element is found by the property's name; a property with no
                    // element keeps its current value.
                    if (property.CanWrite && itemNode.SelectSingleNode(property.Name) != null)
                    {
                        // 找每個想property的XmlNode為節點，決定property是用什麼方法反序列化object
                        switch (XmlObjectBase.GetObjectType(property.PropertyType))
                        {
                            case OBJECT_TYPE.Base:
                                // Element text becomes the property type via ConvertBaseValue.
                                // Text it cannot convert throws, and the catch below ends the
                                // loop.
                                property.SetValue(itemObject, ConvertBaseValue(XmlHelper.GetXmlNodeInnterText(itemNode.SelectSingleNode(property.Name)), property.PropertyType), null);
                                break;
                            case XmlObjectBase.OBJECT_TYPE.Simple:
                                // A type with no public parameterless constructor (an interface, say) loads as null.
                                object childObject = (property.PropertyType.IsValueType || (!property.PropertyType.IsAbstract && property.PropertyType.GetConstructor(System.Type.EmptyTypes) != null)) ? Activator.CreateInstance(property.PropertyType) : null;
                                // When childObject is null, the recursive call fails on GetType
                                // and swallows the error, so the property ends up null.
                                GetItemObject(xmlDoc, itemNode.SelectSingleNode(property.Name), childObject);
                                property.SetValue(itemObject, childObject, null);
                                break;
                            case XmlObjectBase.OBJECT_TYPE.List:
                                property.SetValue(itemObject, GetTypedListObject(xmlDoc, itemNode.SelectSingleNode(property.Name), property.PropertyType), null);
                                break;
                            case XmlObjectBase.OBJECT_TYPE.Dictionary:
                                property.SetValue(itemObject, GetTypedDictionaryObject(xmlDoc, itemNode.SelectSingleNode(property.Name), property.PropertyType), null);
                                break;
                        }
                    }
                }
            }
            catch
            {
                // Clearing the parameter does not reach the caller. Properties set before the
                // failure keep their values, and the remaining ones are skipped.
                itemObject = null;
            }
        }

        private System.Collections.Generic.List<object> GetListObject(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemNode)
        {
            System.Collections.Generic.List<object> listObject = null;
            object itemObject = null;
            try
            {
                if (itemNode == null)
                {
                    return null;
                }
                listObject = new List<object>();
                for (int i = 0; i < itemNode.ChildNodes.Count; i++)
                {
                    // Each child element is built from its name. Children that cannot be created
                    // are left out, so the list can be shorter than the element count.
                    itemObject = GetItemObject(xmlDoc, itemNode.ChildNodes[i]);
                    if (itemObject != null)
                    {
                        listObject.Add(itemObject);
                    }
                }
            }
            catch
            {
                listObject = null;
            }
            return listObject;
        }
        private Dictionary<string, object> GetDictionaryObject(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemNode)
        {
            Dictionary<string, object> dictionaryObject = null;
            object itemObject = null;
            string key = null;
            try
            {
                if (itemNode == null)
                {
                    return null;
                }
                dictionaryObject = new Dictionary<string, object>();
                for (int i = 0; i < itemNode.ChildNodes.Count; i++)
                {
                    itemObject = GetItemObject(xmlDoc, itemNode.ChildNodes[i]);
                    if (itemObject != null)
                    {
                        //與序列化一樣，要找子節點是否有_XML_KEY_NODE
                        if (itemNode.ChildNodes[i].SelectSingleNode(_XML_KEY_NODE) != null)
                        {
                            key = XmlHelper.GetXmlNodeInnterText(itemNode.ChildNodes[i].SelectSingleNode(_XML_KEY_NODE));
                        } else {
                            // Position keys count all child nodes, including dropped ones: if the
                            // second of three children fails, the others get keys "0" and "2". A
                            // duplicate key makes Add throw, and the whole dictionary becomes
                            // null.
                            key = i.ToString();
                        }
                        dictionaryObject.Add(key, itemObject);
                    }
                }
            }
            catch
            {
                dictionaryObject = null;
            }
            return dictionaryObject;
        }

        private static object ConvertBaseValue(string text, System.Type valueType)
        {
            // Nullable types are converted to their underlying type, so int? reads "5" as 5.
            System.Type targetType = Nullable.GetUnderlyingType(valueType) ?? valueType;
            if (targetType == typeof(Guid))
            {
                return new Guid(text);
            }
            if (targetType.IsEnum)
            {
                // An enum saved as an empty element loads as the enum's default.
                return string.IsNullOrEmpty(text) ? Activator.CreateInstance(targetType) : Enum.Parse(targetType, text);
            }
            // Convert.ChangeType parses with the current culture, which matches the ToString used
            // on save when both run under the same culture. Empty text for a number, or a type it
            // cannot produce from a string such as TimeSpan, throws.
            return Convert.ChangeType(text, targetType);
        }

        private object GetTypedListObject(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemNode, System.Type listType)
        {
            // listType is the property's exact List<T> type, created empty with its parameterless
            // constructor.
            System.Collections.IList typedList = (System.Collections.IList)Activator.CreateInstance(listType);
            System.Type elementType = listType.GetGenericArguments()[0];
            // object is in the System namespace and would count as Base, so List<object> is sent
            // to the element-name path instead. A List<int> saved as Int32 elements with text 5
            // reads each text back as 5.
            if (elementType != typeof(object) && GetObjectType(elementType) == OBJECT_TYPE.Base)
            {
                foreach (System.Xml.XmlNode childNode in itemNode.ChildNodes)
                {
                    typedList.Add(ConvertBaseValue(XmlHelper.GetXmlNodeInnterText(childNode), elementType));
                }
                return typedList;
            }
            // Null from GetListObject, after a failure, makes the property null rather than an
            // empty list. Adding an item of the wrong type to the typed list throws to the
            // caller's catch.
            System.Collections.Generic.List<object> items = GetListObject(xmlDoc, itemNode);
            if (items == null)
            {
                return null;
            }
            foreach (object item in items)
            {
                typedList.Add(item);
            }
            return typedList;
        }

        private object GetTypedDictionaryObject(System.Xml.XmlDocument xmlDoc, System.Xml.XmlNode itemNode, System.Type dictionaryType)
        {
            System.Type keyType = dictionaryType.GetGenericArguments()[0];
            System.Type valueType = dictionaryType.GetGenericArguments()[1];
            System.Collections.IDictionary typedDictionary = (System.Collections.IDictionary)Activator.CreateInstance(dictionaryType);
            if (valueType != typeof(object) && GetObjectType(valueType) == OBJECT_TYPE.Base)
            {
                // A Base value is saved as the element's text, followed by the ID element.
                for (int i = 0; i < itemNode.ChildNodes.Count; i++)
                {
                    // Save appends the ID element after a Base value's text, so an Int32 entry
                    // holds text 5 followed by an ID element with text a, and InnerText would give
                    // "5a". Reading only the first text node gives 5. A value saved as empty text
                    // has ID as its first child and reads as empty.
                    System.Xml.XmlNode keyNode = itemNode.ChildNodes[i].SelectSingleNode(_XML_KEY_NODE);
                    System.Xml.XmlNode textNode = itemNode.ChildNodes[i].FirstChild;
                    string text = (textNode != null && textNode.NodeType == System.Xml.XmlNodeType.Text) ? textNode.Value : string.Empty;
                    typedDictionary.Add(ConvertBaseValue(keyNode != null ? XmlHelper.GetXmlNodeInnterText(keyNode) : i.ToString(), keyType), ConvertBaseValue(text, valueType));
                }
                return typedDictionary;
            }
            Dictionary<string, object> items = GetDictionaryObject(xmlDoc, itemNode);
            if (items == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, object> entry in items)
            {
                // String keys are converted to the dictionary's key type, e.g. "3" to 3 for a
                // Dictionary with int keys.
                typedDictionary.Add(ConvertBaseValue(entry.Key, keyType), entry.Value);
            }
            return typedDictionary;
        }
        #endregion

        #region serialize
        /// <summary>
        /// 序列化
        /// </summary>
        /// <returns></returns>
        public string Save()
        {
            string xml = null;
            System.Xml.XmlDocument xmlDoc = null;
            try
            {
                // Any failure in building the document or producing its string makes Save return
                // null.
                xmlDoc = XmlSerialize(this);
            xml = XmlHelper.GetXmlString(xmlDoc);
            }
            catch
            {
                xml = null;
            }
            return xml;
        }
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="itemObject"></param>
        public System.Xml.XmlDocument XmlSerialize(Object itemObject)
        {
            System.Xml.XmlDocument xmlDoc = null;
            try
            {
                xmlDoc = new System.Xml.XmlDocument();
                // The root element is named by the runtime type's short name, without its
                // namespace.
                xmlDoc.AppendChild(GetItemObjectNode(xmlDoc, itemObject.GetType().Name, itemObject));
            }
            catch
            {
                xmlDoc = null;
            }
            return xmlDoc;
        }
        /// <summary>
        /// 回傳nodeName為node name的基本型態XML node.
        /// 基本型態：System命名空間下的型態
        /// 若是Simple, List, Dictionary型態則遞迴找下去。
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="nodeName"></param>
        /// <param name="itemObject"></param>
        /// <returns></returns>
        private System.Xml.XmlNode GetItemObjectNode(System.Xml.XmlDocument xmlDoc, string nodeName, object itemObject)
        {
            XmlNode node = null;
            XmlNode proterty = null;
            try
            {
                // A Base object is written as its ToString text; anything else becomes an element
                // holding one child per public property.
                if (GetObjectType(itemObject.GetType()).Equals(XmlObjectBase.OBJECT_TYPE.Base))
                {
                    node = XmlHelper.GetXmlNode(xmlDoc, nodeName, itemObject.ToString());
                }
                else
                {
                    node = XmlHelper.GetXmlNode(xmlDoc, nodeName);
                    // Properties whose node cannot be built are left out, because GetPropertyNode
                    // returns null for them. These include null values, indexers and write-only
                    // properties.
                    foreach (PropertyInfo property in itemObject.GetType().GetProperties())
                    {
                        proterty = GetPropertyNode(xmlDoc, itemObject, property);
                        if (proterty != null)
                        {
                            node.AppendChild(proterty);
                        }
                    }
                }
                return node;
            }
            catch
            {           
                return null;
            }
        }
        /// <summary>
        /// 回傳重至型態List<object>的指定XML node
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="nodeName"></param>
        /// <param name="itemObject"></param>
        /// <returns></returns>
        private System.Xml.XmlNode GetListObjectNode(System.Xml.XmlDocument xmlDoc, string nodeName, object itemObject)
        {
            XmlNode node = null;
            XmlNode childNode = null;
            System.Collections.Generic.List<object> listObject = null;
            try
            {
                listObject = new System.Collections.Generic.List<object>();
                // Items are copied first, so a collection that fails to enumerate yields no node
                // at all.
                foreach (object listItem in (System.Collections.IEnumerable)itemObject)
                {
                    listObject.Add(listItem);
                }
                node = XmlHelper.GetXmlNode(xmlDoc, nodeName);
                foreach (object obj in listObject)
                {
                    // Each item's element is named by its runtime type's short name, which the
                    // load side uses to recreate it. A null item throws on GetType and drops the
                    // whole list.
                    childNode = GetItemObjectNode(xmlDoc, obj.GetType().Name, obj);
                    if (childNode != null)
                    {
                        node.AppendChild(childNode);
                    }
                }
                return node;
            }
            catch
            {
        		return null;
            }
        }
        /// <summary>
        /// 回傳重至型態Dictionary<string,object>的指定XML node
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="nodeName"></param>
        /// <param name="itemObject"></param>
        /// <returns></returns>
        private System.Xml.XmlNode GetDictionaryObjectNode(System.Xml.XmlDocument xmlDoc, string nodeName, object itemObject)
        {
            XmlNode node = null;
            XmlNode childNode = null;
            System.Collections.Generic.Dictionary<string, object> dictionaryObject = null;
            try
            {
                dictionaryObject = new System.Collections.Generic.Dictionary<string, object>();
                foreach (System.Collections.DictionaryEntry entry in (System.Collections.IDictionary)itemObject)
                {
                    // Keys are stored as ToString text; two keys with the same text make Add throw
                    // and drop the whole dictionary.
                    dictionaryObject.Add(entry.Key.ToString(), entry.Value);
                }
                node = XmlHelper.GetXmlNode(xmlDoc, nodeName);
                foreach (string key in dictionaryObject.Keys)
                {
                    childNode = GetItemObjectNode(xmlDoc, dictionaryObject[key].GetType().Name, dictionaryObject[key]);
                    if (childNode != null)
                    {
                        // The key travels as an ID child appended after the value's content.
                        childNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, XmlObjectBase._XML_KEY_NODE, key));
                        node.AppendChild(childNode);
                    }
                }
                return node;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 找到itemObject的property的Node
        /// </summary>
        /// <param name="xmlDoc">整個xml document</param>
        /// <param name="itemObject">要找node是什麼的object</param>
        /// <param name="property">傳入要找node是什麼型態的property</param>
        /// <returns>Proterty的XML Node</returns>
        private System.Xml.XmlNode GetPropertyNode(System.Xml.XmlDocument xmlDoc, object itemObject, PropertyInfo property)
        {
            XmlNode node = null;
            try
            {
                // The property's declared type, not the runtime value's type, picks the branch. A
                // property typed object therefore counts as Base and is written as its ToString
                // text.
                switch (GetObjectType(property.PropertyType))
                {
                    case OBJECT_TYPE.Base:
                        node = XmlHelper.GetXmlNode(xmlDoc, property.Name, property.GetValue(itemObject, null).ToString());
                        break;
                    case XmlObjectBase.OBJECT_TYPE.Simple:
                        node = GetItemObjectNode(xmlDoc, property.Name, property.GetValue(itemObject, null));
                        break;
                    case XmlObjectBase.OBJECT_TYPE.List:
                        node = GetListObjectNode(xmlDoc, property.Name, property.GetValue(itemObject, null));
                        break;
                    case XmlObjectBase.OBJECT_TYPE.Dictionary:
                        node = GetDictionaryObjectNode(xmlDoc, property.Name, property.GetValue(itemObject, null));
                        break;
                }                
                return node;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Common
        /// <summary>
        /// 物件類型
        /// </summary>
        public enum OBJECT_TYPE
        {
            /// <summary>
            /// 基本類別：System namespace下的物件
            /// </summary>
            Base,
            /// <summary>
            /// 簡單類別：自訂的Class類別
            /// </summary>
            Simple,
            /// <summary>
            /// List類別
            /// </summary>
            List,
            /// <summary>
            /// Dictionary類別
            /// </summary>
            Dictionary
        }
        /// <summary>
        /// Anything in the System namespace counts as Base, as do enums; a generic List or
        /// Dictionary of any element type is classified as List or Dictionary.
        /// </summary>
        public static XmlObjectBase.OBJECT_TYPE GetObjectType(System.Type itemType)
        {
            OBJECT_TYPE type = OBJECT_TYPE.Base;
            // Only the exact namespace "System" matches, so Nullable<int> is Base, while List<T>
            // in System.Collections.Generic reaches the checks below.
            if (itemType.Namespace == typeof(System.Int16).Namespace)
            {
                type = XmlObjectBase.OBJECT_TYPE.Base;
            } else if (itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
            {
                type = XmlObjectBase.OBJECT_TYPE.List;
            }
            else if (itemType.IsGenericType && itemType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.Dictionary<,>))
            {
                type = XmlObjectBase.OBJECT_TYPE.Dictionary;
            }
            else if (itemType.IsEnum)
            {
                type = XmlObjectBase.OBJECT_TYPE.Base;
            }
            else
            {
                // A class derived from List<T> or Dictionary<K,V>, or an interface such as
                // IList<T>, ends up here as Simple.
                type = XmlObjectBase.OBJECT_TYPE.Simple;
            }
            return type;
        }
        #endregion
    }
}
