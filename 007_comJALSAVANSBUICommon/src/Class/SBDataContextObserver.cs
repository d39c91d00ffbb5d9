using System;
using com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.UI.Common.Class
{
    /// <summary>
    /// Fans one config change out to the listener group for that kind; every handler takes no
    /// arguments, so listeners re-read state themselves.
    /// </summary>
    public class SBDataContextObserver
    {
        
        public event ViewChangedHandler ViewChanged;
        public event DataSetChangedHandler DataSetChanged;
        public event TagChangedHandler TagChanged;
        public event TemplateChangedHandler TemplateChanged;

        public delegate void ViewChangedHandler();
        public delegate void DataSetChangedHandler();
        public delegate void TagChangedHandler();
        public delegate void TemplateChangedHandler();

        /// <summary>
        /// View and ViewMaster share ViewChanged, WorkSheet and Object share DataSetChanged; any
        /// other CONFIG_TYPE raises nothing.
        /// </summary>
        public void RaiseEvent(CONFIG_TYPE configType)
        {
            if(configType == CONFIG_TYPE.View || configType == CONFIG_TYPE.ViewMaster)
            {
                if(ViewChanged != null)
                {
                    ViewChanged();
                }
            }
            else if(configType == CONFIG_TYPE.WorkSheet || configType == CONFIG_TYPE.Object)
            {
                if(DataSetChanged != null)
                {
                    DataSetChanged();
                }
            }
            else if(configType == CONFIG_TYPE.Tag)
            {
                if(TagChanged != null)
                {
                    TagChanged();
                }
            }
            else if(configType == CONFIG_TYPE.Style)
            {
                if(TemplateChanged != null)
                {
                    TemplateChanged();
                }
            }
        }

        /// <summary>
        /// Raises all four events in fixed order view, data set, tag, template, skipping groups
        /// with no listeners.
        /// </summary>
        public void RaiseEventAll()
        {
            if(ViewChanged != null)
            {
                ViewChanged();
            }
            if (DataSetChanged != null)
            {
                DataSetChanged();
            }
            if (TagChanged != null)
            {
                TagChanged();
            }
            if (TemplateChanged != null)
            {
                TemplateChanged();
            }
        }
    }
}
