using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Xml.Linq;
using System.Xml;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class AssemblyInfo
    {
        Assembly asm;

        public struct strcManifestInfo
        {
            public string name;
            public string version;
            public string publicKeyToken;
            public string processorArchitecture;

            public string publisher;
            public string suiteName;
            public string product;
            public string supportUrl;
            public string errorReportUrl;
        }

        public strcManifestInfo ManifestInfo;

        public AssemblyInfo()
        {
            asm = Assembly.GetEntryAssembly();
            ReadManifest();
        }

        public void ReadManifest()
        {
            string localAppPath = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase).LocalPath;
            if (!FileHelper.IsExistFile(localAppPath + ".manifest"))
            {
                return;
            }

            XDocument x1;
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(localAppPath + ".manifest")))
            using (XmlReader reader = new XmlTextReader(ms) { XmlResolver = null })
            {
                x1 = XDocument.Load(reader);
            }

            ManifestInfo = new strcManifestInfo();
            IEnumerable<XElement> elRoots = x1.Root.Elements();
            {
                IEnumerable<XElement> enums = elRoots.Where(e => e.Name.LocalName == "assemblyIdentity");
                if (enums.Count() > 0)
                {
                    XElement el = enums.First();
                    ManifestInfo.name = GetValue(el, "name");
                    ManifestInfo.version = GetValue(el, "version");
                    ManifestInfo.publicKeyToken = GetValue(el, "publicKeyToken");
                    ManifestInfo.processorArchitecture = GetValue(el, "processorArchitecture");
                }
                {
                    IEnumerable<XElement> descEnums = elRoots.Where(e => e.Name.LocalName == "description");
                    if (descEnums.Count() > 0)
                    {
                        XElement descEl = descEnums.First();
                        ManifestInfo.publisher = GetValue(descEl, "publisher");
                        ManifestInfo.suiteName = GetValue(descEl, "suiteName");
                        ManifestInfo.product = GetValue(descEl, "product");
                        ManifestInfo.supportUrl = GetValue(descEl, "supportUrl");
                    }
                }
            }
        }

        private string GetValue(XElement el, string localName)
        {
            IEnumerable<XAttribute> enums = el.Attributes().Where(a => a.Name.LocalName == localName);
            if (enums == null || enums.Count() < 1)
            {
                return null;
            }
            return enums.First().Value;
        }

        /// <summary>
        /// Returns the Company value from the AssemblyCompanyAttribute or null if there is no AssemblyCompanyAttribute
        /// </summary>
        public string Company
        {
            get
            {
                object[] attributes = asm.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return ((AssemblyCompanyAttribute)attributes[0]).Company;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the Description value from the AssemblyDescriptionAttribute or null if there is no AssemblyDescriptionAttribute
        /// </summary>
        public string Description
        {
            get
            {
                object[] attributes = asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return ((AssemblyDescriptionAttribute)attributes[0]).Description;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the Product value from the AssemblyProductAttribute or null if there is no AssemblyProductAttribute
        /// </summary>
        public string Product
        {
            get
            {
                object[] attributes = asm.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return ((AssemblyProductAttribute)attributes[0]).Product;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the Title value from the AssemblyTitleAttribute or null if there is no AssemblyTitleAttribute
        /// </summary>
        public string Title
        {
            get
            {
                object[] attributes = asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    return ((AssemblyTitleAttribute)attributes[0]).Title;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the Version value from the assembly name or null if the assembly name has no version
        /// </summary>
        public string Version
        {
            get
            {
                System.Version version = asm.GetName().Version;
                if (version != null)
                {
                    return version.ToString();
                }
                return null;
            }
        }
    }
}
