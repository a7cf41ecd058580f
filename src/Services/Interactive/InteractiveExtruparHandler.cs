/*
 * Shows an Extrupar record as a preview. Control1 builds the painter control on first read and
 * keeps it. CreateControl1 creates that control and refreshes it with the property list from
 * GetPropertyList, which holds only the record's name.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Bauteile;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Preview handler for a part record of the machining parts (MVK): the part definition drawing of the record's name.
    /// </summary>
    public class InteractiveExtruparHandler : AInteractiveHandler
    {
        private Extrupar _data;
        private BaseInteracviteControlViewModel _control1;

        public InteractiveExtruparHandler(Extrupar data)
        {
            _data = data;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            // The control is built once, on first access, and every later read returns the same
            // instance.
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }

        public BaseInteracviteControlViewModel CreateControl1(Extrupar data)
        {
            ImosGenPainterControlViewModel control = new ImosGenPainterControlViewModel("PARTDEFINITION");
            control.Refresh(GetPropertyList(data));
            return control;
        }

        public InteractiveControlProperty[] GetPropertyList(Extrupar data)
        {
            // A null record leaves the result null. CreateControl1 still passes that null to
            // Refresh, so the control is created anyway, without properties.
            InteractiveControlProperty[] result = null;
            if (data != null)
            {
                result = new InteractiveControlProperty[]
                {
                    new InteractiveControlProperty { Key = "NAME", Value = data.Name }
                };
            }
            return result;
        }
    }
}
