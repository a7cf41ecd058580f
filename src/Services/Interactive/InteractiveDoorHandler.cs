/*
 * Turns a Door record into an interactive painter control with a single NAME property, built and
 * cached on the first read of Control1. The name comes from two lookup services, first single
 * doors and then design principles. Each service is created lazily on first use and kept for the
 * handler's lifetime.
 */
using System;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Variables;

namespace ElementManagerControl.Services.Interactive
{
    using imos.Data.Services.Data;

    public class InteractiveDoorHandler : AInteractiveHandler
    {
        private Door _data;
        private BaseInteracviteControlViewModel _control1;

        /// <summary>
        /// These fields stay null until first use, so read them only through the KmsData and
        /// DoorSingData properties below, which create them.
        /// </summary>
        private KmsData _kmsData;
        private DoorSingData _doorSingData;

        public InteractiveDoorHandler(Door data)
        {
            _data = data;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }

        public BaseInteracviteControlViewModel CreateControl1(Door data)
        {
            var result = new ImosGenPainterControlViewModel("PARTDEFINITION");
            result.Refresh(GetPropertyList(data));

            return result;
        }

        public InteractiveControlProperty[] GetPropertyList(Door data)
        {
            // A null door gives a null property array, which CreateControl1 passes to Refresh
            // unchanged.
            InteractiveControlProperty[] result = null;
            if (data != null)
            {
                string name = GetValueName(data);
                result = new InteractiveControlProperty[]
                {
                    new InteractiveControlProperty() { Key = "NAME", Value = name }
                };
            }
            return result;
        }

        private String GetValueName(Door door)
        {
            // The name takes two lookups, door to single-door entry and then to design principle;
            // a missing entry at either step gives an empty name.
            DoorSing sing = DoorSingData.Get(door.Tuer_L);
            if (sing == null)
                return String.Empty;
            // The single-door entry's Kms field is the key for the design-principle lookup, and
            // that record's Name is what the control shows.
            Kms kms = KmsData.Get(sing.Kms);
            return kms != null ? kms.Name : String.Empty;
        }

        public KmsData KmsData
        {
            get { return _kmsData ?? (_kmsData = new KmsData()); }
        }

        public DoorSingData DoorSingData
        {
            get { return _doorSingData ?? (_doorSingData = new DoorSingData()); }
        }
    }
}
