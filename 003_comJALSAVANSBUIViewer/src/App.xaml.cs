/*
 * Starts the viewer application. Startup first initialises the shared back-end manager in viewer
 * mode and loads its settings. It then sets the UI thread's culture from the Language setting,
 * registers exit and unhandled-exception handlers, and records itself and its product title in the
 * shared app info. After that it runs the base startup and caps the default animation frame rate
 * at 30.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.Biz;
using System;
using System.Globalization;
using System.Security.Principal;
using System.Windows;
using System.Windows.Media.Animation;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.WPF.AppCore.Controls;


namespace com.JALSAVAN.SB.UI.Viewer
{
	/// <summary>
	/// 元件說明
	/// </summary>
	public partial class App : Application
	{
		#region -----═════════════  属性与字段  ══════════════-----
		/// <summary>
		/// Kept in a field so the single-instance mutex stays referenced for the life of the
		/// process.
		/// </summary>
		System.Threading.Mutex mutex;
		#endregion

		#region -----═════════════  建构与销毁  ══════════════-----
		protected override void OnStartup(StartupEventArgs e)
		{
			InitApplication();
			base.OnStartup(e);

			Timeline.DesiredFrameRateProperty.OverrideMetadata(
				typeof(Timeline),
				new FrameworkPropertyMetadata { DefaultValue = 30 }   //define max fps
			);
		}

		/// <summary>只限定於同一應用程式的一個進行</summary>
		private void ChkIsRunApplication()
		{
			// The mutex is named after absAppInfo.app.Name, which InitApplication sets, so this
			// must run after it; WaitOne(0) does not block, so a second instance finds the mutex
			// owned and kills its own process.
			mutex = new System.Threading.Mutex(false, absAppInfo.app.Name);
			if (!mutex.WaitOne(0, false))
			{
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
		}


		private void InitApplication()
		{
			Application.Current.ShutdownMode = ShutdownMode.OnMainWindowClose;
			BackAppManager.GetInstance().Init();
			BackAppManager.GetInstance().OperatorMode = OPERATOR_MODE.VIEWER;

			BackAppManager.GetInstance().LoadSettingManager();
			// Needs LoadSettingManager first; the Language value must be a culture name the
			// CultureInfo constructor accepts, or it throws.
			Application.Current.Dispatcher.Thread.CurrentCulture = new CultureInfo(BackAppManager.GetInstance().SettingManager.GetValue("Language").ToString());
			Application.Current.Dispatcher.Thread.CurrentUICulture = new CultureInfo(BackAppManager.GetInstance().SettingManager.GetValue("Language").ToString());

			Exit += App_Exit;
			DispatcherUnhandledException += App_DispatcherUnhandledException;
			absAppInfo.app.Application = this;
			absAppInfo.app.Name = ProductInfo.ProductTitle;
		}


		public static bool IsAdministrator()
		{
			WindowsIdentity identity = WindowsIdentity.GetCurrent();
			return identity == null ? false : new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
		}

		private void App_Exit(object sender, ExitEventArgs e)
		{

		}

		private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			absAppInfo.RaiseExceptionCatch(e.Exception);
			WindowsHelper.MsgExceptionCatch(e.Exception);
			// Marking the exception handled keeps the application running after the report and
			// message instead of terminating.
			e.Handled = true;
		}

		#endregion
	}
}
