/*
 * Converts images, streams, strings, colors and icons between WPF types, System.Drawing types,
 * byte arrays, files and Base64 text. Most methods are independent static conversions. A few chain
 * together: StringToImageSource decodes with StringToByte and then calls ByteToImageSource, and
 * the on-load form of PathToImageSource reads the file through FileToByte. GDI bitmap handles
 * created from System.Drawing bitmaps are released through the imported DeleteObject. Many methods
 * catch every exception and return null, while others let exceptions reach the caller.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class ConvertHelper
    {
        /// <summary>
        /// Frees GDI objects. A handle from Bitmap.GetHbitmap is not released by the garbage
        /// collector, so each one must be passed here once it is no longer needed.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError=true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);
        
        /// <summary>
        /// Returns null for input that TypeHelper.IsNullEmpty rejects and for bytes the decoder
        /// cannot read. The MemoryStream is never disposed and stays referenced as StreamSource.
        /// </summary>
        public static ImageSource ByteToImageSource(byte[] value)
        {
            if(TypeHelper.IsNullEmpty(value)) 
            {
                return null;
            }
            System.IO.MemoryStream stream = new System.IO.MemoryStream(value);
            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();

            try
            {
                bitmapImage.BeginInit();
                bitmapImage.StreamSource=stream;
                bitmapImage.EndInit();

                return bitmapImage;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Encodes as JPEG, so the output is lossy and any alpha channel is dropped. Returns null
        /// when bitmapSource is null.
        /// </summary>
        public static byte[] ImageToByte(System.Windows.Media.Imaging.BitmapSource bitmapSource)
        {
            System.IO.MemoryStream ms = new MemoryStream();

            System.Windows.Media.Imaging.JpegBitmapEncoder encode = new System.Windows.Media.Imaging.JpegBitmapEncoder();
            if (bitmapSource == null) return null;

            encode.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));
            encode.Save(ms);
            // ToArray copies only the written data.
            return ms.ToArray();//将图片流转换成数组返回
        }

        /// <summary>
        /// The finally block frees the HBITMAP even when the conversion throws. A null bitmap
        /// throws before any handle exists.
        /// </summary>
        public static ImageSource BitmapToImageSource(System.Drawing.Bitmap bitmap)
        {
            // Get a HBITMAP to represent the System.Drawing.Bitmap 
            IntPtr hBitmap = bitmap.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty,
                         System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        /// <summary>
        /// Any failure to load from the Uri yields null instead of an exception.
        /// </summary>
        public static ImageSource PathToImageSource(Uri uri)
        {
            try
            {
                return new System.Windows.Media.Imaging.BitmapImage(uri);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// With IsOnLoad, the whole file is read into memory and decoded at EndInit under OnLoad
        /// caching, which is why the stream can be disposed right after and the file is not held
        /// open. Otherwise a Uri is built from the path. A relative path makes new Uri throw, and
        /// that case, like any other failure, returns null.
        /// </summary>
        public static ImageSource PathToImageSource(this string filePath,bool IsOnLoad = false)
        {
            try
            {
                if (IsOnLoad==true)
                {
                    var image = new System.Windows.Media.Imaging.BitmapImage();
                    image.BeginInit();
                    image.StreamSource = new MemoryStream(FileToByte(filePath));
                    image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                    image.EndInit();
                    image.StreamSource.Dispose();

                    return image;

                }
                else
                {
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri(filePath));

                }

            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// ImageSourceConverter parses strings such as pack URIs. It returns null when parsing
        /// fails or when the result is not an ImageSource.
        /// </summary>
        public static ImageSource packUriToImageSource(this string packUri)
        {
            try
            {
                System.Windows.Media.ImageSourceConverter c = new System.Windows.Media.ImageSourceConverter();
                return c.ConvertFromString(packUri) as System.Windows.Media.ImageSource;
            }
            catch 
            {
                return null;
            }
        }
        /// <summary>
        /// No catch here: a missing or unreadable file throws to the caller.
        /// </summary>
        public static System.Drawing.Bitmap PathToBitmap(string path)
        {
            return new System.Drawing.Bitmap(path);
        }

        /// <summary>
        /// Returns null when the path is not a valid absolute URI or initialization throws.
        /// </summary>
        public static ImageSource WebPathToImageSource(string path)
        {
            try
            {
                System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri(path);

                while (bitmap.IsDownloading) // wait here while downloading
                {
                }
                bitmap.EndInit();

                return bitmap;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        
        /// <summary>
        /// 流到byte[]
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static byte[] StreamToByte(Stream stream)
        {
            // Length requires a seekable stream. An empty stream returns null, and Convert.ToInt32
            // throws OverflowException for streams longer than int.MaxValue.
            if (stream.Length < 1)
            {
                return null;
            }
            int iStreamLength = Convert.ToInt32(stream.Length);

            // Reading starts at the current position. For a 10-byte stream at position 4, six
            // bytes are read, the next Read returns 0, and the last four array entries stay zero.
            byte[] bytArr = new byte[iStreamLength];

            // Read is repeated until the array is full or the stream ends; the stream is closed
            // afterwards.
            int iRead = 0;
            while (iRead < iStreamLength)
            {
                int n = stream.Read(bytArr, iRead, iStreamLength - iRead);
                if (n <= 0) break;
                iRead += n;
            }
            stream.Close();
            return bytArr;
        }


        /// <summary>
        /// 文件到byte[]
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] FileToByte(string path)
        {
            // Throws when the file is missing or cannot be read.
            return System.IO.File.ReadAllBytes(path);
        }


        /// <summary>
        /// Control可视化图像到位图
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public static object VisualToByte(FrameworkElement el)
        {
            try
            {
                DrawingVisual visual = new DrawingVisual();

                DrawingContext drawingContext = visual.RenderOpen();
                drawingContext.DrawRectangle(new VisualBrush(el), null,
                    new Rect(new Point(0, 0), new Point(el.ActualWidth, el.ActualHeight)));
                drawingContext.Close();

                //获取边界
                Rect rect = VisualTreeHelper.GetDescendantBounds(el);

                // The casts truncate fractional sizes; for example, a width of 100.7 becomes a
                // 100-pixel bitmap.
                System.Windows.Media.Imaging.RenderTargetBitmap target = new System.Windows.Media.Imaging.RenderTargetBitmap(
                    (int)(rect.Width), (int)(rect.Height), 96, 96, PixelFormats.Pbgra32);

                target.Render(visual);

                return target;
            }
            catch (System.Exception ex)
            {
                WindowsHelper.MsgExceptionCatch(ex, null);
                return null;
            }
        }




        /// <summary>
        /// A null buffer and an empty array both give an empty string.
        /// </summary>
        public static string ByteToString(byte[] buffer)
        {
            if (buffer == null)
            {
                return "";
            }
            return System.Convert.ToBase64String(buffer);
        }

        /// <summary>
        /// Throws FormatException for text that is not valid Base64.
        /// </summary>
        public static byte[] StringToByte(string target)
        {
            return System.Convert.FromBase64String(target);
        }

        /// <summary>
        /// ColorConverter accepts color names and hex forms such as #RRGGBB or #AARRGGBB, and it
        /// throws on anything else.
        /// </summary>
        public static System.Windows.Media.Color StringToColor(string sColor)
        {
            return (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(sColor);
        }

        /// <summary>
        /// 把字符串类型转换为Brush
        /// </summary>
        /// <param name="sColor">颜色代码为十六进制,如:#ff0000</param>
        /// <returns></returns>
        public static System.Windows.Media.Brush StringToBrush(string sColor)
        {
            if (TypeHelper.IsNullEmpty(sColor))
            {
                return null;
            }
            try
            {
                System.Windows.Media.BrushConverter converter = new System.Windows.Media.BrushConverter();
                object objBrush = converter.ConvertFromString(sColor);
                // A string the converter cannot parse, or one that yields a brush other than
                // SolidColorBrush, falls into the catch and returns null.
                return (System.Windows.Media.SolidColorBrush)objBrush;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Invalid Base64 throws from StringToByte instead of returning null, while undecodable
        /// image bytes return null from ByteToImageSource.
        /// </summary>
        public static ImageSource StringToImageSource(string sourceString)
        {
            var byt = StringToByte(sourceString);
            if (byt == null) return null;
            return ByteToImageSource(byt);
        }


        #region Icon转换

        public static System.Drawing.Icon PathToIcon(string path)
        {
            return new System.Drawing.Icon(path);
        }

        /// <summary>
        /// Wraps the source in a new Image control; it does not produce an Icon.
        /// </summary>
        public static System.Windows.Controls.Image ImageSourceToIcon(ImageSource imageSource)
        {
            System.Windows.Controls.Image image = new Image
            { Source = imageSource };
            return image;
        }

        /// <summary>
        /// When DeleteObject reports failure, this throws a Win32Exception built from the last
        /// Win32 error, which the import records through SetLastError=true. BitmapToImageSource, by
        /// contrast, ignores that result.
        /// </summary>
        public static System.Windows.Media.ImageSource IconToImageSource(System.Drawing.Icon icon)
        {
            System.Drawing.Bitmap bitmap = icon.ToBitmap();
            IntPtr hBitmap = bitmap.GetHbitmap();

            System.Windows.Media.ImageSource wpfBitmap
               = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                hBitmap,
                IntPtr.Zero,
                Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());

            if (!ConvertHelper.DeleteObject(hBitmap))
            {   
                throw new System.ComponentModel.Win32Exception();
            }

            return wpfBitmap;
        }

        /// <summary>
        /// The Icon wraps the HICON from GetHicon. An Icon made by FromHandle does not destroy that
        /// handle when disposed, so the caller keeps responsibility for it.
        /// </summary>
        public static System.Drawing.Icon BitmapToIcon(System.Drawing.Bitmap bitmap)
        {
            IntPtr pHandle = bitmap.GetHicon();
            return System.Drawing.Icon.FromHandle(pHandle);
        }

        /// <summary>
        /// Returns null for anything that is not a byte[], null included.
        /// </summary>
        public static System.IO.MemoryStream ByteToMemoryStream(object obj)
        {
            byte[] value = obj as byte[];
            if (value == null) return null;
            return new System.IO.MemoryStream(value);
        }

        /// <summary>
        /// PNG keeps the alpha channel. A null source writes nothing, and File.Create overwrites
        /// any existing file.
        /// </summary>
        public static void BitmapSourceToPngFile(System.Windows.Media.Imaging.BitmapSource bitmapSource, string filePath)
        {
            if (bitmapSource == null) return;
            System.Windows.Media.Imaging.PngBitmapEncoder encoder = new System.Windows.Media.Imaging.PngBitmapEncoder();

            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bitmapSource));

            using (Stream stream = File.Create(filePath))
            {
                encoder.Save(stream);
                stream.Close();
            }
        }

        #region 获取缩略图

        /// <summary>
        /// 取得縮圖的imageSourcee
        /// </summary>
        /// <param name="imageSource"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static System.Windows.Media.ImageSource GetThumbnailImage(System.Windows.Media.ImageSource imageSource,int width, int height)
        {
            #region
            MemoryStream myStream1 = new MemoryStream();
            System.Windows.Media.Imaging.BmpBitmapEncoder encoder = new System.Windows.Media.Imaging.BmpBitmapEncoder();
            System.Windows.Media.Imaging.BitmapSource aqQRCode = imageSource as System.Windows.Media.Imaging.BitmapSource;

            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(aqQRCode));
            encoder.Save(myStream1);
            myStream1.Flush();

            System.Drawing.Image aImage = System.Drawing.Image.FromStream(myStream1);

            System.Drawing.Image code = aImage.GetThumbnailImage(width, height, () => false, System.IntPtr.Zero);
            aImage.Dispose();
            myStream1.Close();

            MemoryStream ms = new MemoryStream();
            code.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            // Saving leaves the position at the end, so without rewinding the BitmapImage would
            // find no data to decode.
            ms.Seek(0, SeekOrigin.Begin);

            System.Windows.Media.Imaging.BitmapImage imgSource = new System.Windows.Media.Imaging.BitmapImage();
            imgSource.BeginInit();
            imgSource.StreamSource = ms;
            imgSource.EndInit();
            return imgSource;


            #endregion
        }

        static System.Drawing.Image.GetThumbnailImageAbort fg;

        #endregion

        #endregion
    }
}
