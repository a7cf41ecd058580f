// Stand-in for imos.Data.Services.Data.KtFolderData: the KT folders of ImosTableStore (table KTFOLDER: NAME, TYPE).
using System.Linq;
using EnumShare;

namespace imos.Data.Services.Data
{
    public class KtFolderData
    {
        /// <summary>The folder item type of the folder of that name; null when there is none.</summary>
        public FolderItemType? GetFolderItemType(string name)
        {
            var row = ImosTableStore.Table("KTFOLDER").Select(ImosDataBase.Where("NAME", name)).FirstOrDefault();
            return row == null ? (FolderItemType?)null : (FolderItemType)System.Convert.ToInt32(row["TYPE"]);
        }
    }
}
