using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Preview handler for a back panel record; building the control is left to the shared
    /// design-principle base class.
    /// </summary>
    public class InteractiveCabbackHandler : InteractiveKmsDependantHandler
    {
        private Cabback _data;
        private BaseInteracviteControlViewModel _control1;

        public InteractiveCabbackHandler(Cabback data)
        {
            _data = data;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }
    }
}
