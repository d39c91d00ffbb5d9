/*
 * Loads the fonts embedded in the library's font folder and registers the library's root resource
 * dictionary with the theme manager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Themes;

namespace com.JALSAVAN.WPF.Controls
{
	public static class Manager
	{
		public static List<FontFamily> EmbeddedFonts;

		/// <summary>
		/// Runs once, before the first use of any member such as InitClassLibrary, adding each font
		/// to both EmbeddedFonts and the shared application font list.
		/// </summary>
		static Manager()
		{
			EmbeddedFonts = new List<FontFamily>();
			foreach (FontFamily fontFamily in Fonts.GetFontFamilies(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Controls;component/Recources/Fonts/")))
			{
				EmbeddedFonts.Add(fontFamily);
				absAppInfo.Resources.Fonts.Add(fontFamily);
			}
		}

		public static void InitClassLibrary()
		{
			ThemeManager.AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Controls;component/ResourceDictionaries/ResourceRoot.xaml", UriKind.RelativeOrAbsolute), "Controls.ResourceRoot");
		}
	}
}
