/*
 * Tears down object graphs. RecursiveDispose first walks a FrameworkElement's logical children.
 * For any IDisposable it then strips the event handlers, recurses into the public writable
 * properties and public fields, and finally calls Dispose. Types whose namespace begins with an
 * entry of ExceptNamespaces are skipped, and the hash codes of objects already handled are kept on
 * a shared stack so that cycles stop. GCCollect clears that stack and runs a generation-0
 * collection once the dispatcher is idle.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using System.Data;
using System.Reflection;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class DisposeHelper
    {
        static DisposeHelper()
        {
            DisposableStack = new Stack();
            // Any type whose namespace begins with System is left alone by default, which includes
            // System.Windows, so an element is walked only when its own type is declared outside
            // those namespaces.
            ExceptNamespaces = new Collection<string> { "System" };
        }
        #region Properties
        public static Collection<string> ExceptNamespaces { get; set; }
        #endregion

        #region Variants
        /// <summary>
        /// Holds hash codes rather than objects, so two different objects with equal hash codes
        /// count as the same entry.
        /// </summary>
        private static Stack DisposableStack;
        #endregion

        public static void GCCollect()
        {
            // Queued at ApplicationIdle so the clearing and the collection run after pending UI
            // work; this needs Application.Current to be set.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle,new Action(() =>
            {
                DisposableStack.Clear();
                GC.Collect(0, GCCollectionMode.Optimized);
            }));            
        }

        public static void RecursiveDispose(this object obj)
        {
            // The local copy is passed by ref, so the private overload can null it without
            // touching the caller's variable.
            RecursiveDispose(ref obj);
        }

        private static void RecursiveDispose(ref object obj)
        {
            #region Check
            // Stops on null, on excluded namespaces and on objects whose hash code is already on
            // the stack.
            if (obj is null ||
                IsExceptNamespace(obj.GetType()) ||
                DisposableStack.Contains(obj.GetHashCode()))
            { return; }

            // DataTable instances are skipped rather than walked.
            if (obj is DataTable)
            {
                obj = null;
                return;
            }

            // Lists themselves are never disposed; only IpList contents are walked, item by item,
            // from a snapshot array.
            if (obj is IList)
            {
                if (((IList)obj).Count < 1 ||
                    obj is TriggerCollection ||
                    obj is System.Windows.Input.InputBindingCollection ||
                    obj is System.Windows.Input.CommandBindingCollection)
                { return; }

                if (obj is IpList)
                {
                    foreach (ItemPairs item in ((IpList)obj).ToArray())
                    { RecursiveDispose(item); }
                }
                return;
            }

            // An element's logical children are handled before the element's own disposal.
            if (obj is FrameworkElement)
            { RecursiveDisposeCall((FrameworkElement)obj); }

            
            #endregion

            if (obj is System.IDisposable)
            {
                #region Dispose
                #region Event削除
                // Checked again because walking the children may already have reached this object.
                if (DisposableStack.Contains(obj.GetHashCode()))
                    return;
                // Pushed before recursing into members, so a reference back to this object ends
                // the recursion.
                DisposableStack.Push(obj.GetHashCode());
                EventHelper.RemoveAllEventHandlers(obj);
                #endregion

                #region SubObjectに対するRecursiveDisposeを実行する
                RecursiveDisposeProperties(ref obj);
                RecursiveDisposeFields(ref obj);
                #endregion

                ((IDisposable)obj).Dispose();
            }
            #endregion
            obj = null;
        }


        #region Used Private Method
        private static bool IsExceptNamespace(Type type)
        {
            foreach (string name in ExceptNamespaces)
            { if (type.Namespace.IndexOf(name).Equals(0)) return true; }
            return false;
        }

        private static void RecursiveDisposeCall(DependencyObject parentElement)
        {
            if (parentElement is null) return;
            object[] childObjects =
                LogicalTreeHelper.GetChildren(parentElement).Cast<object>().ToArray();
            foreach (object obj in childObjects)
            {
                if (obj is ItemsControl) { ((ItemsControl)obj).ItemsClear(); }
                if (obj is IDisposable) { RecursiveDispose(obj); }
                RecursiveDisposeCall(obj as DependencyObject);
            }
        }

        /// <summary>
        /// Visits only non-indexed, writable, public instance properties whose declared type is
        /// outside the excluded namespaces.
        /// </summary>
        private static void RecursiveDisposeProperties(ref object obj)
        {
            foreach (PropertyInfo propertyInfo in
                obj.GetType()
                    .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => (!p.IsSpecialName && p.CanWrite && !IsExceptNamespace(p.PropertyType) && p.GetIndexParameters().Length <= 0)))
            {
                var value = propertyInfo.GetValue(obj, null);
                if (value != null) { RecursiveDispose(ref value); }
            }
        }

        /// <summary>
        /// Visits public instance fields whose declared type is outside the excluded namespaces.
        /// </summary>
        private static void RecursiveDisposeFields(ref object obj)
        {
            foreach (FieldInfo fieldInfo in
                obj.GetType()
                    .GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (fieldInfo.IsStatic)
                { continue; }
                if (IsExceptNamespace(fieldInfo.FieldType))
                { continue; }//System名前空間はException
                var value = fieldInfo.GetValue(obj);
                if (value != null) { RecursiveDispose(ref value); }
            }
        }
        #endregion
    }
}
