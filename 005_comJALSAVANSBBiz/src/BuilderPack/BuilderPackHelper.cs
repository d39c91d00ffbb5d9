/*
 * Packs chosen configuration items and images into a zip archive, and unpacks such an archive back
 * into the local store. Callers fill the shared BuilderPackObject through AddConfig and AddImage
 * and mark entries with the SetSelected methods. They then call Export, or call Import followed by
 * ImportExecute. Both paths work in a temporary directory named after workID under the product's
 * app data TEMP folder. Import leaves that directory in place for ImportExecute, which writes only
 * entries whose Selected is "1" and then deletes it. Most failures are logged and reported through
 * ReturnDataCommon rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.Framework.Logging;

using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;

using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.SB.Biz.Image;
namespace com.JALSAVAN.SB.Biz.BuilderPack
{
	public class BuilderPackHelper : IDisposable
	{
		/// <summary>
		/// The four config kinds that Export walks and ChekcEnableExport tests, in this order;
		/// ImportExecute names the same kinds in its own fixed order instead of reading this array.
		/// </summary>
		public static CONFIG_TYPE[] _ConfigTypes;
		static BuilderPackHelper()
		{
			_ConfigTypes = new CONFIG_TYPE[]{CONFIG_TYPE.Adapter,CONFIG_TYPE.Dataset,CONFIG_TYPE.Template,CONFIG_TYPE.View};
		}

		/// <summary>
		/// A new GUID per instance, so each helper gets its own temporary directory under TEMP.
		/// </summary>
		string workID;
		public BuilderPackHelper()
		{
			workID = Guid.NewGuid().ToString();
			
			BuilderPackObject = new BuilderPackObject();
		}
		#region Dispose
		/// <summary>
		/// After Dispose the property is null, so the Get methods below return null instead of
		/// calling into it.
		/// </summary>
		public void Dispose()
		{
			if (BuilderPackObject != null)
			{
				BuilderPackObject.Dispose();
			}
			BuilderPackObject = null;
			

		}
		#endregion

		public BuilderPackObject BuilderPackObject
		{
			get;
			private set;
		}

		public string TempDirPath
		{
			get;
			set;
		}

		#region Clone
		/// <summary>
		/// The copy keeps the same workID and therefore resolves to the same temporary directory as
		/// this instance when it imports or exports.
		/// </summary>
		public BuilderPackHelper Clone()
		{

			return new BuilderPackHelper()
			{
				workID = this.workID,
				TempDirPath = this.TempDirPath,
				BuilderPackObject = this.BuilderPackObject.Clone()


			};
		}
		#endregion

		#region Config

		#region AddConfig
		/// <summary>
		/// Entries are keyed by item.ID: an existing ID is overwritten and a new one is added, so
		/// duplicates in configItems leave the last one. With isPreviousClear the list is emptied
		/// first. Exceptions are only logged, so the caller is not told that part of the list may
		/// be missing.
		/// </summary>
		public void AddConfig(CONFIG_TYPE configType, List<ConfigItem>configItems, bool isPreviousClear)
		{
			try
			{
				
				if (isPreviousClear)
				{
					BuilderPackObject.GetConfigList(configType).Clear();
				}

				foreach (ConfigItem item in configItems)
				{
					if (BuilderPackObject.GetConfigList(configType).ContainsKey(item.ID))
					{
						BuilderPackObject.GetConfigList(configType)[item.ID] = item;
					}
					else
					{
						BuilderPackObject.GetConfigList(configType).Add(item.ID, item);
						
					}

				}

			}
			catch (Exception ex)
			{
				LogManager.WriteException(ex);
			}

		}
		#endregion

		#region SetConfigSelected
		/// <summary>
		/// Resets every entry of the list to "0", then sets the given items to "1" by ID. An ID
		/// that is not in the list throws inside the try; it is logged, and items after it stay
		/// "0".
		/// </summary>
		public void SetConfigSelected(CONFIG_TYPE configType, List<ConfigItem> configItems)
		{
			try
			{
				foreach (string key in BuilderPackObject.GetConfigList(configType).Keys)
				{
					((ConfigItem)BuilderPackObject.GetConfigList(configType)[key]).Selected = "0";
				}
				
				
				foreach (ConfigItem item in configItems)
				{
					((ConfigItem)BuilderPackObject.GetConfigList(configType)[item.ID]).Selected = "1";

				}

			}
			catch (Exception ex)
			{
				LogManager.WriteException(ex);
			}

			
		}
		#endregion
		#endregion


		#region Image
		/// <summary>
		/// Images are keyed as Theme|Category|Filename, with a null Category stored as empty. For
		/// example, Theme "Dark", no Category and "a.png" gives "Dark||a.png". A repeated key
		/// replaces the earlier item.
		/// </summary>
		public void AddImage(List<ImageListItem> imageListItems, bool isPreviousClear)
		{
			string key = null;
			try
			{
				if (isPreviousClear)
				{
					BuilderPackObject.Images.Clear();
				}

				ImageItem item;
				foreach (ImageListItem imageListItem in imageListItems)
				{
					key = imageListItem.Theme + "|" + (imageListItem.Category == null ? "" : imageListItem.Category) + "|" + imageListItem.Filename;
					item = new ImageItem()
					{
						ID = key,
						Theme = imageListItem.Theme,
						Category = imageListItem.Category == null ? "" : imageListItem.Category,
						Filename = imageListItem.Filename
					};
					if (BuilderPackObject.Images.ContainsKey(key))
					{
						BuilderPackObject.Images[key] = item;
					}
					else
					{
						BuilderPackObject.Images.Add(key, item);

					}

				}

			}
			catch (Exception ex)
			{
				LogManager.WriteException(ex);
			}

		}

		
		/// <summary>
		/// Rebuilds the same Theme|Category|Filename key that AddImage uses, so only images added
		/// earlier can be marked; any other key throws and is logged.
		/// </summary>
		public void SetImageSelected(List<ImageListItem> imageListItems)
		{
			string key = null;

			try
			{
				foreach (string imageID in BuilderPackObject.Images.Keys)
				{
					((ImageItem)BuilderPackObject.Images[imageID]).Selected = "0";
				}

				foreach (ImageListItem imageListItem in imageListItems)
				{
					key = imageListItem.Theme + "|" + (imageListItem.Category == null ? "" : imageListItem.Category) + "|" + imageListItem.Filename;
					((ImageItem)BuilderPackObject.Images[key]).Selected = "1";
				}

			}
			catch (Exception ex)
			{
				LogManager.WriteException(ex);
			}


		}

		#endregion

		#region Get BuilderPackObjectItem
		public DataTable GetCategoryListTable()
		{
			if (BuilderPackObject != null)
			{
				return BuilderPackObject.GetCategoryListTable();
			}
			return null;
		}

		public DataTable GetConfigItemTable(CONFIG_TYPE configType)
		{
			if (BuilderPackObject != null)
			{
				return BuilderPackObject.GetConfigItemTable(configType);
			}
			return null;
		}

		public DataTable GetConfigItemTableWithDB(CONFIG_TYPE configType)
		{
			if (BuilderPackObject != null)
			{
				return BuilderPackObject.GetConfigItemTableWithDB(configType);
			}
			return null;
		}

		public List<ImageListItem> GetImageList()
		{
			if (BuilderPackObject != null)
			{
				return BuilderPackObject.GetImageList(TempDirPath);
			}
			return null;
		}

		public List<ImageListItem> GetImageListWithLocal(string imageType, string imageTheme)
		{
			if (BuilderPackObject != null)
			{
				return BuilderPackObject.GetImageListWithLocal(imageType, imageTheme);
			}
			return null;
		}
		#endregion


		
		/// <summary>
		/// Returns true when any of the four config lists or the image list has at least one entry.
		/// The loop stops at the first non-empty config list.
		/// </summary>
		public bool ChekcEnableExport()
		{
			bool result = false;
			foreach (CONFIG_TYPE configType in _ConfigTypes)
			{
				if (this.BuilderPackObject.GetConfigList(configType).Count > 0)
				{
					result = true;
					break;
				}

			}
			if (BuilderPackObject.Images.Count > 0)
			{
				result = true;

			}
			return result;
		}


		#region Import
		/// <summary>
		/// Prepares a pack for ImportExecute. It creates the temp directory before checking that
		/// the file exists, copies the pack into it, and unzips it in place. It then loads the
		/// object from the gzip-decompressed text of pack.data. The directory is kept so that
		/// ImportExecute can read the thumbnails and images from it.
		/// </summary>
		public ReturnDataCommon Import(string builderPackPath)
		{
			ReturnDataCommon result = new ReturnDataCommon();
			result.ReturnCode = true;

			string packData = null;
			try
			{


				TempDirPath = ProductInfo.ProductAppDataPath + "\\TEMP\\" + workID;
				FileHelper.CreateDirectory(TempDirPath);

				if (!File.Exists(builderPackPath))
				{
					result.ReturnCode = false;
					result.ReturnValue = "There is no BuilderPack file.";
					return result;
				}
				
				FileHelper.CopyFile(builderPackPath, TempDirPath + "\\" + FileHelper.GetFileName(builderPackPath), true);


				FileHelper.UnZip(TempDirPath + "\\" + FileHelper.GetFileName(builderPackPath), TempDirPath);

				packData = TextHelper.DecompressGZip(FileHelper.ReadTextFile(TempDirPath + "\\pack.data"));

				this.BuilderPackObject.Load(packData);




			}
			catch (Exception ex)
			{
				result.ReturnCode = false;
				result.ReturnValue = ex.Message;



				LogManager.WriteException(ex);
			}
			finally
			{
				packData = null;
			}
			return result;

		}

		/// <summary>
		/// Needs Import to have run first, since it reads files from TempDirPath. Kinds are written
		/// in the order Adapter, Dataset, Template, View, then images. The first failed result is
		/// returned as-is, and anything already written stays written. The finally block removes
		/// the temp directory on every path, including early returns.
		/// </summary>
		public ReturnDataCommon ImportExecute()
		{
			ReturnDataCommon result = new ReturnDataCommon();
			result.ReturnCode = true;
			try
			{
				result = ImportConfig(CONFIG_TYPE.Adapter, this.BuilderPackObject.Adapters);
				if (!result.ReturnCode)
				{
					return result;
				}

				result = ImportConfig(CONFIG_TYPE.Dataset, this.BuilderPackObject.Datasets);
				if (!result.ReturnCode)
				{
					return result;
				}
				result = ImportConfig(CONFIG_TYPE.Template, this.BuilderPackObject.Templates);
				if (!result.ReturnCode)
				{
					return result;
				}
				result = ImportConfig(CONFIG_TYPE.View, this.BuilderPackObject.Views);
				if (!result.ReturnCode)
				{
					return result;
				}

				result = ImportImage(this.BuilderPackObject.Images);
				if (!result.ReturnCode)
				{
					return result;
				}

			}
			catch (Exception ex)
			{
				result.ReturnCode = false;
				result.ReturnValue = ex.Message;



				LogManager.WriteException(ex);
			}
			finally
			{
				if (TempDirPath != null)
				{
					FileHelper.DeleteDirectory(TempDirPath, true);
 
				}

			}
				
			return result;
		}
		public ReturnDataCommon ImportConfig(CONFIG_TYPE configType, Dictionary<string,object> configItems)
		{
			ReturnDataCommon result = new ReturnDataCommon();
			result.ReturnCode = true;
			IConfigItem item = null;
			// Resolves the class from the IConfigItem namespace plus the enum name, so
			// CONFIG_TYPE.View maps to "<that namespace>.View". The one-argument Type.GetType
			// returns null when it finds nothing, and CreateInstance then throws inside the try.
			Type type = Type.GetType(typeof(IConfigItem).Namespace + "." + configType.ToString());
			try
			{
				if ((configItems != null) && (configItems.Count > 0))
				{
					foreach (string key in configItems.Keys)
					{
						// Selected holds the strings "0" and "1", and only "1" is imported.
						if (((ConfigItem)configItems[key]).Selected.Equals("1"))
						{

							item = (IConfigItem)Activator.CreateInstance(type);
							item.Load(TextHelper.DecompressGZip(((ConfigItem)configItems[key]).Data));

							DBHelper.SetItem(configType, item);
							// A view also brings its thumbnail ViewThumb\<key>.png from the temp
							// directory. The containment check keeps a key holding ".." or
							// separators from naming a file outside that folder.
							if (configType == CONFIG_TYPE.View)
							{
								string thumbDir = TempDirPath + "\\" + ImageHelper.IMAGE_TYPE.ViewThumb.ToString();
								string thumbPath = thumbDir + "\\" + key + ".png";
								if (IsInsideFolder(thumbDir, thumbPath))
								{
									ImageHelper.SaveImage(ImageHelper.IMAGE_TYPE.ViewThumb.ToString(), "", thumbPath);
								}
							}

						}
					}
				}


			}
			catch (Exception ex)
			{
				result.ReturnCode = false;
				result.ReturnValue = ex.Message;



				LogManager.WriteException(ex);
			}

			return result;
		}
		/// <summary>
		/// The source path is built from the item's imageType, Category and Filename under
		/// TempDirPath. Each level must resolve inside the one above, otherwise the image is
		/// skipped quietly rather than failing the import.
		/// </summary>
		public ReturnDataCommon ImportImage(Dictionary<string, object> configItems)
		{
			ReturnDataCommon result = new ReturnDataCommon();
			result.ReturnCode = true;
			try
			{
				if ((configItems != null) && (configItems.Count > 0))
				{
					ImageItem item;
					foreach (string key in configItems.Keys)
					{
						if (((ImageItem)configItems[key]).Selected.Equals("1"))
						{
							item = configItems[key] as ImageItem;
							string typeDir = TempDirPath + "\\" + item.imageType;
							string categoryDir = typeDir + "\\" + item.Category;
							string sourcePath = categoryDir + "\\" + item.Filename;
							if (!IsInsideFolder(TempDirPath, typeDir) || !IsInsideFolder(typeDir, categoryDir) || !IsInsideFolder(categoryDir, sourcePath))
							{
								continue;
							}
							ImageHelper.SaveImage(item.imageType, item.Category, sourcePath);

						}
					}
				}


			}
			catch (Exception ex)
			{
				result.ReturnCode = false;
				result.ReturnValue = ex.Message;



				LogManager.WriteException(ex);
			}

			return result;
		}

		/// <summary>
		/// Both paths are made absolute, so ".." segments are resolved, and trailing separators are
		/// trimmed before comparing without regard to case. The separator in the prefix test stops
		/// a sibling from matching: with root C:\T\a, the path C:\T\ab fails, while C:\T\a\x and
		/// C:\T\a itself pass.
		/// </summary>
		private static bool IsInsideFolder(string baseDir, string path)
		{
			string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			return full.Equals(root, StringComparison.OrdinalIgnoreCase)
				|| full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
		}
		#endregion

		#region Export
		/// <summary>
		/// Refreshes each listed config item's Data with the gzip-compressed Save output of the
		/// current database copy, fetched by ID. A null from DBHelper.GetItem makes item.Save
		/// throw, and the export then ends with ReturnCode false. Next, the whole object is written
		/// as gzip text to pack.data.
		/// </summary>
		public ReturnDataCommon Export(string builderPackPath)
		{
			ReturnDataCommon result = new ReturnDataCommon();
			result.ReturnCode = true;

			string packData = null;
			string viewThumbPath = null;
			try
			{
				TempDirPath = ProductInfo.ProductAppDataPath + "\\TEMP\\" + workID;
				FileHelper.CreateDirectory(TempDirPath);

				Dictionary<string, object> configItems;
				ConfigItemBase item;
				foreach (CONFIG_TYPE configType in _ConfigTypes)
				{
					configItems = BuilderPackObject.GetConfigList(configType);
					if (configItems.Count > 0)
					{
						foreach (string key in configItems.Keys)
						{
							item = DBHelper.GetItem(configType, ((ConfigItem)configItems[key]).ID) as ConfigItemBase;
							
							((ConfigItem)configItems[key]).Data =  TextHelper.CompressGZip(item.Save());

						}

					}


				}

				packData = TextHelper.CompressGZip(BuilderPackObject.Save());

				
				FileHelper.WriteTextFile(TempDirPath + "\\pack.data", packData);

				// Copies one thumbnail per view ID, keyed the same way ImportConfig reads it back.
				if (BuilderPackObject.Views.Count > 0)
				{
					viewThumbPath = TempDirPath + "\\" + ImageHelper.IMAGE_TYPE.ViewThumb.ToString();
					foreach (string viewId in BuilderPackObject.Views.Keys)
					{
						FileHelper.CopyFile(ImageHelper.LocalPath + ImageHelper.IMAGE_TYPE.ViewThumb.ToString() + "\\" + viewId + ".png", viewThumbPath + "\\" + viewId + ".png", true);
					}


				}

				if (BuilderPackObject.Images.Count > 0)
				{

					ImageItem imageItem;
					// Mirrors the imageType\Category\Filename layout under the temp directory,
					// which is the layout ImportImage expects.
					foreach (string imageId in BuilderPackObject.Images.Keys)
					{
						imageItem = BuilderPackObject.Images[imageId] as ImageItem;
						string path = ImageHelper.LocalPath + imageItem.imageType + "\\" + imageItem.Category + "\\" + imageItem.Filename;
						FileHelper.CopyFile(path, TempDirPath + "\\" + imageItem.imageType + "\\" + imageItem.Category + "\\" + imageItem.Filename, true);
					}

				}

				// The archive is taken from the whole temp directory, which the finally block then
				// deletes whether or not zipping succeeded.
				FileHelper.CreateZipByDirectory(builderPackPath, TempDirPath);


			}
			catch (Exception ex)
			{
				result.ReturnCode = false;
				result.ReturnValue = ex.Message;



				LogManager.WriteException(ex);
			}
			finally
			{
				if (TempDirPath != null)
				{
					FileHelper.DeleteDirectory(TempDirPath, true);

				}
				packData = null;
			}
			

			return result;

		}
		#endregion



	}

}
