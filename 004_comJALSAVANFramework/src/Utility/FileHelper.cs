#region Comment

// ----------------------------------------------------------------
//
// File name : FileHelper.cs
// Purpose   : file, folder and zip helpers
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;

namespace com.JALSAVAN.Framework.Utility
{
    /// <summary>
    /// Static file helpers. Copying creates the missing destination folder; readers and deleters
    /// tolerate a missing file.
    /// </summary>
    public static class FileHelper
    {
        #region " Text File "

        /// <summary>
        /// Whole file as UTF-8 text; null when the file does not exist.
        /// </summary>
        public static string ReadTextFile(string path)
        {
            return ReadTextFile(path, Encoding.UTF8);
        }

        public static string ReadTextFile(string path, Encoding encoding)
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return File.ReadAllText(path, encoding);
        }

        /// <summary>
        /// Creates or overwrites the file with UTF-8 text.
        /// </summary>
        public static void WriteTextFile(string path, string text)
        {
            WriteTextFile(path, text, Encoding.UTF8, false);
        }

        public static void WriteTextFile(string path, string text, Encoding encoding, bool isAppend)
        {
            using (StreamWriter writer = new StreamWriter(path, isAppend, encoding))
            {
                writer.Write(text);
            }
        }

        #endregion " Text File "

        #region " File / Directory "

        public static string GetDirectoryFullPath(string filePath)
        {
            return Path.GetDirectoryName(Path.GetFullPath(filePath));
        }

        /// <summary>
        /// Creates the folder and its parents; an existing folder is left as it is.
        /// </summary>
        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static void DeleteDirectory(string path, bool isRecursive)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, isRecursive);
            }
        }

        /// <summary>
        /// Copies a file, creating the destination folder first; a file already at its destination
        /// is left as it is.
        /// </summary>
        public static void CopyFile(string srcPath, string destPath, bool isOverwrite)
        {
            if (string.Equals(Path.GetFullPath(srcPath), Path.GetFullPath(destPath), StringComparison.OrdinalIgnoreCase)) return;
            CreateDirectory(GetDirectoryFullPath(destPath));
            File.Copy(srcPath, destPath, isOverwrite);
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Returns the path unchanged when it is free, otherwise "name (n).ext" with the first free n.
        /// </summary>
        public static string GetUniqueFilename(string path)
        {
            string dirPath = GetDirectoryFullPath(path);
            string name = Path.GetFileNameWithoutExtension(path);
            string ext = Path.GetExtension(path);
            string uniquePath = path;

            for (int i = 1; File.Exists(uniquePath); i++)
            {
                uniquePath = Path.Combine(dirPath, name + " (" + i + ")" + ext);
            }
            return uniquePath;
        }

        /// <summary>
        /// Full paths of the files in the folder; empty when the folder does not exist.
        /// </summary>
        public static string[] GetFileListInDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                return new string[0];
            }
            return Directory.GetFiles(path);
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public static string GetFileNameWithoutExtension(string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        #endregion " File / Directory "

        #region " Zip "

        /// <summary>
        /// Extracts every entry of the zip file into the folder, keeping the entry paths.
        /// </summary>
        public static void UnZip(string zipFilePath, string destDirPath)
        {
            new FastZip().ExtractZip(zipFilePath, destDirPath, null);
        }

        /// <summary>
        /// Zips the whole folder content (sub folders included) with paths relative to the folder.
        /// </summary>
        public static void CreateZipByDirectory(string zipFilePath, string srcDirPath)
        {
            new FastZip().CreateZip(zipFilePath, srcDirPath, true, null);
        }

        #endregion " Zip "
    }
}
