using System.ComponentModel;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Preview handler for a linear division: the division drawing of the handler's formula over
    /// its length. A length changed in the drawing goes back to the handler.
    /// </summary>
    public class InteractiveLinDivHandler : AInteractiveHandler
    {
        private ILinDivHandler _linDivHandler;
        private LinearDivisionControlViewModel _control1;

        public InteractiveLinDivHandler(ILinDivHandler linDivHandler)
        {
            _linDivHandler = linDivHandler;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_linDivHandler)); }
        }

        public LinearDivisionControlViewModel CreateControl1(ILinDivHandler linDivHandler)
        {
            LinearDivisionControlViewModel control = new LinearDivisionControlViewModel(new imosGenDLLPainterWrapper());
            control.Formular = linDivHandler.Formular;
            control.Length = linDivHandler.Length;
            control.PropertyChanged += Control_PropertyChanged;
            return control;
        }

        private void Control_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Length")
            {
                _linDivHandler.Length = _control1.Length;
            }
        }
    }
}
