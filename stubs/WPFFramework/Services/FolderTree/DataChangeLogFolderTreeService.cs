// Stand-in for WPFFramework.Services.FolderTree.DataChangeLogFolderTreeService: the change-log entries of the records that folder items show.
using imos.Data.Model.Basisdaten;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.Services.FolderTree
{
    public class DataChangeLogFolderTreeService
    {
        /// <summary>A new entry telling that the record of the node was inserted.</summary>
        public DataChangeLog GetNewInstanceForInsert(IFolderItem folderItem)
        {
            return new DataChangeLog(null) { Name = folderItem.Name, InternalEventType = DATACHANGELOG_EVENT_TYPE.INSERT };
        }
    }
}
