/*
 * Turns a configuration-type value into one of four parameterless notifications that UI listeners
 * subscribe to. Callers pass the kind of configuration that changed to RaiseEvent, which fires at
 * most one event. RaiseEventAll fires every subscribed event in a fixed order. Each event is
 * null-checked before it is invoked, so raising an event that has no subscribers does nothing.
 */
using System;
using static com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.UI.Common.Class
{
    public class SBDataContextObserver
    {
        
        /// <summary>
        /// The events carry no arguments, so a handler learns only which category changed, not
        /// which item or what the new value is.
        /// </summary>
        public event ViewChangedHandler ViewChanged;
        public event DataSetChangedHandler DataSetChanged;
        public event TagChangedHandler TagChanged;
        public event TemplateChangedHandler TemplateChanged;

        public delegate void ViewChangedHandler();
        public delegate void DataSetChangedHandler();
        public delegate void TagChangedHandler();
        public delegate void TemplateChangedHandler();

        /// <summary>
        /// View, ViewMap and User share ViewChanged (the user lists show view counts), Dataset and
        /// Adapter share DataSetChanged, Template raises TemplateChanged; SwitchView raises nothing.
        /// </summary>
        public void RaiseEvent(CONFIG_TYPE configType)
        {
            // The branches are exclusive, so one call raises at most one event, and a value that
            // matches none of them returns without raising anything.
            if(configType == CONFIG_TYPE.View || configType == CONFIG_TYPE.ViewMap || configType == CONFIG_TYPE.User)
            {
                // An event with no handlers is null, and invoking it then would throw a
                // NullReferenceException, so every raise is guarded.
                if(ViewChanged != null)
                {
                    ViewChanged();
                }
            }
            else if(configType == CONFIG_TYPE.Dataset || configType == CONFIG_TYPE.Adapter)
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
            else if(configType == CONFIG_TYPE.Template)
            {
                if(TemplateChanged != null)
                {
                    TemplateChanged();
                }
            }
        }

        /// <summary>
        /// Raises the view, dataset, tag and template events in that order, each checked on its
        /// own. A handler that throws stops the events after it from being raised.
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
