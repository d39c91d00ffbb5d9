// Replacement of the product's server for local runs and tests (not the real server): the image
// store. Files in <data>/Image/<Type>/<Category>/<File> (Common) or <data>/Image/<Type>/<File>;
// their Theme and change time in <data>/Image/ImageList.xml.
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace SBServer
{
    internal class ImageStore
    {
        private const string _COMMON = "Common";
        private readonly string root;
        private readonly string listFile;
        private readonly object gate = new object();
        private readonly DataTable table;

        public ImageStore(string dataFolder)
        {
            root = Path.Combine(dataFolder, "Image");
            listFile = Path.Combine(root, "ImageList.xml");
            Directory.CreateDirectory(root);
            var ds = new DataSet("Images");
            table = ds.Tables.Add("Image");
            foreach (string column in new[] { "Type", "Theme", "Category", "Filename", "ModifiedDate" }) table.Columns.Add(column, typeof(string));
            if (File.Exists(listFile)) ds.ReadXml(listFile);
        }

        private string FileOf(string type, string category, string filename)
        {
            string relative = type == _COMMON ? Path.Combine(type, category ?? "", filename) : Path.Combine(type, filename);
            return Server.Inside(root, relative) ?? throw new ArgumentException("Bad image path.");
        }

        private DataRow Find(string type, string category, string filename) =>
            table.Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["Type"] == type && (string)r["Filename"] == filename && (type != _COMMON || (string)r["Category"] == (category ?? "")));

        public void Save(string type, string theme, string category, string filename, byte[] content)
        {
            if (type != _COMMON) category = "";
            lock (gate)
            {
                string file = FileOf(type, category, filename);
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, content);
                DataRow row = Find(type, category, filename) ?? table.Rows.Add(type, "", category ?? "", filename, "");
                row["Theme"] = theme ?? "";
                row["ModifiedDate"] = ConfigStore.Now();
                table.DataSet.WriteXml(listFile);
            }
        }

        public bool Delete(string type, string category, string filename)
        {
            lock (gate)
            {
                DataRow row = Find(type, category, filename);
                if (row == null) return false;
                File.Delete(FileOf(type, (string)row["Category"], filename));
                table.Rows.Remove(row);
                table.DataSet.WriteXml(listFile);
                return true;
            }
        }

        /// <summary>
        /// IMAGE LIST reply: the server time and the images of a type changed at or after since.
        /// </summary>
        public string List(string type, long since)
        {
            lock (gate)
            {
                var ds = new DataSet("Images");
                ds.Tables.Add("ServerTimes").Columns.Add("ServerTime", typeof(string));
                ds.Tables["ServerTimes"].Rows.Add(ConfigStore.Now());
                DataTable images = table.Clone();
                ds.Tables.Add(images);
                foreach (DataRow row in table.Rows)
                {
                    if ((string)row["Type"] == type && long.Parse((string)row["ModifiedDate"]) >= since) images.ImportRow(row);
                }
                var writer = new StringWriter();
                ds.WriteXml(writer);
                return writer.ToString();
            }
        }
    }
}
