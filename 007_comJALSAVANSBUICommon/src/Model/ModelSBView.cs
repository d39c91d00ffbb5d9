/*
 * Holds one view's descriptive fields for data binding and raises change notifications so that
 * bindings to the alias properties (ID, Display, Value, ImageSource) refresh along with the fields
 * they wrap. It is filled either from a full View configuration through LoadConfig and SetConfig,
 * or from a list row through LoadConfigSimple, and InitData clears it. Setting ViewID to a new
 * non-null value also loads a thumbnail image, while setting it to null clears the fields.
 * SharedUser is built on its first read and cached after that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Media;

using com.JALSAVAN.Framework.Configuration;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using System.Windows;
using CONFIG_TYPE = com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE;

namespace com.JALSAVAN.SB.UI.Common.Model {
	public class ModelSBView : ModelBase {

		#region Struct

		/// <summary>
		/// Backing storage for the public properties, kept in one struct field so every setter
		/// writes straight into it.
		/// </summary>
		struct Variables {
			internal string ViewID;
			internal string ViewName;
			internal string Description;
			internal string Creator;
			internal string CreateDate;
			internal string Updater;
			internal string UpdateDate;
			internal string Version;
			internal double Width;
			internal double Height;
			internal ImageSource ThumbnailImage;
		}
		#endregion

		#region Fields
		Variables variables = new Variables();
		#endregion

		#region Public Properties        
		public string ViewID {
			get {
				return variables.ViewID;
			}
			set {
				// The early return on an equal value also ends the re-entry from InitData, which
				// assigns ViewID = null again while this setter is running.
				if (variables.ViewID == value) {
					return;
				} else {
					variables.ViewID = value;
				}
				// Null clears the fields and the thumbnail. Otherwise the image path is
				// ImageManager.LocalPath followed by ViewThumb\ and the ID, so "V01" gives
				// LocalPath + "ViewThumb\V01.png". ID and Value are raised as well because they
				// read ViewID.
				if (value == null) {
					InitData();
					ThumbnailImage = null;
					NotifyPropertyChanged("ViewID");
					NotifyPropertyChanged("ID");
					NotifyPropertyChanged("Value");
				} else {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(ImageManager.LocalPath);
                    sb.Append(@"ViewThumb\");
                    sb.Append(value);
                  	sb.Append(".png");

                    string path = sb.ToString();
					ThumbnailImage = ConvertHelper.PathToImageSource(path, true);

					NotifyPropertyChanged("ViewID");
					NotifyPropertyChanged("ID");
					NotifyPropertyChanged("Value");
					NotifyPropertyChanged("ThumbnailImage");
					NotifyPropertyChanged("ImageSource");
				}
			}
		}

		public string ViewName {
			get {
				return variables.ViewName;
			}
			set {
				variables.ViewName = value;
				NotifyPropertyChanged("ViewName");
				// Display reads ViewName, so both names are raised.
				NotifyPropertyChanged("Display");
			}
		}

		public string Description {
			get {
				return variables.Description;
			}
			set {
				variables.Description = value;
				NotifyPropertyChanged("Description");
			}
		}

		public ImageSource ThumbnailImage {
			get {
				return variables.ThumbnailImage;
			}
			set {
				variables.ThumbnailImage = value;
				NotifyPropertyChanged("ThumbnailImage");
				// ImageSource reads ThumbnailImage, so both names are raised.
				NotifyPropertyChanged("ImageSource");
			}
		}

		public string Creator {
			get {
				return variables.Creator;
			}
			set {
				variables.Creator = value;
				NotifyPropertyChanged("Creator");
			}
		}

		public string CreateDate {
			get {
				return variables.CreateDate;
			}
			set {
				variables.CreateDate = value;
				NotifyPropertyChanged("CreateDate");
			}
		}

		public string Updater {
			get {
				return variables.Updater;
			}
			set {
				variables.Updater = value;
				NotifyPropertyChanged("Updater");
			}
		}

		public string UpdateDate {
			get {
				return variables.UpdateDate;
			}
			set {
				variables.UpdateDate = value;
				NotifyPropertyChanged("UpdateDate");
			}
		}

		public string Version {
			get {
				return variables.Version;
			}
			set {
				variables.Version = value;
				NotifyPropertyChanged("Version");
			}
		}

		public View ViewConfig { get; set; }

		public double Width
		{ 
			get{ return variables.Width; }
			set
			{
				variables.Width = value;
				NotifyPropertyChanged("Width");
				// ViewSize is computed from Width and Height, so it is raised when either one
				// changes.
				NotifyPropertyChanged("ViewSize");
			}
		}

		public double Height
		{
			get{ return variables.Height;}
			set
			{
				variables.Height = value;
				NotifyPropertyChanged("Height");
				NotifyPropertyChanged("ViewSize");
			}
		}

		public string ViewSize
		{
			get
			{
				// With Width 1920 and Height 1080 this gives "1920*1080".
				return string.Format("{0}*{1}", Width, Height);
			}
		}
		#endregion

		#region Code Helper Interface
		/// <summary>
		/// These aliases go through the main setters, so the thumbnail loading and notifications
		/// still apply.
		/// </summary>
		public string ID {
			get {
				return ViewID;
			}
			set {
				ViewID = value;
			}
		}

		public string Display {
			get {
				return ViewName;
			}
			set {
				ViewName = value;
			}
		}

		public string Value {
			get {
				return ViewID;
			}
			set {
				ViewID = value;
			}
		}

		public ImageSource ImageSource {
			get {
				return ThumbnailImage;
			}
			set {
				ThumbnailImage = value;
			}
		}
		#endregion

		#region SharedUser
		DataTable _SharedUser = null;
		public DataTable SharedUser {
			get {
				// The table is built once, with a single column titled by the localized label. It
				// takes the NodeTitle of each user-tree row whose IsChecked is true. Later reads
				// return this same table, even after ViewID changes.
				if (_SharedUser == null) {
					_SharedUser = new DataTable();
					_SharedUser.Columns.Add(Lang.Common_Label_SharingUser);

					foreach (DataRow row in SBDataContext.GetUserTreeWithView(this.ViewID).Rows) {
						if (row.Bool("IsChecked")) {
							DataRow newRow = _SharedUser.NewRow();
							newRow[0] = row.Str("NodeTitle");
							_SharedUser.Rows.Add(newRow);
						}
					}
				}

				return _SharedUser;
			}
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// ViewID is assigned first, so a new ID loads the thumbnail through its setter. Width and
		/// Height come from the Properties entries with those names, passed through Dbl(0).
		/// </summary>
		public void SetConfig(View viewConfig) {
			this.ViewConfig = viewConfig;
			this.ViewID = viewConfig.ID;
			this.ViewName = viewConfig.Name;
            Description = viewConfig.Description;
			Creator = viewConfig.Creator;
			CreateDate = viewConfig.CreateDate;
			Updater = viewConfig.Updater;
			UpdateDate = viewConfig.UpdateDate;
			Version = viewConfig.Version;
            this.Width  = viewConfig.Properties.Get("Width").Dbl(0);
            this.Height = viewConfig.Properties.Get("Height").Dbl(0);
		}

		/// <summary>
		/// If the lookup throws or returns something that is not a View, the model keeps its
		/// current values. SetConfig runs only when a View was found.
		/// </summary>
		public void LoadConfig(string viewID) {
			View viewConfig = null;

			try {
				viewConfig = SBDataContext.GetObject(CONFIG_TYPE.View, viewID) as View;
				if (viewConfig == null) {
					return;
				}
				
			} catch {
				return;
			}

			SetConfig(viewConfig);
		}

		/// <summary>
		/// Fills the fields from a single list row without reading the full configuration, so
		/// ViewConfig is set to null. A null row leaves everything unchanged. Each listed key must
		/// be in the dictionary, because the indexer throws on a missing key.
		/// </summary>
		public void LoadConfigSimple(string viewID) {
			Dictionary<string, string> item = ConfigDBManager.GetObjectListItem(CONFIG_TYPE.View, viewID);
			if (item == null) {
				return;
			}
			
			// 테이블에 있는 기본 컬럼 정보만으로 ModelSBView를 채운다.(Part, Page 매니팩터등을 읽을 필요는 없음)
			ViewConfig = null;

			ViewID = item["ID"];
			ViewName = item["Name"];
			Description = item["Description"];
			Creator = item["Creator"];
			CreateDate = item["CreateDate"];
			Updater = item["Updater"];
			UpdateDate = item["UpdateDate"];
			Version = item["Version"];

            this.Width  = item["Width"].Dbl(0);
            this.Height = item["Height"].Dbl(0);
		}

		/// <summary>
		/// If ViewID was non-null, assigning null re-enters InitData once through the setter, and
		/// the inner call stops at the equal-value check. Width, Height and the cached SharedUser
		/// are left as they are.
		/// </summary>
		public void InitData() {
			ViewConfig = null;

			ViewID = null;
			ViewName = null;
			Description = null;
			Creator = null;
			CreateDate = null;
			Updater = null;
			UpdateDate = null;
			Version = null;
		}
        #endregion
		
	}
}
