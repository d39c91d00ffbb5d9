/*
 * Keeps a static list of tracked objects. Each Constructor call adds one entry, labelled with the
 * time, type name and hash code, and Destructor drops the entry found for an object's hash code.
 * Start must run first: until ObjectCollection exists, both calls return without doing anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class GCManager
    {
        public static IpList ObjectCollection { get; set; }
        public static void Start()
        {
            ObjectCollection = new IpList();
        }
        public static void Constructor(object obj)
        {
            if(ObjectCollection == null) return;
            string itemName = String.Format("{0} : {1} - {2}",DateTime.Now.ToString("HH:mm:ss"), obj.GetType().Name, obj.GetHashCode());
            ObjectCollection.Add(new ItemPairs(itemName, obj.GetHashCode()));
        }

        public static void Destructor(object obj)
        {
            if(ObjectCollection == null) return;
            ItemPairs ip = ObjectCollection.GetIpByValue(obj.GetHashCode());
            if (ip != null && ObjectCollection.Contains(ip))
            {
                // The removal is run on the application's dispatcher thread, whichever thread
                // calls Destructor.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ObjectCollection.Remove(ip);
                }));
            }
        }
        public static void Collect()
        {
            System.GC.Collect();
        }
    }
}
