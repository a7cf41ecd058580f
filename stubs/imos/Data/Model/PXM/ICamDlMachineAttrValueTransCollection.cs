// Stand-in for imos.Data.Model.PXM.ICamDlMachineAttrValueTransCollection: the list of CAMDLMACHINEATTRVALUETRANS rows (see CamDlMachineAttrValueTransCollection).
using System.Collections.ObjectModel;

namespace imos.Data.Model.PXM
{
    public interface ICamDlMachineAttrValueTransCollection
    {
        ObservableCollection<ICamDlMachineAttrValueTrans> GetimosDataCollection(params WhereTemplate[] where);
    }
}
