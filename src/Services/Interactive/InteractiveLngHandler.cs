using System;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Langteile;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Preview handler for the four long-part kinds (plinth, worktop, light strip, cornice): the
    /// strip control that the long-part pages show, filled from the record.
    /// </summary>
    public class InteractiveLngHandler : AInteractiveHandler
    {
        private ILng _data;
        private BaseInteracviteControlViewModel _control1;

        public InteractiveLngHandler(ILng data)
        {
            _data = data;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }

        /// <summary>
        /// Like the long-part pages, the control is told whether the part is a plinth.
        /// </summary>
        public BaseInteracviteControlViewModel CreateControl1(ILng data)
        {
            LeisteLangteileControlViewModel control = new LeisteLangteileControlViewModel(data is LngSockl);
            // A preview: no page takes the changes of a click.
            control.DisableIC = true;
            if (data != null)
            {
                control.Refresh(GetPropertyList(data));
            }
            return control;
        }

        /// <summary>
        /// The same keys as the long-part pages send; STUTZEN is 1 when a support part is named.
        /// </summary>
        public InteractiveControlProperty[] GetPropertyList(ILng data)
        {
            return new InteractiveControlProperty[]
            {
                new InteractiveControlProperty { Key = "UBERG_VOLI", Value = data.Uberg_Voli },
                new InteractiveControlProperty { Key = "UBERG_HILI", Value = data.Uberg_Hili },
                new InteractiveControlProperty { Key = "UBERG_HIRE", Value = data.Uberg_Hire },
                new InteractiveControlProperty { Key = "UBERG_VORE", Value = data.Uberg_Vore },
                new InteractiveControlProperty { Key = "UBERG_KONT", Value = data.Uberg_Kont },
                new InteractiveControlProperty { Key = "BAUART", Value = data.Bauart },
                new InteractiveControlProperty { Key = "STUTZEN", Value = String.IsNullOrEmpty(data.Kms_Stz) ? 0 : 1 }
            };
        }
    }
}
