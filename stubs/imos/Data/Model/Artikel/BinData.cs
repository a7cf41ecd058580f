// Stand-in for imos.Data.Model.Artikel.BinData: a record of table BINDATA of the host's database (key NAME, INTERNTYPE).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Artikel
{
    public class BinData : ImosDataBase, IBinData
    {
        public BinData(ISQLConnect sqlConnect) : base(sqlConnect, "BINDATA", "NAME", "INTERNTYPE") { }

        public string Interntype { get => Get<string>("INTERNTYPE"); set => Set("INTERNTYPE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool NewFileContent { get => Get<bool>("NEWFILECONTENT"); set => Set("NEWFILECONTENT", value); }

        public int Read(string name, string interntype) => Read(Where("NAME", name), Where("INTERNTYPE", interntype));

        /// <summary>Writes the stored content (column DATA) to the file; false when there is none.</summary>

        public bool Export(string path)
                {
                    byte[] data = Get<byte[]>("DATA");
                    if (data == null)
                        return false;
                    System.IO.File.WriteAllBytes(path, data);
                    return true;
                }

        /// <summary>Takes the file's content into column DATA; true when it differs from what was stored. The file's name before is handed back.</summary>

        public bool Import(string path, out string originalFilename)
                {
                    originalFilename = Get<string>("FILENAME");
                    byte[] data = System.IO.File.ReadAllBytes(path);
                    byte[] old = Get<byte[]>("DATA");
                    bool changed = old == null || !System.Linq.Enumerable.SequenceEqual(old, data);
                    Set("DATA", data);
                    Set("FILENAME", System.IO.Path.GetFileName(path));
                    return changed;
                }

        public bool Import(string path) => Import(path, out _);

        /// <summary>The content stored for that name and type, written to a file in the folder; its path, or "" when there is none.</summary>

        public string Retrieve(string name, string interntype, string folder)
                {
                    if (Read(name, interntype) < 0)
                        return string.Empty;
                    string path = System.IO.Path.Combine(folder, string.IsNullOrEmpty(Get<string>("FILENAME")) ? name : Get<string>("FILENAME"));
                    return Export(path) ? path : string.Empty;
                }

        public static int Delete(ISQLConnect sqlConnect, string name) => new BinData(sqlConnect).Delete(Where("NAME", name));
    }
}
