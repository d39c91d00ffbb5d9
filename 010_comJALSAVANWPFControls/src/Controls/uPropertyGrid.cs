/*
 * A property grid that loads its own styles and inline editors for DateTime, Brush, Color and
 * FontSet, and keeps each category's expanded state in the user's XML config. When Categories
 * changes, each category's IsExpanded is read from the config, and a shared handler writes it back
 * whenever it changes. Selection changes are handed to the dispatcher. A dialog-editor event lets
 * the host supply a value.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Controls.WpfPropertyGrid.Design;
using System.Windows.Media;
using System.Windows.Threading;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.Controls
{
	public class uPropertyGrid : PropertyGrid, IDisposable
	{
		/// <summary>
		/// The bool result and the ref returnValue carry a handler's answer back through
		/// RaiseShowViewDialogEditor.
		/// </summary>
		public delegate bool ShowViewDialogEditorEventHandler(uPropertyGrid sender, object editor, object value, ref object returnValue);

		public event ShowViewDialogEditorEventHandler ShowViewDialogEditor;

		private ScrollViewer PART_LayoutScrollViewer;

		static uPropertyGrid()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(uPropertyGrid), new FrameworkPropertyMetadata(typeof(uPropertyGrid)));
		}

		public uPropertyGrid()
		{
			// Any exception while loading the dictionaries or building editors is swallowed, so
			// the Loaded and PropertyChanged hooks below are still attached.
			try
			{
				Resources.MergedDictionaries.Add(new ResourceDictionary
				{
					Source = new Uri("/com.JALSAVAN.WPF.Controls;component/ResourceDictionaries/PropertyGridControlStyles.xaml", UriKind.RelativeOrAbsolute)
				});
				Layout = new CategorizedLayout();
				PropertyFilterVisibility = Visibility.Collapsed;
				PropertyDisplayMode = PropertyDisplayMode.All;
				ShowAttachedProperties = false;
				ShowReadOnlyProperties = false;
				ItemsForeground = new SolidColorBrush(Colors.White);

				ResourceDictionary editorTemplates = new ResourceDictionary();
				editorTemplates.Source = new Uri("/com.JALSAVAN.WPF.Controls;component/ResourceDictionaries/RDPropertyGridExtend.xaml", UriKind.RelativeOrAbsolute);

				TypeEditor dateEditor = new TypeEditor(typeof(DateTime), editorTemplates["DateEditorInlineTemplate"] as DataTemplate);
				Editors.Add(dateEditor);
				TypeEditor brushEditor = new TypeEditor(typeof(Brush), editorTemplates["BrushEditorInlineTemplate"] as DataTemplate);
				Editors.Add(brushEditor);
				TypeEditor colorEditor = new TypeEditor(typeof(Color), editorTemplates["ColorEditorInlineTemplate"] as DataTemplate);
				Editors.Add(colorEditor);
				TypeEditor fontSetEditor = new TypeEditor(typeof(FontSet), editorTemplates["FontSetEditorInlineTemplate"] as DataTemplate);
				Editors.Add(fontSetEditor);
			}
			catch
			{
			}

			Loaded += uPropertyGrid_Loaded;
			PropertyChanged += uPropertyGrid_PropertyChanged;
		}

		private void uPropertyGrid_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler expandedChangedHandler = null;
			// Only a change of Categories restores and tracks expansion; other property changes
			// are ignored.
			if (e.PropertyName.Equals("Categories"))
			{
				foreach (CategoryItem category in Categories)
				{
					// The key path is the runtime type name plus the category name with '>' turned
					// into '_', the same path the handler below saves to.
					category.IsExpanded = TypeHelper.c.Bool(absAppInfo.user.Config.GetValue("true", new string[] { GetType().Name, category.Name.Replace(">", "_") }));

					if (expandedChangedHandler == null)
					{
						// One handler instance is built lazily and attached to every category in
						// this pass.
						expandedChangedHandler = (s, args) =>
						{
							CategoryItem changedCategory = s as CategoryItem;
							if (args.PropertyName.Equals("IsExpanded"))
							{
								XmlConfig config = absAppInfo.user.Config;
								bool isExpanded = changedCategory.IsExpanded;
								config.SaveValue(isExpanded.ToString(), new string[] { GetType().Name, changedCategory.Name.Replace(">", "_") });
							}
						};
					}
					category.PropertyChanged += expandedChangedHandler;
				}
			}
		}

		private void uPropertyGrid_Loaded(object sender, RoutedEventArgs e)
		{
			// Unsubscribes itself so the lookup runs only on the first load.
			Loaded -= uPropertyGrid_Loaded;
			// The as cast leaves the field null when no ScrollViewer comes back.
			PART_LayoutScrollViewer = UIHelper.GetDescendantByType(Layout, typeof(ScrollViewer)) as ScrollViewer;
		}

		public override void Dispose()
		{
			Editors.Clear();
			DisposeHelper.RecursiveDispose(this);
			base.Dispose();
		}

		protected override void OnSelectedObjectsChanged()
		{
			// Base handling is queued at Loaded priority instead of running now, so code reading
			// the grid right after a selection change still sees the old state.
			Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(() =>
			{
				base.OnSelectedObjectsChanged();
			}));
		}

		public bool RaiseShowViewDialogEditor(uPropertyGrid sender, object editor, object value, ref object returnValue)
		{
			ShowViewDialogEditorEventHandler handler = ShowViewDialogEditor;
			// With no subscribers this returns false and leaves returnValue as it was. With
			// several subscribers, each one sees the ref value left by the one before, and the
			// last one's result is returned.
			return handler != null && handler(sender, editor, value, ref returnValue);
		}
	}
}
