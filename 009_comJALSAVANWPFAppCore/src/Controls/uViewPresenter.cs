/*
 * Shows views as a stack. ShowView pushes a view and displays it. CloseView pops and disposes the
 * top view, then pops the view beneath and pushes it again so it is displayed. When no view
 * remains, Content is left null.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public class uViewPresenter:ContentControl
    {
        /// <summary>
        /// A non-generic Stack of View objects; the top entry is always the displayed Content.
        /// </summary>
        Stack viewStack = new Stack();
        public uViewPresenter()
        {

        }
        private void Push(View view)
        {
            viewStack.Push(view);
            this.Content = view;
        }
        private void Pop()
        {
            View oldView = viewStack.Pop() as View;
            oldView.Dispose();
            this.Content = null;
        }
        public void ShowView(View view)
        {
            Push(view);
        }
        public void CloseView()
        {
            Pop();
            View oldView = viewStack.Count > 0 ? viewStack.Pop() as View : null;
            if (oldView == null)
            {
                return;
            }
            Push(oldView);
        }
    }
}
