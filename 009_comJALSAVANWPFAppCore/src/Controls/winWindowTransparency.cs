/*
 * A borderless, see-through window that centers itself, sizes to its content and disposes that
 * content on close if it is IDisposable.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class winWindowTransparency : Window
    {
        /// <summary>
        /// 构造一个透明窗口
        /// </summary>
        /// <param name="content">需要置于窗口上的UI</param>
        public winWindowTransparency(UIElement content)
        {
            this.WindowState = System.Windows.WindowState.Normal;
            this.WindowStyle = System.Windows.WindowStyle.None;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // WPF allows transparency only with WindowStyle None, which is set just above; showing
            // the window with any other style throws.
            this.AllowsTransparency = true;
            this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
            this.Background = null;//如果不加这句，最顶层的Panel默认有个白色背景。
            this.Content = content;
            this.Closed += new EventHandler(winWindowTransparency_Closed);
        }
        void winWindowTransparency_Closed(object sender, EventArgs e)
        {
            // The content is disposed only when it implements IDisposable; other content is left
            // alone.
            if (this.Content is IDisposable)
            {
                ((IDisposable)Content).Dispose();
            }
        }
    }
}
