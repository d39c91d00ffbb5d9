/*
 * Holds the actions configured on a designer element and reads the data stored with them. Each
 * SBAction pairs a trigger name with an action type and a PropertyCollection. SBPropertyAction
 * keeps a list of these actions, filters it by trigger and sums it up as text. GetSBData turns the
 * collection's "sbData" entry into an SBPropertyData, filling a new instance when the entry was
 * stored as a plain property collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.SB.Biz.Config;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    #region Action 정보 리스트
    public class SBAction
    {
        public String Trigger
        {
            get;
            set;
        }

        public String ActionType
        {
            get;
            set;
        }

        public PropertyCollection Properties
        {
            get;
            set;
        }

        public String Key
        {
            get;
            set;
        }

        public Boolean IsDatasetAction
        {
            get;
            set;
        }

        public Boolean IsUse
        {
            get;
            set;
        }

        public SBAction()
        {
        }

        /// <summary>
        /// Returns the entry as it is if it is already an SBPropertyData. If it is a
        /// PropertyCollection, builds an SBPropertyData from it through
        /// SBViewHelper.LoadInstanceValues. For any other value, including null, it returns null.
        /// </summary>
        public SBPropertyData GetSBData()
        {
            SBPropertyData result = null;

            var data = Properties.Get("sbData");

            if (data is SBPropertyData)
            {
                result = data as SBPropertyData;
            }
            else if (data is PropertyCollection)
            {
                var sbData = Activator.CreateInstance(typeof(SBPropertyData));

                SBViewHelper.LoadInstanceValues(sbData, (data as PropertyCollection));

                result = sbData as SBPropertyData;
            }
            
            return result;
        }
    }
    #endregion

    #region =====

    public abstract class SBCustomProperty : NotifyDependencyObject, IDsnCustomProperty, IDisposable
    {
        #region IDisposable

        public void Dispose()
        {
        }
        #endregion Isposable
    }
    #endregion

    #region ===== SBAction

    public class SBPropertyAction : SBCustomProperty
    {
        public SBPropertyAction()
        {
            Actions = new System.Collections.ObjectModel.Collection<SBAction>();
        }

        public System.Collections.ObjectModel.Collection<SBAction> Actions { get; set; }

        /// <summary>
        /// String.Equals(string) compares ordinally, so trigger matching is case-sensitive. The
        /// query is lazy and reads Actions again each time it is enumerated.
        /// </summary>
        public IEnumerable<SBAction> GetAction(String trigger)
        {
            return Actions.Where(p => p.Trigger.Equals(trigger));
        }

        /// <summary>
        /// Builds one "trigger count" part for each distinct trigger and passes it to
        /// TypeHelper.JoinDiv with ", " as the separator. For triggers Click, Click and Load, the
        /// parts are "Click 2" and "Load 1". With no actions the loop never runs and null is
        /// returned.
        /// </summary>
        public override string ToString()
        {
            String tickString = null;

            foreach (String key in Actions.Select(p => p.Trigger).Distinct())
            {
                tickString = TypeHelper.JoinDiv(tickString, String.Format("{0} {1}", key, GetAction(key).Count()), ", ");
            }

            return tickString;
        }
    }
    #endregion
}
