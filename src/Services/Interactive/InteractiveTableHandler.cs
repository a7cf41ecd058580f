/*
 * Two handlers build a painter control for a record. Each creates an
 * ImosGenPainterControlViewModel with the PARTDEFINITION key, fills it with key/value properties
 * taken from the record, and caches it as Control1 on first read. The Kms handler passes only the
 * name, while the KmsDataModel handler also passes Sampdim_X, Sampdim_Y and Planname.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Base;
using imos.Data.Model.Bauteile;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Interactive
{
    public class InteractiveKmsHandler : AInteractiveHandler
    {       
        private Kms _data;
        public InteractiveKmsHandler(Kms data)
        {
            _data =  data;            
        }              

        private BaseInteracviteControlViewModel _control1;
        public override BaseInteracviteControlViewModel Control1
        {
            get
            {
                // Creation yields a non-null control unless it throws, so after the first
                // successful read the same control is reused.
                return _control1 ?? (_control1 = CreateControl1(_data));
            }
        }

        public BaseInteracviteControlViewModel CreateControl1(Kms data)
        {
            // Refresh runs before the control is returned, so the first read of Control1 already
            // holds the properties.
            ImosGenPainterControlViewModel control = new ImosGenPainterControlViewModel("PARTDEFINITION");
            control.Refresh(GetPropertyList(data));
            return control;
        }

        public InteractiveControlProperty[] GetPropertyList(Kms data)
        {
            // A null record yields a null array rather than an empty one, and that null is what
            // Refresh receives.
            InteractiveControlProperty[] result = null;
            
            if(data != null)
            {
                result = new InteractiveControlProperty[]
                {
                    new InteractiveControlProperty{ Key="NAME", Value = data.Name}             
                };
            }

            return result;
        }
    }


    public class InteractiveKmsDataModelHandler : AInteractiveHandler
    {
        private KmsDataModel _data;
        public InteractiveKmsDataModelHandler(KmsDataModel data)
        {
            _data = data;
        }

        private BaseInteracviteControlViewModel _control1;
        public override BaseInteracviteControlViewModel Control1
        {
            get
            {
                return _control1 ?? (_control1 = CreateControl1(_data));
            }
        }

        public BaseInteracviteControlViewModel CreateControl1(KmsDataModel data)
        {
            ImosGenPainterControlViewModel control = new ImosGenPainterControlViewModel("PARTDEFINITION");
            control.Refresh(GetPropertyList(data));
            return control;
        }

        public InteractiveControlProperty[] GetPropertyList(KmsDataModel data)
        {
            InteractiveControlProperty[] result = null;
            if (data != null)
            {
                // Each value is read through a cast to Kms, and the array order is NAME,
                // SAMPDIM_X, SAMPDIM_Y, PLANNAME.
                result = new InteractiveControlProperty[]
                {
                    new InteractiveControlProperty{ Key="NAME", Value = ((Kms)data).Name},
                    new InteractiveControlProperty{ Key="SAMPDIM_X", Value = ((Kms)data).Sampdim_X},
                    new InteractiveControlProperty{ Key="SAMPDIM_Y", Value = ((Kms)data).Sampdim_Y},
                    new InteractiveControlProperty{ Key="PLANNAME", Value = ((Kms)data).Planname}
                };

            }

            return result;
        }
    }  
}
