/*
 * Dialog view for choosing a category and an image file, which it returns to the caller through
 * the view handler. The caller passes the initial category as the first parameter. The Browser
 * command fills FilePath, and OK returns both values.
 */
using System;
using System.CodeDom.Compiler;
using System.Threading;
using System.Windows.Threading;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor
{
	/// <summary>
	/// ViewUploadImage.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ViewUploadImage : View
	{
		public ViewUploadImage()
		{
			InitializeComponent();

			InitThis();
		}

		#region Property

		private ThisModel thisModel { get { return (ThisModel)Model; } }

		#endregion

		#region [ 초기화 ]
		private void InitThis()
		{
			Model = new ThisModel();
			Model.ExecuteCommand += Model_ExecuteCommand;

			InItLoaded += ViewUploadImage_InItLoaded;
		}

		void ViewUploadImage_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;
		}

		/// <summary>
		/// Input Data 입력
		/// </summary>
		public override void InitParameters(params object[] parameters)
		{
			// Runs at Loaded priority so the category selector exists before it is filled. The
			// caller must pass at least one parameter, since parameters[0] becomes the preselected
			// category.
			Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(delegate
				{
					// Only common images under the "User image" category list are offered.
					var categories = SBDataContext.GetCategoryList(ImageHelper.IMAGE_TYPE.Common, "User image");
					cViewHandler.FillSelector("Category", categories.ToIpList());
					cViewHandler["Category"] = parameters[0].ToString();
				}));
		}
		#endregion

		#region [ ThisModel Event Handler ]

		void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			if (cb.Equals(thisModel.cmdBrowser))
			{
				var dlg = FileHelper.Dialog.GetDialog(FileHelper.Dialog.FileType.IMG);

				// FilePath changes only when the dialog is confirmed. Cancelling keeps any earlier
				// choice.
				if (dlg.ShowDialog() == true)
				{
					thisModel.FilePath = dlg.FileName;
				}
			}
		}

		/// <summary>
		/// The handler's own OK and Cancel commands close the dialog. OK returns true with the
		/// Category and FilePath values, in that order; Cancel returns false with no values.
		/// </summary>
		void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			if (cb.Name.Equals("cmdOK"))
			{
				cViewHandler.DialogResult(true, cViewHandler.Str("Category"), cViewHandler.Str("FilePath"));
			}
			else if (cb.Name.Equals("cmdCancel"))
			{
				cViewHandler.DialogResult(false);
			}
		}
		#endregion

		#region ThisModel Class
		/// <summary>
		/// Holds the Browser command and the selected file path, and raises a change notification
		/// whenever FilePath is set.
		/// </summary>
		private class ThisModel : ModelBase, IFMenuCommand
		{
			public FMenuItems MenuItems { get; set; }
			public CommandBase cmdBrowser { get; set; }

			struct Variables
			{
				internal string FilePath;
			}
			Variables variables;

			public ThisModel()
			{
				this.cmdBrowser = new CommandBase(this, "cmdBrowser");


				MenuItems = new FMenuItems();
				MenuItems.AddMenuItem("Browser", cmdBrowser);
			}

			public string FilePath
			{
				get { return variables.FilePath; }
				set
				{
					variables.FilePath = value;
					NotifyPropertyChanged("FilePath");
				}
			}
		}

		#endregion
	}
}
