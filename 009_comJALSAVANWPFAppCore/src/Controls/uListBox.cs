/*
 * ListBox that turns a double-click and the Delete key into events carrying the selected item,
 * forwards each item container's Loaded event, and selects the first item whenever items exist but
 * none is selected. The container hook is added once, at Loaded priority, by wrapping whatever
 * ItemContainerStyle is set by then, so a style from markup is kept. The control never removes
 * items itself; RemoveItem handlers decide what Delete does.
 */
using com.JALSAVAN.WPF.AppCore.Interface;
using System;
using System.Collections.Specialized;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// uListBox
    /// </summary>
    public class uListBox : ListBox, IDisposable
    {
        /// <summary>
        /// 個人的清單方塊的類型
        /// </summary>
        public enum emType
        {
            /// <summary>
            /// 無
            /// </summary>
            None = 0,
            /// <summary>
            /// 含RadioButton類型
            /// </summary>
            WrapRadioButton = 1
        }

        static uListBox()
        {
            // Points default style lookup at uListBox instead of ListBox, so its look comes from a
            // theme style keyed on this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uListBox), new FrameworkPropertyMetadata(typeof(uListBox)));
        }

        public delegate void RemoveItemHandler(uListBox sender, object SelectedItem);
        private RemoveItemHandler RemoveItemHandlerEvent;
        /// <summary>
        /// 按Delete鍵時，移除清單項目
        /// </summary>
        public event RemoveItemHandler RemoveItem
        {
            add { RemoveItemHandlerEvent += value; }
            remove { RemoveItemHandlerEvent -= value; }
        }

        public delegate void SelectedItemDoubleClickHandler(uListBox sender, object SelectedItem);
        private SelectedItemDoubleClickHandler SelectedItemDoubleClickHandlerEvent;
        /// <summary>
        /// 滑鼠雙擊中清單項目事件
        /// </summary>
        public event SelectedItemDoubleClickHandler SelectedItemDoubleClick
        {
            add { SelectedItemDoubleClickHandlerEvent += value; }
            remove { SelectedItemDoubleClickHandlerEvent -= value; }
        }

        /// <summary>
        /// Raised from each ListBoxItem's Loaded event through the EventSetter added in the
        /// constructor; the sender is that ListBoxItem, not this list.
        /// </summary>
        private RoutedEventHandler ListBoxItemLoadedEvent;
        /// <summary>
        /// 清單項目載入事件
        /// </summary>
        public event RoutedEventHandler ListBoxItemLoaded
        {
            add { ListBoxItemLoadedEvent += value; }
            remove { ListBoxItemLoadedEvent -= value; }
        }

        public uListBox()
        {
            this.MouseDoubleClick += new MouseButtonEventHandler(uListBox_MouseDoubleClick);
            this.KeyUp += new KeyEventHandler(uListBox_KeyUp);


            // Deferred to Loaded priority so an ItemContainerStyle assigned earlier becomes
            // BasedOn of the new style, and a null base is allowed; assigning ItemContainerStyle
            // after this point replaces the derived style and drops the Loaded hook.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, (ThreadStart)(() =>
            {
                Style baseStyle = this.ItemContainerStyle;
                Style derivedStyle = new Style(typeof(ListBoxItem), baseStyle);
                EventSetter loadedSetter = new EventSetter();
                loadedSetter.Event = ListBoxItem.LoadedEvent;
                loadedSetter.Handler = new RoutedEventHandler(ListBoxItem_Loaded);
                derivedStyle.Setters.Add(loadedSetter);
                this.ItemContainerStyle = derivedStyle;
            }));
        }

        public void Dispose()
        {
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            // After the base update, an empty selection is filled with the first item: adding an
            // item to an empty list leaves SelectedIndex at -1, and this sets it to 0.
            base.OnItemsChanged(e);
            //未選取時預選第一項
            if (this.SelectedIndex < 0 && this.Items.Count > 0) { this.SelectedIndex = 0; }
        }

        private void ListBoxItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.ListBoxItemLoadedEvent != null)
            {
                this.ListBoxItemLoadedEvent(sender, e);
            }
        }

        private void uListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Uses the current selection, not the item under the pointer, so a double-click on
            // empty space still reports the selected item; with nothing selected no event is
            // raised.
            object objItem = this.SelectedItem;
            if (objItem == null) { return; }
            if (this.SelectedItemDoubleClickHandlerEvent != null)
            {
                this.SelectedItemDoubleClickHandlerEvent(this, objItem);
            }
        }

        private void uListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Acts on key release and only for Delete; the item is passed to handlers and stays in
            // the list unless a handler removes it.
            if (e.Key == Key.Delete)
            {
                var objItem = this.SelectedItem;
                if (objItem == null) { return ; }
                if (this.RemoveItemHandlerEvent != null)
                {
                    this.RemoveItemHandlerEvent(this, objItem);
                }
            }
        }

        /// <summary>
        /// Defaults to None until set.
        /// </summary>
        private emType _CustomType = emType.None;
        /// <summary>
        /// 依個人需求取得或設定類型
        /// </summary>
        public emType CustomType
        {
            get { return _CustomType; }
            set { _CustomType = value; }
        }
    }
}
