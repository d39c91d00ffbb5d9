/*
 * Extension helpers over the menu model: a MenuItem builder that forwards to
 * FMenuItems.GetMenuItem, a check-state lookup by command, and registration of Ctrl shortcuts
 * taken from mnemonic markers in menu names.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class FMenuItemExt
    {
        public static UIElement GetMenuItem(this FMenuItem item)
        {
            return FMenuItems.GetMenuItem(item);
        }

        public static bool IsChecked(this FMenuItems fMenuItems, CommandBase cb)
        {
            // Only top-level items are searched; two items with the same command make
            // SingleOrDefault throw.
            FMenuItem item = fMenuItems.Where(p => cb.Equals(p.Command)).SingleOrDefault();

            return item.IsChecked;
        }

        public static void RegisterShortcut(this FMenuItems fMenuItems, InputBindingCollection inputBindingCollection, ModifierKeys modifierKeys = ModifierKeys.Control)
        {
            foreach( FMenuItem fmi in fMenuItems ) 
            {
                var menuString = fmi.MenuName;

                // "(_" must follow at least one character. For "Save(_S)" the index is 4, the
                // character at 6 is "S", and the result is Ctrl+S. The parse is case-sensitive, so
                // "(_s)" makes Enum.Parse throw.
                if (menuString.IndexOf("(_") > 0)
                {
                    CommandBase command = fmi.Command;

                    var key = (Key)Enum.Parse(typeof(Key), menuString.Substring(menuString.IndexOf("(_") + 2, 1));
                    InputBinding ib = new InputBinding( command, new KeyGesture(key, modifierKeys));
			        inputBindingCollection.Add(ib);
                }
            }
        }
    }
}
