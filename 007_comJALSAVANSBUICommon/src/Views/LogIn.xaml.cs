/*
 * Login dialog that fills its fields from saved settings and then either logs in at once or puts
 * focus on the first empty field. The operator mode chooses the header image and whether a saved
 * password is restored; in viewer mode only the ID is kept. A login attempt first stores the
 * entered host, port and ID, then sends a SHA-256 hash of the password through LoginManager. On
 * success it rewrites the connection and user settings to match the two checkboxes and closes with
 * a true result.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using com.JALSAVAN.Framework.Configuration;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.WPF.AppCore.Class;
using static com.JALSAVAN.WPF.AppCore.Class.TypeHelper;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.SB.UI.Common.Views
{
	public partial class LogIn : View
	{
		public LogIn()
		{
			InitializeComponent();

			this.Loaded += LogIn_Loaded;

			cancelButton.Click += cancelButton_Click;
			loginButton.Click += loginButton_Click;
			autoLoginCheckBox.Checked += autoLoginCheckBox_Checked;
			saveServerInfoCheckBox.Checked += saveServerInfoCheckBox_Checked;
		}
		private void LogIn_Loaded( object sender, RoutedEventArgs e )
		{
			// Unsubscribes first, so settings are read and auto-login is tried only on the first
			// Loaded, even if the view is loaded again.
			this.Loaded -= LogIn_Loaded;

			try
			{
				// Viewer mode never restores a password, which is why its checkbox reads as saving
				// the ID only.
				if (BackAppManager.GetInstance().OperatorMode == CodeLib.OPERATOR_MODE.VIEWER)
				{
					ImgHeaderManager.Visibility = Visibility.Hidden;
					ImgHeaderViewer.Visibility = Visibility.Visible;
					autoLoginCheckBox.Content = "Save ID";
				}
				else
				{
					ImgHeaderManager.Visibility = Visibility.Visible;
					ImgHeaderViewer.Visibility = Visibility.Hidden;
				}
				// Skipped in the XAML designer, where there are no settings to read.
				if (!DesignerProperties.GetIsInDesignMode(this))
				{
					if (BackAppManager.GetInstance().SettingManager.GetValue( "Connection.Save" ).Bool())
					{
						serverTextBox.Text = BackAppManager.GetInstance().SettingManager.GetValue( "Connection.Host" ).ToString();
						portTextBox.Text = BackAppManager.GetInstance().SettingManager.GetValue( "Connection.Port" ).ToString();
						saveServerInfoCheckBox.IsChecked = true;
					}
					else
					{
						// Without a saved connection, only the port is restored and the server
						// field keeps its XAML default.
						portTextBox.Text = BackAppManager.GetInstance().SettingManager.GetValue( "Connection.Port" ).ToString();
						saveServerInfoCheckBox.IsChecked = false;
					}

					// A missing IsSSL setting counts as checked, so SSL is on by default; only a
					// stored false value turns it off.
					useSSLCheckBox.IsChecked = BackAppManager.GetInstance().SettingManager.GetValue( "Connection.IsSSL" ) == null || BackAppManager.GetInstance().SettingManager.GetValue( "Connection.IsSSL" ).Bool();

					if (BackAppManager.GetInstance().SettingManager.GetValue( "User.Save" ).Bool())
					{
						idTextBox.Text = BackAppManager.GetInstance().SettingManager.GetValue( "User.LoginID" ).ToString();
						if (BackAppManager.GetInstance().OperatorMode == CodeLib.OPERATOR_MODE.MANAGER)
						{
							// The password is stored with reversible encryption so it can be put
							// back here; the server itself only ever receives the hash.
							passwordPasswordBox.Password = SecurityManager.Decrypt( BackAppManager.GetInstance().SettingManager.GetValue( "User.LoginPW" ).ToString() );
						}
						autoLoginCheckBox.IsChecked = true;
					}
					else
					{
						idTextBox.Text = "";
						passwordPasswordBox.Password = "";
						autoLoginCheckBox.IsChecked = false;
					}

					// Auto-login happens only in manager mode with both connection and user saved,
					// because only then are host, ID and password all restored.
					if (BackAppManager.GetInstance().OperatorMode == CodeLib.OPERATOR_MODE.MANAGER
						&& BackAppManager.GetInstance().SettingManager.GetValue( "Connection.Save" ).Bool()
						&& BackAppManager.GetInstance().SettingManager.GetValue( "User.Save" ).Bool())
					{
						// Calls the click handler directly. On success, the dialog closes before
						// the user sees it.
						loginButton_Click( sender, e );
					}
					else
					{
						// Focuses the first empty field in order: server, port, ID, then password.
						// For example, a saved connection with no saved user lands on the ID box.
						if (serverTextBox.Text.Length == 0)
						{
							serverTextBox.Focus();
							serverTextBox.SelectAll();
						}
						else if (portTextBox.Text.Length == 0)
						{
							portTextBox.Focus();
							portTextBox.SelectAll();
						}
						else if (idTextBox.Text.Length == 0)
						{
							idTextBox.Focus();
							idTextBox.SelectAll();
						}
						else
						{
							passwordPasswordBox.Focus();
							passwordPasswordBox.SelectAll();
						}
					}
				}
			}
			catch( Exception ex )
			{
				WindowsHelper.MsgExceptionCatch(ex, null);
			}
		}
		private void cancelButton_Click( object sender, RoutedEventArgs e )
		{
			// Closes the dialog with false. Escape, handled below, instead shuts down the whole
			// application.
			cViewHandler.DialogResult( false );
		}
		private void loginButton_Click( object sender, RoutedEventArgs e )
		{
			// These values are saved before the attempt, so the host, port and ID persist even
			// when login fails; on success they are rewritten below according to the checkboxes.
			BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Host", serverTextBox.Text );
			BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Port", portTextBox.Text );
			BackAppManager.GetInstance().SettingManager.SetValue( "User.LoginID", idTextBox.Text );
			BackAppManager.GetInstance().SettingManager.Save();

			var id = idTextBox.Text;
			// Only the SHA-256 hash of the typed password is sent to LoginManager.
			var pw = SecurityManager.GetSHA256Hash( passwordPasswordBox.Password );

			// An indeterminate SSL checkbox (null IsChecked) counts as false here.
			LoginReturnData loginResult = LoginManager.Login( serverTextBox.Text, portTextBox.Text.Int(0), useSSLCheckBox.IsChecked.HasValue && useSSLCheckBox.IsChecked.Value, id, pw );
			// null: a software update was started and the program is closing.
			if( loginResult == null ) return;
			if( loginResult.ReturnCode ) 
			{
				// Unchecked clears the host and resets the port, while still recording the SSL
				// choice and the false save flag.
				if( saveServerInfoCheckBox.IsChecked == true )
				{
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Host", serverTextBox.Text );
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Port", portTextBox.Text );
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.IsSSL", useSSLCheckBox.IsChecked.ToString() );
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Save", saveServerInfoCheckBox.IsChecked.ToString() );
					BackAppManager.GetInstance().SettingManager.Save();
				}
				else
				{
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Host", "" );
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Port", "18192" ); // connection port 기본 18192로 처리
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.IsSSL", useSSLCheckBox.IsChecked.ToString() );
					BackAppManager.GetInstance().SettingManager.SetValue( "Connection.Save", saveServerInfoCheckBox.IsChecked.ToString() );
					BackAppManager.GetInstance().SettingManager.Save();
				}

				// Unchecked clears both the stored ID and the stored password, so the next start
				// shows empty fields and no auto-login.
				if( autoLoginCheckBox.IsChecked == true )
				{
					BackAppManager.GetInstance().SettingManager.SetValue( "User.LoginID", idTextBox.Text );
					BackAppManager.GetInstance().SettingManager.SetValue( "User.LoginPW", SecurityManager.Encrypt( passwordPasswordBox.Password ) );
					BackAppManager.GetInstance().SettingManager.SetValue( "User.Save", autoLoginCheckBox.IsChecked.ToString() );
					BackAppManager.GetInstance().SettingManager.Save();
				}
				else
				{
					BackAppManager.GetInstance().SettingManager.SetValue( "User.LoginID", "" );
					BackAppManager.GetInstance().SettingManager.SetValue( "User.LoginPW", "" );
					BackAppManager.GetInstance().SettingManager.SetValue( "User.Save", autoLoginCheckBox.IsChecked.ToString() );
					BackAppManager.GetInstance().SettingManager.Save();
				}

				// Returns true only after every setting has been saved.
				cViewHandler.DialogResult( true );
			}
			else
			{
				// USER_ROLE has no PM role and LICENSE_ERROR no API_EXPITED: no role passes a
				// license failure.

				serverStatusTextBlock.Text = loginResult.ReturnValue;
			}
		}

		private void autoLoginCheckBox_Checked( object sender, RoutedEventArgs e )
		{

		}
		private void saveServerInfoCheckBox_Checked( object sender, RoutedEventArgs e )
		{

		}

		private void TextBox_GotFocus( object sender, RoutedEventArgs e ) 
		{
			// SelectAll is deferred to ContextIdle priority so it runs after the mouse click that
			// gave focus. Otherwise the click would place the caret and clear the selection.
			System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke( System.Windows.Threading.DispatcherPriority.ContextIdle, new Action( () => {
				(sender as TextBox).SelectAll();
			} ) );
		}
		private void PasswordBox_GotFocus( object sender, RoutedEventArgs e ) 
		{
			System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke( System.Windows.Threading.DispatcherPriority.ContextIdle, new Action( () => {
				(sender as PasswordBox).SelectAll();
			} ) );
		}
		private void PasswordBox_PasswordChanged( object sender, RoutedEventArgs e )
		{
			if( passwordPasswordBox.Password.Length > 0 )
			{
				// The watermark is a named TextBlock inside the PasswordBox template, shown only
				// while the password is empty; this lookup requires the template to be applied.
				var tb = passwordPasswordBox.Template.FindName( "warterMarkTextBlock", passwordPasswordBox ) as TextBlock;
				tb.Visibility = Visibility.Collapsed;
			}
			else
			{
				var tb = passwordPasswordBox.Template.FindName( "warterMarkTextBlock", passwordPasswordBox ) as TextBlock;
				tb.Visibility = Visibility.Visible;
			}
		}

		private void View_KeyUp( object sender, KeyEventArgs e )
		{
			if( e.Key == Key.Escape )
			{
				// Escape ends the whole application, not just this dialog.
				Application.Current.Shutdown();
			}
		}
		private void Border_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
		{
			// Finds the hosting Window by walking up from this view. DragMove lets the user drag
			// the window by this border, and it runs here only while the left button is down.
			Window window = UIHelper.GetParentIsType( this, typeof(Window) ) as Window;
			if(window != null)
			{
				window.DragMove();
			}
		}
	}
}
