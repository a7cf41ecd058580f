using EnumShare;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content
{
    /// <summary>
    /// The variables panel of an editor: the variable list of one kind, shown under a folder item type.
    /// </summary>
    public class ListVariableViewModel : ViewModelBaseTranslate
    {
        public ListVariableViewModel(IMOSVARIABLELIST_TYPE listType, FolderItemType folderItemType)
            : this(listType, folderItemType, -1)
        {
        }

        public ListVariableViewModel(IMOSVARIABLELIST_TYPE listType, FolderItemType folderItemType, int subType)
        {
            ListType = listType;
            FolderItemType = folderItemType;
            SubType = subType;
        }

        public IMOSVARIABLELIST_TYPE ListType { get; private set; }

        public FolderItemType FolderItemType { get; private set; }

        /// <summary>The sub kind of the list; -1 when none is given.</summary>
        public int SubType { get; private set; }
    }
}
