/*
 * Tracks which elements are currently alerting by keeping one SBAlert entry per sender, with its
 * sound file path, in an observable collection owned by the caller. ProcAlertChanged adds an entry
 * when an alert turns on and removes it when the alert turns off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls
{
    public class SBAlert : IDisposable
    {
        #region IDisposable 멤버


        public void Dispose()
        {

        }

        #endregion

        public FrameworkElement sbElement { get; set; }
        public string SoundFilePath { get; set; }

        public static void ProcAlertChanged(ObservableCollection<SBAlert> SBAlertCollection, object sender, bool IsAlert, string soundFilePath)
        {
            SBAlert newAlert;
            if (IsAlert == true)
            {
                // A repeated alert from a sender that is already listed is ignored, so the first
                // sound path is kept.
                if (SBAlertCollection.Where(p => p.sbElement.Equals(sender)).Count() < 1)
                {
                    newAlert = new SBAlert();
                    newAlert.sbElement = sender as FrameworkElement;
                    newAlert.SoundFilePath = soundFilePath;
                    SBAlertCollection.Add(newAlert);
                }
            }
            else
            {
                SBAlert cSBAlert = SBAlertCollection.Where(p => p.sbElement.Equals(sender)).FirstOrDefault();
                if (cSBAlert != null)
                {
                    SBAlertCollection.Remove(cSBAlert);
                }
            }
        }
    }
}
