/*
 * Bindable model for a group of columns. It holds its own name, description and expression, a
 * FromExpression, a list of join strings and the DataSetGeneratorItemColumnModel entries it
 * contains. Every property is set through SetProperty with an expression naming the property. The
 * constructor creates nothing, so all fields start null.
 */
using imos.MVVMHelper;
using System.Collections.ObjectModel;

namespace ElementManagerControl.Model.DataSetGenerator
{
    public class DataSetGeneratorItemGroupColumnModel : ViewModelBase
    {
        // Binding
        private string _defname;
        private string _description;
        private string _expression;
        private string _fromexpression;
        /// <summary>
        /// Null until assigned. A collection must be set before items can be added to it.
        /// </summary>
        private ObservableCollection<string> _joinswitchlist;
        private ObservableCollection<DataSetGeneratorItemColumnModel> _columnlist;

        public DataSetGeneratorItemGroupColumnModel()
        {

        }

        public string DefinitionName
        {
            get { return _defname; }
            set { SetProperty(ref _defname, value, () => this.DefinitionName); }
        }
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value, () => this.Description); }
        }
        public string Expression
        {
            get { return _expression; }
            set { SetProperty(ref _expression, value, () => this.Expression); }
        }
        public string FromExpression
        {
            get { return _fromexpression; }
            set { SetProperty(ref _fromexpression, value, () => this.FromExpression); }
        }
        public ObservableCollection<string> JoinsSwitchList
        {
            get { return _joinswitchlist; }
            set { SetProperty(ref _joinswitchlist, value, () => this.JoinsSwitchList); }
        }
        /// <summary>
        /// Replacing the collection goes through SetProperty. Adding to or removing from an
        /// existing ObservableCollection raises only that collection's own CollectionChanged.
        /// </summary>
        public ObservableCollection<DataSetGeneratorItemColumnModel> ColumnList
        {
            get { return _columnlist; }
            set { SetProperty(ref _columnlist, value, () => this.ColumnList); }
        }
    }
}
