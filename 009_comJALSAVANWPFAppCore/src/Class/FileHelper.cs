/*
 * Static file-system helpers over System.IO. They cover existence and permission checks, name and
 * extension handling, unique names, copying with folder creation, recursive search, and
 * password-based Rijndael encryption and decryption of whole files. Several helpers build on each
 * other: ReExtension uses GetFileName and GetDirectory, and FileCopy uses CreateDirectory. The
 * nested Save class writes an image as JPEG, and the nested Dialog class wraps the open, save and
 * folder-browse dialogs. Error handling differs per method: some return false, some show a message
 * through MsgExceptionCatch or WindowsHelper.MsgBox, and the rest let exceptions propagate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Diagnostics;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class FileHelper
    {
        public static bool ExistFile(string path)
        {
            return File.Exists(path);
        }
        public static bool ExistDirectory(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Tests a folder by creating a probe file in it. Returns false when the path is not an
        /// existing directory, or when creating the file throws, in which case a message is shown.
        /// The probe file is left in place afterwards.
        /// </summary>
        public static bool IsWritePermission(string fullPath)
        {
            try
            {
                string folderFullPath = fullPath;

                if (Directory.Exists(folderFullPath))
                {
                    string filePath = Path.Combine(folderFullPath, "writePermissionTest.test");
                    if(File.Exists(filePath))
                        File.Delete(filePath);

                    FileStream fStream = File.Create(filePath);
                    if (fStream == null)
                        return false;
                    else
                    {
                        fStream.Close();
                        return true;
                    }
                }
                return false;
            }
            catch(Exception ex)
            {
                ex.MsgExceptionCatch("지정된 경로명 없음, 또는 권한없음");
                return false;
            }
        }
        /// <summary>
        /// Appends an underscore and the first 8 characters of a new GUID's text before the
        /// extension, e.g. report.pdf becomes report_ plus eight hex digits plus .pdf; any
        /// directory part of the input is dropped.
        /// </summary>
        public static string GetUniqueFileNameGUID(string fileName)
        {
            string    fileNameTemp;
            string    uniqueFileName          = "";
            string    ext                     = "";

            fileNameTemp = System.IO.Path.GetFileNameWithoutExtension(fileName);
            ext = System.IO.Path.GetExtension(fileName);

            Guid guid = Guid.NewGuid();
            uniqueFileName = fileNameTemp + "_" + guid.ToString().Substring(0, 8);

            return uniqueFileName + ext;
        }
        /// <summary>
        /// A null list is ignored; File.Delete does nothing for a missing file but throws for an
        /// invalid path or a file in use, and that throw ends the loop.
        /// </summary>
        public static void DeleteFiles(IEnumerable<string> fileList)
        {
            if (fileList == null) return;
            foreach (var file in fileList)
            {
                File.Delete(file);
            }
        }
        public static void DeleteFile(string filePath)
        {
            File.Delete(filePath);
        }
        /// <summary>
        /// Creates an empty file only when none exists, so existing content is untouched, and
        /// returns the same path.
        /// </summary>
        public static string CreateFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                FileStream fs = File.Create(filePath);
                fs.Close();
            }
            return filePath;
        }
        public static string GetExtension(string filePath)
        {
            // Returns the extension with its dot, in lower case, e.g. photo.JPG gives .jpg.
            return Path.GetExtension(filePath).ToLower();
        }
        /// <summary>
        /// Replaces the last extension, accepting the new one with or without its dot, e.g.
        /// C:\a\b.txt with csv gives C:\a\b.csv.
        /// </summary>
        public static string ReExtension(string filePath, string extension)
        {
            string fileName = GetFileName(filePath, false);
            string ext = extension.IndexOf(".") < 0 ? "." + extension : extension;
            fileName = string.Join(null, fileName, ext);

            return PathCombine(GetDirectory(filePath), fileName);
        }
        /// <summary>
        /// Without bExt, everything from the last dot onward is cut, so a.tar.gz gives a.tar, and a
        /// name with no dot is returned whole.
        /// </summary>
        public static string GetFileName(string filePath, bool bExt = true)
        {
            if (bExt )
                return Path.GetFileName(filePath);

            
            string fileName = Path.GetFileName(filePath);
            if (fileName.IndexOf(".") < 0)
                return fileName;

            return fileName.Substring(0, fileName.LastIndexOf("."));
        }
        public static string PathCombine(params string[] path)
        {
            return Path.Combine(path);
        }
        /// <summary>
        /// Path.GetTempFileName creates an empty .tmp file; with ext only the returned path's
        /// extension is changed, so a file with that name is not created on disk.
        /// </summary>
        public static string GetTempFile(string ext = null)
        {
            if (ext == null)
                return Path.GetTempFileName();
            else
                return Path.ChangeExtension(Path.GetTempFileName(), ext);
        }
        /// <summary>
        /// Always adds a counter suffix, starting at _1 and counting up until no such file exists
        /// in path; e.g. with a_1.txt present, a.txt gives a_2.txt. Only the name is returned, not
        /// the full path.
        /// </summary>
        public static string GetUniqueFileName(string path, string fileName)
        {
            string uniqueFileName = fileName;
            string uniqueFileName2 = "";

            string fileNameTemp = System.IO.Path.GetFileNameWithoutExtension(Path.Combine(path, fileName));
            string ext = System.IO.Path.GetExtension(path + fileName);

            uniqueFileName2 = fileNameTemp + "_1";
            int cnt = 2;
            while (File.Exists(Path.Combine(path, uniqueFileName2 + ext)))
            {
                uniqueFileName2 = fileNameTemp + "_" + cnt.ToString();
                cnt++;
            }
            uniqueFileName = uniqueFileName2 + ext;
            return uniqueFileName;
        }
        /// <summary>
        /// Returns true only for an existing file given as an absolute local path or file URI;
        /// relative text makes new Uri throw, and that throw, like a non-file scheme, gives false.
        /// </summary>
        public static bool IsExistFile(string filePath)
        {
            try
            {
                Uri uri = new Uri(filePath);
                if (uri.Scheme != System.Uri.UriSchemeFile)
                {
                    return false;
                }
                return File.Exists(filePath);
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Makes sure the target folder exists first; File.Copy throws if the target file already
        /// exists.
        /// </summary>
        public static void FileCopy(string from, string to)
        {
            CreateDirectory(GetDirectory(to));
            File.Copy(from, to);
        }
        /// <summary>
        /// When the last segment contains a dot after its first character, the path is treated as a
        /// file and only its directory is created; otherwise the whole path is a folder. Folders
        /// are then created one level at a time, starting from the first segment.
        /// </summary>
        public static string CreateDirectory(string targetPath)
        {
            if (FileHelper.ExistDirectory(targetPath))
                return targetPath;

            string path;
            if (FileHelper.GetFileName(targetPath).IndexOf(".") > 0)
                path = Path.GetDirectoryName(targetPath);
            else
                path = targetPath;

            if (FileHelper.ExistDirectory(path))
                return targetPath;

            string[] folders = path.SplitDiv("\\\\");
            // The first segment gets a trailing backslash so that Path.Combine treats it as a
            // root, e.g. C: becomes C:\ rather than a drive-relative path.
            string tempPath = folders[0] + "\\";
            for (int ifolder = 1; ifolder < folders.Length; ifolder++)
            {
                tempPath = Path.Combine(tempPath, folders[ifolder]);
                if (!Directory.Exists(tempPath))
                    Directory.CreateDirectory(tempPath);
            }
            return targetPath;
        }
        /// <summary>
        /// A null array is ignored; write errors are reported through MsgExceptionCatch instead of
        /// being thrown.
        /// </summary>
        public static void WriteAllBytes(string fileName, byte[] bytes)
        {
            try
            {
                if (bytes == null)
                    return;
                File.WriteAllBytes(fileName, bytes);
            }
            catch (Exception exc)
            {
                exc.MsgExceptionCatch();
            }
        }
        /// <summary>
        /// Creates or overwrites the file and writes the value's text form through a StreamWriter,
        /// which uses UTF-8 by default.
        /// </summary>
        public static void WriteStream(string filePath, object value)
        {
            FileStream fs = File.Create(filePath);
            StreamWriter w = new StreamWriter(fs);
            w.Write(value);
            w.Close();
            fs.Close();
        }
        /// <summary>
        /// Returns true for an existing file. Otherwise it tries the name as an application
        /// resource URI and shows a message box, returning false, only when that lookup throws.
        /// </summary>
        public static bool ExistUri(string fileName)
        {
            if (!ExistFile(fileName))
            {
                Uri uri = new Uri(fileName, UriKind.RelativeOrAbsolute);
                try
                {
                    System.Windows.Application.GetResourceStream(uri);
                }
                catch
                {
                    WindowsHelper.MsgBox("존재하지 않는 파일입니다.", fileName + "\n파일이 경로에 존재하지 않습니다.", MessageBoxButton.OK, null, null);
                    return false;
                }
            }
            else
                return true;

            return true;
        }
        /// <summary>
        /// Opens Explorer on the folder that contains path, not on path itself, so a folder path
        /// opens its parent.
        /// </summary>
        public static void FolderOpen(string path)
        {
            var winDir = Environment.GetEnvironmentVariable("WINDIR");
            var process = new Process();
            process.StartInfo.FileName = winDir + "\\explorer.exe";
            process.StartInfo.Arguments = Path.GetDirectoryName(path);
            process.Start();
        }

        /// <summary>
        /// Accepts the extension with or without a dot, e.g. .png and png both compare png; the
        /// text after the first dot is checked through IsSame against six image types.
        /// </summary>
        public static bool IsImageExtension(string ext)
        {
            if (ext.IndexOf(".") >= 0)
                ext = ext.Substring(ext.IndexOf(".") + 1);
            if (ext.IsSame("JPG") || ext.IsSame("JPEG") || ext.IsSame("GIF") || ext.IsSame("PNG") || ext.IsSame("BMP") || ext.IsSame("TIF"))
                return true;
            return false;
        }
        public static string GetDirectory(string filePath)
        {
            return Path.GetDirectoryName(filePath);
        }

        public static void DeleteFolder(string path, bool recursive = true)
        {
            Directory.Delete(path, recursive);
        }

        /// <summary>
        /// Adds every match under path and all its subfolders; a missing path adds nothing.
        /// GetFiles builds the whole array before anything is added, so an error during the search
        /// leaves the list unchanged and is swallowed.
        /// </summary>
        public static void AddListFindFile(List<string> list, string path, string filePatten)
        {
            if (!Directory.Exists(path))
                return;
            try
            {
                foreach (string file in Directory.GetFiles(path, filePatten, System.IO.SearchOption.AllDirectories))
                    list.Add(file);
            }
            catch { }
        }
        /// <summary>
        /// Returns null when the file does not exist.
        /// </summary>
        public static FileInfo GetFileInfo(string filePath)
        {
            if (!ExistFile(filePath))
                return null;
            return new FileInfo(filePath);
        }

        /// <summary>
        /// FileInfo construction throws on malformed path text, so this only tells whether the text
        /// forms a usable path; it does not check that the file exists.
        /// </summary>
        public static bool IsFileType(string filePath)
        {
            try
            {
                FileInfo fi = new FileInfo(filePath);
                if (fi == null)
                    return false;
                else
                    return true;
            }
            catch
            {
                return false;
            }
        }

        public static string[] GetFiles(string path, string searchPattern = null, SearchOption searchOption = SearchOption.TopDirectoryOnly)
        {
            return Directory.GetFiles(path, searchPattern ?? "*", searchOption);
        }

        /// <summary>
        /// Returns every file below path whose name does not end with the given text, or null when
        /// path is missing; the filter runs lazily when the result is enumerated.
        /// </summary>
        public static IEnumerable<string> GetFilesWithoutExtension(string path, string extension)
        {

            if (!Directory.Exists(path))
                return null;
            return Directory.GetFiles(path, "*.*", SearchOption.AllDirectories).Where(name => !name.EndsWith(extension));
        }



        #region File Encryption
        /// <summary>
        /// The key and the IV are taken in turn, 32 and then 16 bytes, from one PasswordDeriveBytes
        /// generator whose salt is the text of the password length; e.g. an 8-character password
        /// uses the bytes of "8". DecryptFile must derive them the same way. Data is copied one
        /// byte at a time; on failure the partial output is deleted and false is returned.
        /// </summary>
        public static bool EncryptFile(string inputFile, string outputFile, string password)
        {
            FileStream fsOut = null;
            FileStream fsIn = null;
            CryptoStream cs = null;
            try
            {
                byte[] salt = System.Text.Encoding.ASCII.GetBytes(password.Length.ToString());

                PasswordDeriveBytes key = new PasswordDeriveBytes(password, salt);

                System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();

                System.Security.Cryptography.ICryptoTransform encryptor = RMCrypto.CreateEncryptor(key.GetBytes(32), key.GetBytes(16));

                string outFile = outputFile;
                fsOut = new FileStream(outFile, FileMode.Create);
                cs = new CryptoStream(fsOut, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);

                int bytesRead;
                fsIn = new FileStream(inputFile, FileMode.Open);

                while (true)
                {
                    bytesRead = fsIn.ReadByte();
                    if (bytesRead == -1)
                        break;
                    cs.WriteByte((byte)bytesRead);
                }

                fsIn.Close();
                // Closing the CryptoStream writes the final padded block, so it has to be closed
                // before fsOut.
                cs.Close();
                fsOut.Close();

                return true;
            }
            catch
            {
                if (fsIn != null)
                    fsIn.Close();
                if (cs != null)
                    cs.Close();
                if (fsOut != null)
                    fsOut.Close();
                File.Delete(outputFile);
                return false;
            }
        }

        /// <summary>
        /// Mirrors EncryptFile with the same salt, key and IV derivation, with the CryptoStream
        /// reading from the input file. Any exception, such as a padding error from a wrong
        /// password, deletes the output and returns false.
        /// </summary>
        public static bool DecryptFile(string inputFile, string outputFile, string password)
        {
            FileStream fsIn = null;
            FileStream fsOut = null;
            CryptoStream cs = null;
            try
            {
                byte[] salt = System.Text.Encoding.ASCII.GetBytes(password.Length.ToString());

                PasswordDeriveBytes key = new PasswordDeriveBytes(password, salt);

                System.Security.Cryptography.RijndaelManaged RMCrypto = new System.Security.Cryptography.RijndaelManaged();

                System.Security.Cryptography.ICryptoTransform decryptor = RMCrypto.CreateDecryptor(key.GetBytes(32), key.GetBytes(16));

                fsIn = new FileStream(inputFile, FileMode.Open);
                cs = new CryptoStream(fsIn, decryptor, System.Security.Cryptography.CryptoStreamMode.Read);

                int bytesRead;

                fsOut = new FileStream(outputFile, FileMode.Create);

                while (true)
                {
                    bytesRead = cs.ReadByte();
                    if (bytesRead == -1)
                        break;
                    fsOut.WriteByte((byte)bytesRead);
                }

                fsOut.Close();
                cs.Close();
                fsIn.Close();

                return true;
            }
            catch
            {
                if (fsOut != null)
                    fsOut.Close();
                if (cs != null)
                    cs.Close();
                if (fsIn != null)
                    fsIn.Close();
                File.Delete(outputFile);
                return false;
            }
        }
        #endregion
        #region Save Class
        public static class Save
        {
            /// <summary>
            /// Encodes the image as JPEG whatever extension filePath has; the cast needs a
            /// BitmapSource, and any failure returns false.
            /// </summary>
            public static bool Bitmap(ImageSource imageSource, string filePath)
            {
                try
                {
                    FileStream fileStream = new System.IO.FileStream(filePath, FileMode.Create);
                    JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create((BitmapSource)imageSource));
                    encoder.Save(fileStream);
                    fileStream.Close();
                    return true;
                }
                catch
                {
                    return false;
                }

            }
        }
        #endregion
        #region Dialog
        public static class Dialog
        {
            public enum FileType
            {
                None,
                IMG,
                Video,
                Sound
            }
            /// <summary>
            /// Builds a single-select open dialog with a filter that depends on FileType; None gets
            /// an all-files filter.
            /// </summary>
            public static Microsoft.Win32.OpenFileDialog GetDialog(FileType type)
            {
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                dialog.Multiselect = false;
                dialog.Title = "File Open";

                if (type == FileType.IMG)
                    dialog.Filter = "Image|*.jpg;*.jpeg;*.gif;*.png;*.bmp;*.tif";
                else if (type == FileType.Video)
                    dialog.Filter = "Video|*.wmv;*.avi;*.mpeg;*.mp4";
                else if (type == FileType.Sound)
                    dialog.Filter = "Video|*.wav;*.mp3;*.mp4;*.asf;*.wmv";
                else
                    dialog.Filter = "All Files | *.*";


                return dialog;
            }
            public static string SelectFile(FileType fileType)
            {
                Microsoft.Win32.OpenFileDialog dialog = GetDialog(fileType);
                // ShowDialog gives true only when the user confirms, so a cancel returns null.
                if(dialog.ShowDialog().Value)
                {
                    return dialog.FileName;
                }
                return null;
            }
            /// <summary>
            /// Uses the Windows Forms folder browser; path is changed only when the user confirms.
            /// </summary>
            public static bool SelectPath(ref string path, string description = "Select Path")
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.Description = description;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    path = dialog.SelectedPath;
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Returns the chosen path, or null when the dialog is cancelled.
            /// </summary>
            public static string SaveFile(string defaultExt, string filter)
            {
                Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
                dialog.DefaultExt = defaultExt;
                dialog.Filter = filter;
                if (dialog.ShowDialog() == true)
                {
                    return dialog.FileName;
                }
                return null;
            }
        }
        #endregion

    }
}
