/*
 * Resolves door variables: a value naming an existing door is classified as Door and loaded from
 * DoorData, and any other value is treated as Doorimosinfo and read from ImosDoorInfoData. Both
 * services are created on first use and can be replaced through their setters.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Constraints;

namespace ElementManagerControl.Services.Variables
{
    public class TuerVariableHandler : AVariableHandler
    {   private IDoorData _doorData;
        public IDoorData DoorData
        {
            get
            {
                return _doorData ?? (_doorData = new imos.Data.Services.Data.DoorData());
            }
            set
            {
                _doorData = value;
            }
        }

        private IImosDoorInfoData _imosDoorInfoData;
        public IImosDoorInfoData ImosDoorInfoData
        {
            get
            {
                return _imosDoorInfoData ?? (_imosDoorInfoData = new ImosDoorInfoData());
            }
            set
            {
                _imosDoorInfoData = value;
            }
        }

        public override EnumShare.SelectedObjItemType GetSelectedItemType(string wert)
        {
            // A null value is classified without querying DoorData.
            if(wert == null || !DoorData.Exists(wert))
            {
                return EnumShare.SelectedObjItemType.Doorimosinfo;
            }
            return EnumShare.SelectedObjItemType.Door;
        }
        
        public override IimosData GetData(string wert)
        {
            IDoor tuerDat = DoorData.Get(wert);
            // An empty Name counts as not found and triggers the ImosDoorInfoData lookup;
            // DoorData.Get must return a non-null object here.
            if (!string.IsNullOrEmpty(tuerDat.Name))
            {
                return tuerDat;
            }
            return ImosDoorInfoData.Get(wert);
        }
    }
}
