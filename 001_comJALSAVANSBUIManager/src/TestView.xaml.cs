/*
 * A test view that subscribes to its view handler's commands once its initial load event fires.
 * cmdOK triggers data validation and cmdCancel does nothing. It also declares a nested dependency
 * object with a single string property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.Framework;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Common.Class;


namespace com.JALSAVAN.SB.UI.Manager {
	public partial class TestView:View {
		#region << 생성자/종료자 >>
		public TestView() {
			InitializeComponent();
			// 초기화
			InitThis();
		}

		void InitThis()
		{
			// The command subscription is deferred to InItLoaded, because the handler is passed in
			// by that event.
			this.InItLoaded += new View.InItLoadedHandler(TestView_InItLoaded);
		}

		void TestView_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
		}

		void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			// ValidateData is called with true and its result is ignored.
			if(cb.Name.Equals("cmdOK"))
			{
				cViewHandler.ValidateData(true);
			}
			else if(cb.Name.Equals("cmdCancel"))
			{
			}
			
		}


		#endregion

		private void button1_Click(object sender, RoutedEventArgs e)
		{
			
		}
	
		/// <summary>
		/// Value is a string dependency property registered with a default of null, so it supports
		/// binding and change notification.
		/// </summary>
		public class ThisModel : DependencyObject
		{
			public static readonly DependencyProperty ValueProperty =
				DependencyProperty.Register("Value", typeof(string), typeof(TestView.ThisModel), new UIPropertyMetadata(null));

			public string Value
			{
				get
				{
					return (string)GetValue(ValueProperty);
				}
				set
				{
					SetValue(ValueProperty, value);
				}
			}

		}
	}
}
