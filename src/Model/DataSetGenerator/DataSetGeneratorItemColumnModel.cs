/*
 * Bindable holder for one column definition: a name, a description, an expression text and an
 * integer constraint. Each property keeps a backing field and sets it through SetProperty, passing
 * an expression that names the property.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Model.DataSetGenerator
{
    public class DataSetGeneratorItemColumnModel : ViewModelBase
    {
        // Binding
        private string _defname;
        private string _description;
        private string _expression;
        /// <summary>
        /// No setter checks its value. Constraint accepts any int and is 0 until it is set.
        /// </summary>
        private int _constraint;

        public DataSetGeneratorItemColumnModel()
        {

        }

        public string DefinitionName
        {
            get { return _defname; }
            set { SetProperty(ref _defname, value, ()=> this.DefinitionName); }
        }
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value, () => this.Description); }
        }
        public string Expression
        {
            get { return _expression; }
            set { SetProperty(ref _expression, value, ()=>this.Expression); }
        }
        public int Constraint
        {
            get { return _constraint; }
            set { SetProperty(ref _constraint, value, ()=>this.Constraint); }
        }
    }
}
