/*
 * Bindable model for one generated data set. Its binding fields are an XML name, a definition
 * name, a description, an initial expression and a list of group column models. Its generation
 * fields are BeginSelect, CompileFrom, CompileJoins, EndSelect and GenerateExpression. This type
 * only holds these values: nothing in it fills the generation fields or combines them into
 * GenerateExpression. Every property is set through SetProperty, and the empty constructor leaves
 * all fields null.
 */
using imos.MVVMHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElementManagerControl.Model.DataSetGenerator
{
    public class DataSetGeneratorItemModel : ViewModelBase 
    {
        // Binding

        private string _xmlname;
        private string _defname;
        private string _description;
        private string _initialexpression;
        /// <summary>
        /// Null until assigned, like the other collections here. Callers must set ItemList before
        /// adding groups.
        /// </summary>
        private ObservableCollection<DataSetGeneratorItemGroupColumnModel> _itemlist;

        // Generation

        private string _beginselect;
        private string _compilefrom;
        /// <summary>
        /// A plain Dictionary has no change notification. Replacing the whole dictionary goes
        /// through SetProperty, but editing entries in place raises nothing.
        /// </summary>
        private Dictionary<string, string> _compilejoins;
        private string _endselect;
        private string _generateexpression;

        public DataSetGeneratorItemModel()
        {

        }

        public string XMLName
        {
            get { return _xmlname; }
            set { SetProperty(ref _xmlname, value, () => this.XMLName); }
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
        /// <summary>
        /// The property is spelled InitalExpression while its field is _initialexpression. Bindings
        /// and callers must use the property's spelling.
        /// </summary>
        public string InitalExpression
        {
            get { return _initialexpression; }
            set { SetProperty(ref _initialexpression, value, () => this.InitalExpression); }
        }
        public ObservableCollection<DataSetGeneratorItemGroupColumnModel> ItemList
        {
            get { return _itemlist; }
            set { SetProperty(ref _itemlist, value, () => this.ItemList); }
        }
        public string BeginSelect
        {
            get { return _beginselect; }
            set { SetProperty(ref _beginselect, value, () => this.BeginSelect); }
        }
        public string CompileFrom
        {
            get { return _compilefrom; }
            set { SetProperty(ref _compilefrom, value, () => this.CompileFrom); }
        }
        public Dictionary<string, string> CompileJoins
        {
            get { return _compilejoins; }
            set { SetProperty(ref _compilejoins, value, () => this.CompileJoins); }
        }
        public string EndSelect
        {
            get { return _endselect; }
            set { SetProperty(ref _endselect, value, () => this.EndSelect); }
        }
        public string GenerateExpression
        {
            get { return _generateexpression; }
            set { SetProperty(ref _generateexpression, value, () => this.GenerateExpression); }
        }
    }
}
