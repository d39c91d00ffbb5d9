/*
 * Supplies the choices for event alarm sounds: "None" first, then each EVENT_SOUND code value with
 * ".wav" appended, for example a code value "Beep" becomes "Beep.wav". SBEventSoundList builds the
 * array on first read and caches it, while GetEventSounds builds a new one on every call.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;


namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public static class SBEventSound
    {
        private static string[] _SBEventSoundList = null;
        public static string[] SBEventSoundList
        {
            get
            {
                if (_SBEventSoundList == null)
                    _SBEventSoundList = GetEventSounds();
                return _SBEventSoundList;
            }
        }

        public static string[] GetEventSounds()
        {
            Collection<string> soundItems = new Collection<string>();
            var codeList = CodeManager.GetCodeList("EVENT_SOUND");

            soundItems.Add("None");
            foreach (var item in codeList) soundItems.Add(item.Value + ".wav");

            return soundItems.ToArray<string>();
        }
    }
}
