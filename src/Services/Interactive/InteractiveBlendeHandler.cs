/*
 * Holds a Blende record and builds its interactive control through the inherited CreateControl1
 * the first time Control1 is read. It then returns that same cached control on every later read.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.Interactive
{
    public class InteractiveBlendeHandler : InteractiveKmsDependantHandler
    {
        private Blende _data;
        private BaseInteracviteControlViewModel _control1;

        public InteractiveBlendeHandler(Blende data)
        {
            _data = data;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }
    }
}
