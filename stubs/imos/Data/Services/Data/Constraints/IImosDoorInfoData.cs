// Stand-in for imos.Data.Services.Data.Constraints.IImosDoorInfoData: reads the door infos (table of Imosdoorsinfo).
namespace imos.Data.Services.Data.Constraints
{
    public interface IImosDoorInfoData
    {
        /// <summary>The door info of that name; a record with empty fields when there is none.</summary>
        IimosData Get(string name);
    }
}
