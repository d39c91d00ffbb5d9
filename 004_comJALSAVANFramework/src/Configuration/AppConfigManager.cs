/*
 * Loads named settings from an XML file into a nested SettingCollection and writes them back, with
 * dotted key paths such as "Log.LogLevel" to read and write single values. Load parses the file,
 * and GetCollectionObject and GetItemObject fill each Setting by reflection, one property per
 * child element of the same name. Save walks the same tree in reverse through GetCollectionNode
 * and GetItemNode, so a saved file has the shape that Load expects. A shared default instance
 * reads AppSettings.xml from the application base directory when the type is first used.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.Framework.Logging;
using System.Text;

namespace com.JALSAVAN.Framework.Configuration
{
	public class AppConfigManager
	{
        #region " Public Member Variables "
        private bool _isSettingLoaded = false;
        /// <summary>
        /// Built when the type initializes, through the loading constructor, so
        /// DefaultSettingManager is already loaded, or marked not loaded, the first time it is
        /// read.
        /// </summary>
        private static AppConfigManager defaultSettingManager = new AppConfigManager(true);
		#endregion

		#region " Public Members "

        public delegate void ConfigChangedEventHandler();
        public event ConfigChangedEventHandler ConfigChanged;

		public const string XML_PROPERTY_ITEM_NAME = "Name";
		public const string XML_PROPERTY_ITEM_VALUE = "Value";
		
		public AppConfigManager()
		{
			try
			{
				this.Settings = new SettingCollection();
			}
			catch(Exception e)
			{
				LogManager.WriteDebug(e.ToString());
			}
		}

        /// <summary>
        /// Passing true sets SettingFile and calls Load at once; passing false gives an empty
        /// collection that the caller must point at a file before calling Load or Save.
        /// </summary>
        public AppConfigManager(bool isSettingManager)
        {
            try
            {
                this.Settings = new SettingCollection();
                if (isSettingManager)
                {
                    this.SettingFile = AppDomain.CurrentDomain.BaseDirectory + "\\AppSettings.xml";
                    this.Load();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteDebug(e.ToString());
            }
        }
		#endregion

		#region " Public Properties  "
		public static AppConfigManager DefaultSettingManager { get { return defaultSettingManager;}}
		public bool IsSettingLoaded { get { return _isSettingLoaded; } }
		public string SettingFile {get; set;}
		public SettingCollection Settings {get; set; }
		#endregion

		#region " Public Methods "
		public void Load()
		{
			try
			{
				if (File.Exists(this.SettingFile))
				{
					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, the document does not fetch external resources while it
					// parses.
					xmlDoc.XmlResolver = null;
					xmlDoc.LoadXml(FileHelper.ReadTextFile(this.SettingFile, Encoding.UTF8));

					if (this.Settings != null)
					{
						// Clears the old collection object in place before replacing it, so anyone
						// still holding the previous Settings reference sees it empty.
						this.Settings.Clear();
					}

					// Only the "Settings" child of the root is read; Save writes it under an
					// "AppSetting" root.
					this.Settings = this.GetCollectionObject(xmlDoc.DocumentElement.SelectSingleNode("Settings"));

					this._isSettingLoaded = true;

                    // Subscribers are told only after a successful load, never on a missing file
                    // or a failure.
                    if (this.ConfigChanged != null)
                    {
                        this.ConfigChanged();
                    }
				}
				else
				{
					this._isSettingLoaded = false;

				}
			}
			catch
			{
				// A parse failure or a bad item leaves the flag false, and Settings may already
				// have been cleared or left as it was.
				this._isSettingLoaded = false;
			}
		}

        /// <summary>
        /// There is no try block here, so any write or serialization error goes to the caller.
        /// </summary>
        public void Save()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode rootNode = XmlHelper.GetXmlNode(xmlDoc, "AppSetting");
            xmlDoc.AppendChild(rootNode);
            rootNode.AppendChild(this.GetCollectionNode(xmlDoc, "Settings", this.Settings));

            FileHelper.WriteTextFile(this.SettingFile, XmlHelper.GetXmlString(xmlDoc));
        }

		/// <summary>
		/// Each call to GetSettingObject can add empty intermediate sections for a dotted path even
		/// in read mode, so reading a missing "A.B" adds an empty section "A".
		/// </summary>
		public object GetValue(string settingKeyPath)
		{
			if (this.GetSettingObject(settingKeyPath, false) == null)
			{
				return null;
			}

			return this.GetSettingObject(settingKeyPath, false).Value;
		}
		
		public void SetValue(string settingKeyPath, string value)
		{
			this.GetSettingObject(settingKeyPath, true).Value = value;
		}

		#endregion

		#region " Private Methods "

		/// <summary>
		/// Walks the dotted path one segment at a time, and any exception, such as a cast failing
		/// because an intermediate Setting holds a plain string, yields null.
		/// </summary>
		private Setting GetSettingObject(string settingKeyPath, bool isEanbleCreate)
		{
			Setting retObject = null;
			
			SettingCollection settings = this.Settings;
			string[] keyPath = settingKeyPath.Split(".".ToCharArray());

			try
			{
				if (keyPath.Length == 1) 
				{
					// 상위 Setting인 경우

					if (settings.ContainsKey(keyPath[0]))
					{
						retObject = (Setting)settings[keyPath[0]];
					}
					else
					{
						// When the key is missing and creation is off, the caller gets a new
						// Setting that is not stored in the collection.
						retObject = new Setting(keyPath[0]);
						
						if (isEanbleCreate == true) 
						{
							settings.Add(keyPath[0], retObject);
						}
					}
				}
				else // Invoke가 하향 레이어인 경우
				{
					for (int i = 0; i < keyPath.Length - 1; i++) 
					{
						// 하위 콜렉션에 정의가 되어 있는가?
						
						if (settings.ContainsKey(keyPath[i]))
						{
							// Every segment except the last must hold a SettingCollection as its
							// Value.
							settings = (SettingCollection)((Setting)settings[keyPath[i]]).Value;
						}
						else
						{
							retObject = new Setting(keyPath[i], new SettingCollection());
							settings.Add(keyPath[i], retObject);
							settings = (SettingCollection)retObject.Value;

							// On the last intermediate segment, i + 1 is the final key, so the
							// leaf is created here whatever isEanbleCreate says, and the lookup
							// after the loop finds it.
							if (i == keyPath.Length - 2)
							{
								settings.Add(keyPath[keyPath.Length - 1], new Setting(keyPath[i + 1]));
							}
						}
					}
					if (isEanbleCreate == true && !settings.ContainsKey(keyPath[keyPath.Length - 1]))
					{
						settings.Add(keyPath[keyPath.Length - 1], new Setting(keyPath[keyPath.Length - 1]));
					}

					retObject = (Setting)settings[keyPath[keyPath.Length - 1]];
				}
			}
			catch
			{
				retObject = null;
			}
			return retObject;
		}

		private SettingCollection GetCollectionObject(System.Xml.XmlNode collectionNode)
		{
			SettingCollection collectionObject = (SettingCollection)System.Activator.CreateInstance(typeof(SettingCollection));
			string propertyName = string.Empty;

			for (int i = 0; i < collectionNode.ChildNodes.Count; i++)
			{
				// Each child element must have a "Name" child; its text becomes the key, so a
				// duplicate name fails in Add and the catch in Load handles it.
				propertyName = collectionNode.ChildNodes[i].SelectSingleNode(AppConfigManager.XML_PROPERTY_ITEM_NAME).InnerText;
				collectionObject.Add(propertyName, this.GetItemObject(collectionNode.ChildNodes[i]));
			}
		
			return collectionObject;
		}

		/// <summary>
		/// For each public property of Setting with a matching child element, the value becomes a
		/// nested collection or decoded text. In
		/// &lt;Value&gt;&lt;Setting&gt;…&lt;/Setting&gt;&lt;/Value&gt;, the first child is an
		/// element with children, so it recurses; in &lt;Value&gt;DEBUG&lt;/Value&gt;, the first
		/// child is a text node with no children, so the value is the string "DEBUG".
		/// </summary>
		private object GetItemObject(XmlNode itemNode)
		{
			object itemObject = System.Activator.CreateInstance(typeof(Setting));
			System.Reflection.PropertyInfo[] propertyInfos = itemObject.GetType().GetProperties();

			foreach (System.Reflection.PropertyInfo propertyInfo in propertyInfos)
			{
				if (itemNode.SelectSingleNode(propertyInfo.Name) != null)
				{
					if (propertyInfo.PropertyType.Equals(typeof(SettingCollection)))
					{
						propertyInfo.SetValue(itemObject, this.GetCollectionObject(itemNode.SelectSingleNode(propertyInfo.Name)), null);
					}
				    else if (itemNode.SelectSingleNode(propertyInfo.Name).InnerXml != "" && itemNode.SelectSingleNode(propertyInfo.Name).ChildNodes[0].ChildNodes.Count > 0)
				    {
				        propertyInfo.SetValue(itemObject, this.GetCollectionObject(itemNode.SelectSingleNode(propertyInfo.Name)),
				            null);
				    }
				    else
					{
						propertyInfo.SetValue(itemObject, XmlHelper.GetXmlDecode(itemNode.SelectSingleNode(propertyInfo.Name).InnerText), null);
					}
				}
			}

			return itemObject;
		}
	
		private XmlNode GetCollectionNode(XmlDocument xmlDoc, string nodeName, SettingCollection collectionObject)
		{
			XmlNode rootNode = XmlHelper.GetXmlNode(xmlDoc, nodeName);
			
			foreach (string propertyName in collectionObject.Keys)
			{
				rootNode.AppendChild(this.GetItemNode(xmlDoc, collectionObject[propertyName]));
			}

			return rootNode;
		}

		private XmlNode GetItemNode(XmlDocument xmlDoc, object itemObject)
		{
			// The element is named after the runtime type, so each item is written as <Setting>,
			// which GetCollectionObject reads back as a child of its collection.
			XmlNode rootNode = XmlHelper.GetXmlNode(xmlDoc, itemObject.GetType().Name);
			System.Reflection.PropertyInfo[] propertyInfos = itemObject.GetType().GetProperties();

			foreach (PropertyInfo propertyInfo in propertyInfos)
			{
				// 값이 NULL이면 Node 생성에서 제외함.
				if (propertyInfo.GetValue(itemObject, null) != null)
				{
					// A SettingCollection value becomes a nested element named after the property;
					// any other value is written with ToString, and null values are left out
					// entirely.
					if (propertyInfo.GetValue(itemObject, null).GetType().Equals(typeof(SettingCollection)))
					{
						rootNode.AppendChild(this.GetCollectionNode(xmlDoc, propertyInfo.Name, (SettingCollection)propertyInfo.GetValue(itemObject, null)));
					}
					else
					{
						rootNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, propertyInfo.Name, propertyInfo.GetValue(itemObject, null).ToString()));
					}
				}
			}
			return rootNode;
		}
		#endregion
	}
}
