using System.Collections.Generic;
using System.Linq;
using EnumShare;
using imos.Data;
using imos.Data.Model.Variables;
using ElementManagerControl.Services.Message;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content
{
    /// <summary>
    /// The variables panel of an editor: the variable list of one kind, shown under a folder item type.
    /// </summary>
    public class ListVariableViewModel : ViewModelBaseTranslate
    {
        private IImos _selectedVariable;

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

        /// <summary>The variables (table IMOS) of the list's type, by name.</summary>
        public IEnumerable<IImos> Variables
        {
            get
            {
                ISQLConnect sqlConnect;
                imos.MVVMHelper.ServiceLocator.TryResolve(out sqlConnect);
                return new ImosCollection(sqlConnect).GetimosDataCollection(new WhereTemplate { ID = "TYP", Value = (int)ListType }).OrderBy(v => v.Name).ToList();
            }
        }

        /// <summary>The chosen variable; the record its value names is selected in the editor's tree.</summary>
        public IImos SelectedVariable
        {
            get { return _selectedVariable; }
            set
            {
                SetProperty(ref _selectedVariable, value, () => SelectedVariable);
                if (value != null && _messageBroker != null)
                    _messageBroker.TryReceive<IFindAndSelectFolderItemMessage>(new FindAndSelectFolderItemMessage { Name = value.Wert, SelModeVariable = true });
            }
        }
    }
}
