/*
 * Backs the main window with two bindable status texts and a main menu model created in the
 * constructor. Its constructor hands the view to the base and to InitViewModel before the menu
 * model exists. Each status setter stores the text in the private Variables struct and then raises
 * a change notification with the property's name, so bound controls refresh.
 */
using System.Windows;
using System.Windows.Controls;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;

using com.JALSAVAN.SB.UI.Manager.Models;

namespace com.JALSAVAN.SB.UI.Manager.ViewModels {
	#region Main Structures

	public class ViewModelMain : ViewModelBase, IViewModelBase {

		#region Main Structures

		/// <summary>
		/// Holds the status progress bar handed in by the view.
		/// </summary>
		public class ViewUI : IViewUI {
			public ProgressBar cStatusProgressBar;
			public ViewUI(ProgressBar cStatusProgressBar) {
				this.cStatusProgressBar = cStatusProgressBar;
			}
		}

		private struct Variables {
			internal string StatusMessage;
			internal string StatusBarMessageRight;
		}
		private Variables variables = new Variables();

		public ModelMainMenu modelMainMenu { get; set; }

		#endregion

		#region Main Process

		public ViewModelMain(View view) : base(view) {
			InitViewModel(view, this);

			modelMainMenu = new ModelMainMenu();
		}
		public override void SetSubModel(ModelBase model) {
		}

		#endregion

		#region Main UI Element Interface

		/// <summary>
		/// Hides the base property. The getter casts, so any other IViewUI stored on the base would
		/// throw InvalidCastException.
		/// </summary>
		public new ViewUI viewUI {
			set {
				base.viewUI = value;
				InitViewUI();
			}
			get {
				return (ViewUI)base.viewUI;
			}
		}
		private void InitViewUI() {
		}

		#endregion

		#region Main Components

		public string StatusMessage {
			get { return variables.StatusMessage; }
			set {
				variables.StatusMessage = value;
				// The name string must match the property name exactly, or bound controls won't
				// refresh.
				NotifyPropertyChanged("StatusMessage");
			}
		}

		public string StatusBarMessageRight {
			get { return variables.StatusBarMessageRight; }
			set {
				variables.StatusBarMessageRight = value;
				NotifyPropertyChanged("StatusBarMessageRight");
			}
		}

		#endregion

	}

	#endregion

}
