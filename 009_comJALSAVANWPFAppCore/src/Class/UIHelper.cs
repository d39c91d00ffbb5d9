/*
 * Walks and inspects WPF element trees and converts elements to and from XAML and bitmaps. Upward
 * searches follow either the logical Parent chain or VisualTreeHelper parents, and downward
 * searches go depth-first through visual children, stopping at the first match. Copying works by
 * serialising an object with XamlWriter and parsing the text back; GetXaml and XamlParse pass
 * failures to WindowsHelper.MsgExceptionCatch and return null. Rendering helpers call UpdateLayout
 * before reading RenderSize, and the Width and Height helpers fall back through several size
 * sources for elements not yet laid out.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;

namespace com.JALSAVAN.WPF.AppCore.Class {
    public static class UIHelper {
        #region 自訂型
        /// <summary>
        /// 取得指定Element 的 父系列目標
        /// </summary>
        /// <param name="el"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static FrameworkElement GetParentIsType( FrameworkElement el , Type type ) {
            // Follows the logical Parent, not the visual tree, and stops with null as soon as a
            // parent is not a FrameworkElement.
            FrameworkElement p = el.Parent as FrameworkElement;
            if( p == null )
                return null;
            // Matches the exact type or its direct base class only, so for type Panel a Grid
            // parent matches through its base Panel, but a type two inheritance levels up is not
            // found.
            if( p.GetType() == type || p.GetType().BaseType == type )
                return p;
            return GetParentIsType( p , type );
        }

        

        /// <summary>
        /// Checks the element itself before its children, so a matching root is returned unchanged;
        /// the comparison is on the exact runtime type.
        /// </summary>
        public static Visual GetDescendantByType( this Visual element , Type type )
        {
            if( element == null )
                return null;
            if( element.GetType() == type )
                return element;
            Visual foundElement = null;
            // Applies the template first so that children defined by a control template exist in
            // the visual tree before they are counted.
            if( element is FrameworkElement )
            {
                ( element as FrameworkElement ).ApplyTemplate();
            }
            for( int i = 0 ; i < VisualTreeHelper.GetChildrenCount( element ) ; i++ )
            {
                Visual visual = VisualTreeHelper.GetChild( element , i ) as Visual;
                // Depth-first: the whole subtree of child i is searched before child i+1.
                foundElement = GetDescendantByType( visual , type );
                if( foundElement != null )
                    break;
            }
            return foundElement;
        }

        /// <summary>
        /// Unlike GetDescendantByType, the starting object is never tested and matching uses as, so
        /// a subclass of T also counts; the first hit in depth-first order is returned, or null.
        /// </summary>
        public static T GetVisualChild<T>( DependencyObject dependencyObject ) where T : Visual
        {
            T returnChild = default( T );
            int childrenCount = VisualTreeHelper.GetChildrenCount( dependencyObject );
            for( int counter = 0 ; counter < childrenCount ; counter++ )
            {
                Visual visualObject = ( Visual )VisualTreeHelper.GetChild( dependencyObject , counter );
                returnChild = visualObject as T;
                if( returnChild == null )
                    returnChild = GetVisualChild<T>( visualObject );
                if( returnChild != null )
                    break;
            }
            return returnChild;
        }

        /// <summary>
        /// 取得指定Element 的 父系列目標
        /// </summary>
        /// <param name="el"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static UIElement GetVisualParent( UIElement el , Type type ) {
            // Visual-tree counterpart of GetParentIsType; matches only the exact type and stops
            // with null at a parent that is not a UIElement.
            UIElement p = VisualTreeHelper.GetParent( el ) as UIElement;
            if( p == null )
                return null;
            if( p.GetType() == type )
                return p;
            return GetVisualParent( p , type );
        }

        /// <summary>
        /// 取得子物件，指定名稱
        /// </summary>
        /// <param name="el"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static FrameworkElement GetChildByName( this FrameworkElement el , string name ) {
            // Searches depth-first: each child's name is checked, then that child's own subtree,
            // before the next sibling. The comparison is ordinal and case-sensitive, and the
            // starting element's own name is never checked.
            FrameworkElement findObj = null;
            int rCount = VisualTreeHelper.GetChildrenCount( el );
            for( int i = 0 ; i < rCount ; i++ ) {
                DependencyObject obj = VisualTreeHelper.GetChild( el , i );
                // A null child ends the whole search with null, even if later siblings could
                // match.
                if( obj == null )
                    return null;
                if( obj is FrameworkElement ) {
                    FrameworkElement o = obj as FrameworkElement;
                    if( o.Name.Equals( name ) ) {
                        findObj = o;
                        break;
                    }
                    o = GetChildByName( o , name );
                    if( o != null ) {
                        findObj = o;
                        break;
                    }
                }
            }
            return findObj;
        }

        /// <summary>
        /// 取得指定座標內的元件
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public static FrameworkElement GetElementAtPosition( System.Windows.Controls.InkCanvas canvas , Point point ) {
            // Returns the first child, in Children order, whose box strictly contains the point; a
            // point exactly on an edge matches nothing. A child without InkCanvas Left or Top set
            // reports NaN, and every comparison with NaN is false, so it is never found.
            foreach( FrameworkElement el in canvas.Children ) {
                double mLeft = InkCanvas.GetLeft( el );
                double mTop = InkCanvas.GetTop( el );
                if( mLeft < point.X &&
                    mLeft + el.ActualWidth > point.X &&
                    mTop < point.Y &&
                    mTop + el.ActualHeight > point.Y ) {
                    return el;
                }
            }
            return null;
        }

        /// <summary>
        /// 取得 UIElement 的 Xaml 文件
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetXaml( object obj ) {
            // XamlWriter.Save captures the object's current property values as XAML text; on any
            // exception the error goes to WindowsHelper.MsgExceptionCatch and null is returned.
            try {
                return System.Windows.Markup.XamlWriter.Save( obj );
            } catch( Exception vEx ) {
                WindowsHelper.MsgExceptionCatch( vEx );

                return null;
            }
        }

        /// <summary>
        /// 取得指定物件的 Parents Tree , 取得 Canvas元件中的所有屬性元件 可以用此方式
        /// </summary>
        /// <param name="depObj"></param>
        /// <returns></returns>
        public static IpWithChild GetVisualTree( DependencyObject depObj )
        {
            // Builds a parallel tree of IpWithChild nodes, one per visual, with Value holding the
            // visual itself.
            IpWithChild rootItem = new IpWithChild();

            // Controls get their Name appended, e.g. a Button named okButton reads "Button -
            // okButton"; other visuals show only the type name.
            if( depObj is Control )
                rootItem.Display = depObj.GetType().Name + " - " + ( ( Control )depObj ).Name;
            else
                rootItem.Display = depObj.GetType().Name;
            rootItem.Value = depObj;

            // Children are added in VisualTreeHelper index order, each built by a recursive call
            // covering its whole subtree.
            for( int i = 0; i < VisualTreeHelper.GetChildrenCount( depObj ); i++ )
            {
                DependencyObject child = VisualTreeHelper.GetChild( depObj , i );

                IpWithChild nextItem = GetVisualTree( child );//遞歸子節點

                rootItem.Children.Add( nextItem );//生成子節點
            }

            return rootItem;
        }

        #endregion

        #region 無特定類型

        /// <summary>
        /// 將指定物件 由XAML 還原
        /// </summary>
        /// <param name="xaml"></param>
        /// <returns></returns>
        public static object XamlParse( string  xaml )
        {
            try
            {
                // Failures go to WindowsHelper.MsgExceptionCatch and become null, the same way as
                // in GetXaml.
                return System.Windows.Markup.XamlReader.Parse( xaml );
            }
            catch( Exception vEx )
            {
                WindowsHelper.MsgExceptionCatch( vEx );

                return null;
            }
        }

        /// <summary>
        /// 判斷是否存在指定的父元件 , 例如 判斷此 Element 我是否在 Window下或者是否在 Grid下
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="targetParent"></param>
        /// <returns></returns>
        public static bool HasParentElement( this DependencyObject dependencyObject , DependencyObject targetParent )
        {
            // Climbs visual parents one step at a time; the starting object itself is never
            // compared, so an element is not its own parent, and reaching the root without a match
            // returns false.
            while( true )
            {
                DependencyObject parent = VisualTreeHelper.GetParent( dependencyObject );
                if( parent != null )
                {
                    if( parent.Equals( targetParent ) )
                        return true;
                    dependencyObject = parent;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// 利用 Xaml 文件生成新的 Element
        /// 或者是從 Xaml 的字串中生成 Element
        /// </summary>
        /// <param name="obj">UIElement 或全部文件檔內容</param>
        /// <returns></returns>
        public static FrameworkElement CreateElement( object obj ) {
            try {
                // A UIElement is copied by writing it to XAML and parsing it back, which yields a
                // new element not attached to any tree.
                if( obj is UIElement )
                    return System.Windows.Markup.XamlReader.Parse( System.Windows.Markup.XamlWriter.Save( obj ) ) as FrameworkElement;

                // Any other input is treated as XAML text; a non-string becomes null through as,
                // the StringReader constructor rejects it, and the catch turns that, like any
                // parse error, into null.
                XmlReader xmlreader = XmlReader.Create( new StringReader( obj as string ) );
                return System.Windows.Markup.XamlReader.Load( xmlreader ) as FrameworkElement;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// 進行物件複製
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static dynamic CloneParse( object value ) {
            // Copies through XAML, so only what XamlWriter serialises survives; the result is
            // dynamic because XamlParse returns object, and a failure in either step yields null.
            if( value == null )
                return null;

            string xaml = GetXaml( value );
            return XamlParse( xaml );
        }

        /// <summary>
        /// 將 Element 轉為 ImageSource
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static ImageSource RenderToImageSource( FrameworkElement el ) {
            if( el == null )
                return null;

            //先更新元件
            el.UpdateLayout( );

            try {
                Size size = el.RenderSize;
                // Sizes are truncated to whole pixels: 100.7 by 40.2 becomes a 100 by 40 bitmap at
                // 96 DPI, one pixel per device-independent unit. A zero size makes the
                // RenderTargetBitmap constructor throw, which the catch turns into null.
                int width = ( int )size.Width;
                int height = ( int )size.Height;

                Rect bounds = GetDescendantBounds( el );

                RenderTargetBitmap bmp = new RenderTargetBitmap( width , height , 96 , 96 , PixelFormats.Default );
                DrawingVisual dv = new DrawingVisual( );
                using( DrawingContext dc = dv.RenderOpen( ) ) {


                    // Painting the element through a VisualBrush into a separate DrawingVisual
                    // places its content at the bitmap origin, independent of where the element
                    // sits in its parent.
                    dc.DrawRectangle( new VisualBrush( el ) , null , new Rect( new System.Windows.Point( 0 , 0 )
                                                                            , new System.Windows.Point( size.Width , size.Height ) ) );

                }
                bmp.Render( dv );
                return bmp;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// 取 Render 圖片
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static ImageSource GetRenderImageSource( FrameworkElement el ) {
            if( el == null )
                return null;

            //先更新元件
            el.UpdateLayout( );

            try {
                Size size = el.RenderSize;
                int width = ( int )size.Width;
                int height = ( int )size.Height;
                // Renders the element directly instead of through a VisualBrush, so its offset
                // within its parent, such as a margin, applies and can shift the content inside
                // the bitmap.
                RenderTargetBitmap bmp = new RenderTargetBitmap( width , height , 96 , 96 , PixelFormats.Default );
                bmp.Render( el );
                return bmp;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// 找最上層的那一個 DependencyObject
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DependencyObject FindLogicalRoot( DependencyObject obj ) {
            // Follows LogicalTreeHelper parents recursively and returns the last object that has
            // no logical parent, which is obj itself when it has none; null input gives null.
            if( obj == null ) return null;

            DependencyObject logicalParent = LogicalTreeHelper.GetParent( obj );

            if( logicalParent == null ) return obj;

            else return FindLogicalRoot( logicalParent );
        }

        /// <summary>
        /// 指定Element 找父系列 某Type
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DependencyObject FindVisualParent( DependencyObject obj , Type type ) {
            // Walks the visual tree and matches the exact type only.
            DependencyObject visualParent = VisualTreeHelper.GetParent( obj );

            // Reaching the top of the visual tree without a match returns null.
            if( visualParent == null ) return null;

            if( visualParent.GetType() == type ) return visualParent;

            return FindVisualParent( visualParent , type );
        }

        #endregion

        #region 泛型擴充
        /// <summary>
        /// Gets a child of the DependencyObject, by type
        /// </summary>
        /// <typeparam name="T">The type of the child to find</typeparam>
        /// <param name="depObj">The source for the visual children</param>
        /// <returns>The first child of the specified type, or null if none found</returns>
        public static T GetChildOfType<T>( this DependencyObject depObj ) where T : DependencyObject {
            // As in GetVisualChild, the start object is not tested and derived types of T match;
            // returns the first hit in depth-first order, or null.
            if( depObj == null ) return null;

            for( int i = 0; i < VisualTreeHelper.GetChildrenCount( depObj ); i++ ) {
                var child = VisualTreeHelper.GetChild( depObj , i );

                var result = ( child as T ) ?? child.GetChildOfType<T>( );
                if( result != null ) return result;
            }
            return null;
        }

        #endregion


        #region 位置

        /// <summary>
        /// 取得 ElementRect , 包含 所有子集的邊框大小
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static Rect GetDescendantBounds( FrameworkElement el ) {
            // Union of the bounds of all descendants in the element's own coordinate space, so it
            // can extend beyond RenderSize when children overflow.
            return VisualTreeHelper.GetDescendantBounds( el );
        }


        /// <summary>
        /// Falls back from ActualWidth to RenderSize.Width to the set Width, skipping zeros, so an
        /// element not yet laid out with Width 120 still reports 120. Double.Equals treats NaN as
        /// equal to NaN, so an unset Width is skipped and the final ActualWidth, 0, is returned.
        /// </summary>
        public static double Width( FrameworkElement el ) {
            if( !el.ActualWidth.Equals( 0 ) ) {
                return el.ActualWidth;
            }
            else if( !el.RenderSize.Width.Equals( 0 ) ) {
                return el.RenderSize.Width;
            }
            else if( !el.Width.Equals( double.NaN ) ) {
                if( !el.Width.Equals( 0 ) )
                    return el.Width;
            }
            
            return el.ActualWidth;
        }

        /// <summary>
        /// Same fallback order as Width, using the height values.
        /// </summary>
        public static double Height( FrameworkElement el ) {
            if( !el.ActualHeight.Equals( 0 ) ) {
                return el.ActualHeight;
            }
            else if( !el.RenderSize.Height.Equals( 0 ) ) {
                return el.RenderSize.Height;
            }
            else if( !el.Height.Equals( double.NaN ) ) {
                if( !el.Height.Equals( 0 ) )
                    return el.Height;
            }
            return el.ActualHeight;
        }

     

        #endregion

        #region DataContext
        /// <summary>
        /// 取得 FrameworkElement 或 FrameworkContentElement 的 DataContext , 其他型別回傳 null
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static object GetDataContext( object element ) {
            // Only these two framework base classes carry DataContext; any other object, including
            // null, yields null.
            if( element is FrameworkElement )
                return (( FrameworkElement )element).DataContext;
            else if( element is FrameworkContentElement )
                return (( FrameworkContentElement )element).DataContext;
            return null;
        }
        #endregion
    }
}
