/*
 * Converts a keyed set of list items to and from XML. Reflection writes scalar root children onto
 * this object's own properties, and it also creates and fills item objects whose type is derived
 * from ItemType by a naming rule. ItemType must be set before Load or Save, since both build names
 * from it.
 */
using System.Collections.Generic;
using com.JALSAVAN.Framework.Net;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.Framework.Worker;
using System.Xml;
using System.Reflection;
using System;
namespace com.JALSAVAN.SB.Biz.Config
{
    public class ListCollection
    {
        public Type ItemType { get; set; }

        public Dictionary<string, IListItem> Items { get; set; }

        public ListCollection()
        {
            this.Items = new Dictionary<string, IListItem>();
        }

        public void Load(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);


            // Children with element content become items keyed by their ID; a repeated ID makes
            // Dictionary.Add throw.
            for (int i = 0; i < xmlDoc.DocumentElement.ChildNodes.Count; i++)
            {
                // A child with exactly one child node that is not an element is taken as a scalar and
                // written to a property of this class with the same name; a missing property makes
                // GetProperty return null and SetValue throw.
                if ((xmlDoc.DocumentElement.ChildNodes[i].ChildNodes == null) || ((xmlDoc.DocumentElement.ChildNodes[i].ChildNodes.Count == 1) && !(xmlDoc.DocumentElement.ChildNodes[i].FirstChild is XmlElement)))
                {
                    this.GetType().GetProperty(xmlDoc.DocumentElement.ChildNodes[i].Name).SetValue(this, xmlDoc.DocumentElement.ChildNodes[i].InnerText, null);
                }
                else
                {
                    var itemObject = this.GetItemObject(xmlDoc.DocumentElement.ChildNodes[i]);

                    this.Items.Add(itemObject.ID, itemObject);
                }
            }
        }

        public string Save()
        {
            var xmlDoc = new XmlDocument();

            // The root is the item type name plus "s"; e.g. ItemType Version gives a root
            // <Versions> holding one <Version> element per item, in dictionary enumeration order.
            xmlDoc.AppendChild(XmlHelper.GetXmlNode(xmlDoc, this.ItemType.Name + "s"));


            foreach (var item in this.Items.Keys)
            {
                xmlDoc.DocumentElement.AppendChild(this.GetItemNode(xmlDoc, this.Items[item]));
            }


            return XmlHelper.GetXmlString(xmlDoc);
        }

        private IListItem GetItemObject(XmlNode itemNode)
        {
            // The item class is looked up as ItemType.Name plus "List" in the namespace of
            // IConfigItem, so Version maps to VersionList there; Type.GetType with a
            // namespace-qualified name searches only the calling assembly and the core library.
            var itemObjecetType = System.Type.GetType(typeof(IConfigItem).Namespace + "." + this.ItemType.Name + "List");


            var ItemObject = (IListItem)Activator.CreateInstance(itemObjecetType);


            foreach (var property in ItemObject.GetType().GetProperties())
            {
                // Properties without a matching child keep their constructor values; matched
                // values are assigned as decoded strings, so each matched property must accept a
                // string.
                if (itemNode.SelectSingleNode(property.Name) != null)
                {
                    property.SetValue(ItemObject, XmlHelper.GetXmlDecode(itemNode.SelectSingleNode(property.Name).InnerText), null);
                }
            }

            return ItemObject;
        }

        private XmlNode GetItemNode(XmlDocument xmlDoc, IListItem itemObject)
        {
            var itemNode = XmlHelper.GetXmlNode(xmlDoc, this.ItemType.Name);


            foreach (var property in itemObject.GetType().GetProperties())
            {
                // Null-valued properties are omitted; the others are written with ToString.
                if (property.GetValue(itemObject, null) != null)
                {
                    itemNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, property.Name, property.GetValue(itemObject, null).ToString()));
                }
            }

            return itemNode;
        }
    }
}
