namespace com.JALSAVAN.SB.UI.Updater.Language
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Lang
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Lang()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("com.JALSAVAN.SB.UI.Updater.Language.Lang", typeof(Lang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Common_Msg_PleaseCloseApplicaton
        {
            get
            {
                return ResourceManager.GetString("Common_Msg_PleaseCloseApplicaton", resourceCulture);
            }
        }

        internal static string Common_Msg_WaitForComplete
        {
            get
            {
                return ResourceManager.GetString("Common_Msg_WaitForComplete", resourceCulture);
            }
        }

        internal static string Common_Title_Warning
        {
            get
            {
                return ResourceManager.GetString("Common_Title_Warning", resourceCulture);
            }
        }
    }
}
