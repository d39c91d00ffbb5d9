/*
 * Keeps a set of configuration items of one type, keyed by ID, along with any simple string
 * properties a subclass adds, and converts the whole set to and from XML by reflection. Subclasses
 * must set ItemType before Load or Save runs, because both build element and type names from it.
 * Load sends each child of the root either to a scalar property or to GetItemObject, which builds
 * a new item. Save writes the scalar properties first and then one element per item through
 * GetItemNode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class ListOnlyCollection
    {
        #region Properties

        public ListOnlyCollection()
        {
            Items = new Dictionary<string, IListOnlyItem>();
        }

        public Type ItemType { get; set; }
        public Dictionary<string, IListOnlyItem> Items { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Load from XML file
        /// </summary>
        /// <param name="xml">XML string</param>
        public void Load(string xml)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities named in the
            // input.
            xmldoc.XmlResolver = null;

            xmldoc.LoadXml(xml);   //Load the xml document

            // A child with exactly one child node, such as a text-only <Interval>5</Interval>, is
            // set on the same-named property of this object, which must exist and take a string.
            // Any other child, including an empty element, is read as an item.
            for (int i = 0; i < xmldoc.DocumentElement.ChildNodes.Count; i++)
            {
                // Read collection properties
                if (xmldoc.DocumentElement.ChildNodes[i].ChildNodes == null || xmldoc.DocumentElement.ChildNodes[i].ChildNodes.Count == 1)
                {
                    this.GetType().GetProperty(xmldoc.DocumentElement.ChildNodes[i].Name).SetValue(this, xmldoc.DocumentElement.ChildNodes[i].InnerText, null);
                }    
                else        // Read collection item values
                {
                    // Items are keyed by the ID of the built object, so two items with the same ID
                    // make Dictionary.Add throw.
                    IListOnlyItem itemObject = GetItemObject(xmldoc.DocumentElement.ChildNodes[i]);

                    // Add Item to list
                    Items.Add(itemObject.ID, itemObject);
                }
                    
            }
        }

        /// <summary>
        /// Serialize collection item to xml string
        /// </summary>
        /// <returns>Return XML String</returns>
        public string Save()
        {
            XmlDocument xmldoc = new XmlDocument();

            // The root is named after the item type plus s, so SwitchView items give a SwitchViews
            // root.
            xmldoc.AppendChild(XmlHelper.GetXmlNode(xmldoc, ItemType.Name +"s"));
            foreach (System.Reflection.PropertyInfo pi in this.GetType().GetProperties())
            {
                // Serialize not collection properties
                if (!pi.Name.Equals("ItemType") && !pi.Name.Equals("Items") && pi.GetValue(this, null) != null)
                {
                    xmldoc.DocumentElement.AppendChild(XmlHelper.GetXmlNode(xmldoc, pi.Name, pi.GetValue(this, null).ToString()));
                }
            }


            // 循环子项
            foreach (string key in Items.Keys)
            {
                xmldoc.DocumentElement.AppendChild(GetItemNode(xmldoc, Items[key]));
            }


            return XmlHelper.GetXmlString(xmldoc);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Serialize Item Object from XmlNode
        /// </summary>
        /// <param name="itemNode"></param>
        /// <returns>Return Collection Item Object</returns>
        protected IListOnlyItem GetItemObject(System.Xml.XmlNode itemNode)
        {
            // Generate a item
            Type itemType = Type.GetType(typeof(IConfigItem).Namespace + "." + ItemType.Name);

            // The concrete type is looked up by ItemType's simple name in IConfigItem's namespace,
            // so a class outside that namespace resolves to null and CreateInstance throws.
            IListOnlyItem itemObject = (IListOnlyItem)Activator.CreateInstance(itemType);
            // Every loaded item gets a fresh ID here, but the property loop below overwrites it
            // when the element has its own ID child.
            itemObject.ID = ConfigHelper.GetNewConfigID();

            

            // Load item properties
            foreach(System.Reflection.PropertyInfo pi in itemObject.GetType().GetProperties())
            {
                // Values are XML-decoded strings, so every item property named by a child element
                // must accept a string.
                if (itemNode.SelectSingleNode(pi.Name) != null)
                    pi.SetValue(itemObject, XmlHelper.GetXmlDecode(itemNode.SelectSingleNode(pi.Name).InnerText), null);
            }

            return itemObject;
        }

        /// <summary>
        /// Serialize Item Object to XmlNode
        /// </summary>
        protected XmlNode GetItemNode(XmlDocument xmlDoc, object itemObject)
        {
            XmlNode xmlNode = XmlHelper.GetXmlNode(xmlDoc, this.ItemType.Name);

            // Serialize item properties
            foreach (System.Reflection.PropertyInfo pi in itemObject.GetType().GetProperties())
            {
                if (pi.GetValue(itemObject, null) != null)
                    xmlNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, pi.Name, pi.GetValue(itemObject, null).ToString()));
            }

            return xmlNode;
        }

        #endregion
    }
}
