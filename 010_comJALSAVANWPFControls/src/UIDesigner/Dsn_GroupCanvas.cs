/*
 * Keeps the designer-side ItemsSource value for a wrapped element and binds that element's
 * ItemsControl.ItemsSource to it. Setting the property here raises a change notification that
 * reaches the element. ApplyBindings runs the base bindings first, then this class's one binding.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class Dsn_GroupCanvas : DsnProperty
    {
        #region 생성자 블럭

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="el"></param>
        public Dsn_GroupCanvas(FrameworkElement el)
            : base(el)
        {
        }

        #endregion

        #region Private Variables
        /// <summary>
        /// Backing fields for the properties; the bool parameter is never read and only gives a
        /// constructor that starts ItemsSource as null.
        /// </summary>
        struct Variables
        {
            internal IEnumerable ItemsSource;
            public Variables(bool p)
            {
                ItemsSource = null;
            }
        }
        #endregion

        Variables variables = new Variables(true);

        #region Public Method

        /// <summary>
        /// 속성과 관련된 바인딩 설정
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }
        //이 클래스에서 바인딩 중인 속성목록
        private void ThisApplyBindings()
        {
            // The path string names the ItemsSource property below, and that property's setter
            // passes the same name to NotifyPropertyChanged.
            DsnBinding.SetBinding(element, ItemsControl.ItemsSourceProperty, this, "ItemsSource");
        }
        #endregion

        /// <summary>
        /// Browsable(false) keeps this property out of property grids.
        /// </summary>
        [Browsable(false)]
        public IEnumerable ItemsSource
        {
            get { return this.variables.ItemsSource; }
            set { this.variables.ItemsSource = value; NotifyPropertyChanged("ItemsSource"); }
        }
    }
}
