/*
 * Turns a Cabin record into an interactive painter control that shows a single NAME property. The
 * first read of Control1 runs CreateControl1, which builds the view model, fills it from
 * GetPropertyList and caches it. GetNameValue supplies the name. Traverse-type cabins take a
 * design-principle name from their traverse record, and all other cabins use their own Kms value.
 * The traverse lookup service is created lazily and kept for the handler's lifetime.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Services.Data;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data.Model.Variables;

namespace ElementManagerControl.Services.Interactive
{
    public class InteractiveCabinHandler : AInteractiveHandler
    {
        private Cabin _data;
        private BaseInteracviteControlViewModel _control1;
        private TraverseData _traverseData;

        public InteractiveCabinHandler(Cabin data)
        {
            _data = data;
        }
        
        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }

        public BaseInteracviteControlViewModel CreateControl1(Cabin data)
        {
            var result = new ImosGenPainterControlViewModel("PARTDEFINITION");
            result.Refresh(GetPropertyList(data));

            return result;
        }

        public InteractiveControlProperty[] GetPropertyList(Cabin data)
        {
            // A null cabin yields a null array rather than an empty one, and CreateControl1 passes
            // that null on to Refresh.
            InteractiveControlProperty[] result = null;
            if (data != null)
            {
                string name = GetNameValue(data);
                result = new InteractiveControlProperty[]
                {
                    new InteractiveControlProperty() { Key = "NAME", Value = name }
                };
            }
            return result;
        }

        public TraverseData TraverseData
        {
            get { return _traverseData ?? (_traverseData = new TraverseData()); }
        }
        
        private string GetNameValue(Cabin data)
        {
            string result = string.Empty;
            if (data.Konsttyp == EinzelteilePropertyGridViewModel.TRAVERSE)
            {
                // Traverse data is looked up by the cabinet's name; a missing traverse gives an
                // empty name.
                Traverse traverse = TraverseData.Get(data.Name);

                // The front value wins over the back one. If Kms_Vorne is empty and Kms_Hinten is
                // set, the back value is used. If both are empty, or there is no traverse, the
                // name stays empty.
                if (traverse != null && !string.IsNullOrEmpty(traverse.Kms_Vorne))
                {
                    result = traverse.Kms_Vorne;
                }
                else if (traverse != null && !string.IsNullOrEmpty(traverse.Kms_Hinten))
                {
                    result = traverse.Kms_Hinten;
                }
            }
            else
            {
                result = data.Kms;
            }

            return result;
        }
    }
}
