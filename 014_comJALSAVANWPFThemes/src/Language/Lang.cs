/*
 * Serves the entries of the Lang string table as static properties. Each getter passes its own key
 * and the shared culture to a single ResourceManager, which is made on first use and then reused.
 * Setting Culture changes the language for every property read afterwards. While Culture is null,
 * the ResourceManager falls back to the current UI culture of the calling thread. Each read does a
 * fresh lookup, so no string is cached here.
 */
namespace com.JALSAVAN.WPF.Themes.Language {
    using System;
    
    /// <summary>
    /// Strings of Lang.resx (common texts of the WPF libraries), looked up in the current culture.
    /// </summary>
    public partial class Lang {
        
        /// <summary>
        /// Null until the ResourceManager getter first runs; after that one instance serves every
        /// lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// This class never sets it itself, so it stays null until a caller assigns Culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public Lang() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is the namespace plus the resx name, so the embedded resource
                    // has to be com.JALSAVAN.WPF.Themes.Language.Lang.resources in the same
                    // assembly as Lang. If the resx is renamed or moved without changing this
                    // string, lookups throw MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager("com.JALSAVAN.WPF.Themes.Language.Lang", typeof(Lang).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // No other state is touched, so text that was already read or shown keeps its old
                // language until it is read again.
                resourceCulture = value;
            }
        }
        
        public static string Common_Label_NeedRequiredValue {
            get {
                // Once the resource set is found, GetString gives null rather than an exception
                // for a key that is not in the table; every property below behaves the same way.
                return ResourceManager.GetString("Common_Label_NeedRequiredValue", resourceCulture);
            }
        }
        
        public static string Common_Popup_Exception_Desc {
            get {
                return ResourceManager.GetString("Common_Popup_Exception_Desc", resourceCulture);
            }
        }
        
        public static string Common_Popup_Exception_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_Exception_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_Exception_NotDev {
            get {
                return ResourceManager.GetString("Common_Popup_Exception_NotDev", resourceCulture);
            }
        }
        
        public static string Common_Popup_Notyet_Desc {
            get {
                return ResourceManager.GetString("Common_Popup_Notyet_Desc", resourceCulture);
            }
        }
        
        public static string Common_Popup_Notyet_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_Notyet_Msg", resourceCulture);
            }
        }
        
        public static string Common_RequiredVlcPlayerInstall {
            get {
                return ResourceManager.GetString("Common_RequiredVlcPlayerInstall", resourceCulture);
            }
        }
        
        public static string Common_RequiredVlcPlayerInstall_Desc {
            get {
                return ResourceManager.GetString("Common_RequiredVlcPlayerInstall_Desc", resourceCulture);
            }
        }
        
        public static string Common_Status_Ready {
            get {
                return ResourceManager.GetString("Common_Status_Ready", resourceCulture);
            }
        }
        
        public static string Common_Status_Working {
            get {
                return ResourceManager.GetString("Common_Status_Working", resourceCulture);
            }
        }
        
        public static string Common_Value_MaxLen {
            get {
                return ResourceManager.GetString("Common_Value_MaxLen", resourceCulture);
            }
        }
        
        public static string Common_Value_MinLenArgs {
            get {
                return ResourceManager.GetString("Common_Value_MinLenArgs", resourceCulture);
            }
        }
        
        public static string Common_Value_RangeLen {
            get {
                return ResourceManager.GetString("Common_Value_RangeLen", resourceCulture);
            }
        }
        
        public static string Common_Value_RangeValue {
            get {
                return ResourceManager.GetString("Common_Value_RangeValue", resourceCulture);
            }
        }
    }
}
