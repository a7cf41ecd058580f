// Stand-in for imos.Data.Services.Data.KmsFolderData: the KMS folders of ImosTableStore (table KMSFOLDER: NAME, TYPE).
using System.Linq;
using EnumShare;

namespace imos.Data.Services.Data
{
    public class KmsFolderData
    {
        /// <summary>The folder item type of the folder of that name; null when there is none.</summary>
        public FolderItemType? GetFolderItemType(string name)
        {
            var row = ImosTableStore.Table("KMSFOLDER").Select(ImosDataBase.Where("NAME", name)).FirstOrDefault();
            return row == null ? (FolderItemType?)null : (FolderItemType)System.Convert.ToInt32(row["TYPE"]);
        }
    }
}
