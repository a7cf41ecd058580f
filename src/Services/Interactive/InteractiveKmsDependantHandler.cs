using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Base for the design principles that build on a part definition: the preview draws the part
    /// definition that the principle names.
    /// </summary>
    public abstract class InteractiveKmsDependantHandler : AInteractiveHandler
    {
        public BaseInteracviteControlViewModel CreateControl1(Blende data)
        {
            return CreatePartDefinitionControl(data == null ? null : data.Kms);
        }

        public BaseInteracviteControlViewModel CreateControl1(CSide data)
        {
            return CreatePartDefinitionControl(data == null ? null : data.Kms);
        }

        public BaseInteracviteControlViewModel CreateControl1(Cabback data)
        {
            return CreatePartDefinitionControl(data == null ? null : data.Kms);
        }

        /// <summary>
        /// Like the part definition handler, the control is created and refreshed even without a
        /// record, which yields a null property list.
        /// </summary>
        private BaseInteracviteControlViewModel CreatePartDefinitionControl(string kms)
        {
            ImosGenPainterControlViewModel control = new ImosGenPainterControlViewModel("PARTDEFINITION");
            control.Refresh(kms == null ? null : new InteractiveControlProperty[]
            {
                new InteractiveControlProperty { Key = "NAME", Value = kms }
            });
            return control;
        }
    }
}
