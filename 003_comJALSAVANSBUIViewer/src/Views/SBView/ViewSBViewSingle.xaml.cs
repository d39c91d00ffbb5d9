/*
 * Shows a single view whose ID arrives as the first parameter. The ID is stored on the private
 * model and, once the view has loaded, handed to the embedded viewer in Show mode.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace com.JALSAVAN.SB.UI.Viewer.Views.SBView
{
	/// <summary>
	/// 元件說明
	/// </summary>
	public partial class ViewSBViewSingle : View
	{
		#region -----═════════════  属性与字段  ══════════════-----
		private ThisModel thisModel { get { return (ThisModel)Model; } }
		#endregion

		#region -----═════════════  建构与销毁  ══════════════-----
		public ViewSBViewSingle()
		{
			InitializeComponent();
			InitThis();
		}

		private void InitThis()
		{
			Model = new ThisModel();
			InItLoaded += ViewSBViewSingle_InItLoaded;
		}

		private void ViewSBViewSingle_InItLoaded(View view, ViewHandler cViewHandler)
		{
			// Posted at Input priority rather than run inline, so the load happens only after the
			// current loaded handler has returned.
			this.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart
			(() =>
			{
				cSBViewer.LoadView(thisModel.ViewID, WPF.Controls.UIDesigner.DsnElementMode.Show);
			}));
		}

		#endregion

		#region -----═════════════  滙出属性与方法  ══════════════-----
		public override void InitParameters(params object[] parameters)
		{
			// Expects at least one parameter; a value that is not a string leaves ViewID null.
			thisModel.ViewID = parameters[0] as string;
		}

		#endregion

		#region -----═════════════  事件  ══════════════-----

		#endregion

		#region -----═════════════  实作函式  ══════════════-----

		#endregion

		#region -----═════════════  内部使用类别  ══════════════-----
		class ThisModel : ModelBase
		{
			#region -----═════════════  建构与销毁  ══════════════-----
			public ThisModel()
			{

			}
			#endregion

			#region -----═════════════  滙出属性与方法  ══════════════-----
			public string ViewID { get; set; }

			#endregion
		}
		#endregion
	}
}
