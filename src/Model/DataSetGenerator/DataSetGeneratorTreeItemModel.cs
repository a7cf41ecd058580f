/*
 * Tree node derived from FolderItem that wraps one column model. Alongside it, the node carries
 * the FROM expression, the join list and the name expression taken from its context. The
 * constructor receives every value at once, starts the node outside edit mode and picks its icon
 * from iType. Afterwards, the expressions and join list change through SetProperty, while
 * DataSetItem is replaced directly.
 */
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree;

namespace ElementManagerControl.Model.DataSetGenerator
{
    public class DataSetGeneratorTreeItemModel : FolderItem
    {
        private DataSetGeneratorItemColumnModel _set;
        private string _fromexpression;
        private string _nameexpression;
        private ObservableCollection<string> _joinswitchlist;

        /// <summary>
        /// The argument order differs from the fields: the fourth argument, _expressionname,
        /// becomes NameExpression. An iType of 0 gives the FOLDER_16 icon, and any other value
        /// gives EM_AUSGABEN_16.
        /// </summary>
        public DataSetGeneratorTreeItemModel(DataSetGeneratorItemColumnModel _datasetitem, string _from, ObservableCollection<string> _joins, string _expressionname, int iType)
        {
            // The constructor writes the backing fields directly, so no SetProperty call happens
            // during construction.
            _set = _datasetitem;
            _fromexpression = _from;
            // The caller's collection is stored by reference, so items the caller adds or removes
            // later also appear in this node's JoinsSwitchList.
            _joinswitchlist = _joins;
            _nameexpression = _expressionname;

            this.IsEditMode = false;

            if(iType == 0)
            { 
                this.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.FOLDER_16);
            }
            else
            {
                this.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_AUSGABEN_16);
            }
        }

        /// <summary>
        /// Unlike the other properties, the setter assigns the field without going through
        /// SetProperty.
        /// </summary>
        public DataSetGeneratorItemColumnModel DataSetItem
        {
            get
            {
                return _set;
            }
            set
            {
                _set = value;
            }
        }

        public string FromExpression
        {
            get { return _fromexpression; }
            set { SetProperty(ref _fromexpression, value, () => this.FromExpression); }
        }
        public string NameExpression
        {
            get { return _nameexpression; }
            set { SetProperty(ref _nameexpression, value, () => this.NameExpression); }
        }
        public ObservableCollection<string> JoinsSwitchList
        {
            get { return _joinswitchlist; }
            set { SetProperty(ref _joinswitchlist, value, () => this.JoinsSwitchList); }
        }
    }
}
