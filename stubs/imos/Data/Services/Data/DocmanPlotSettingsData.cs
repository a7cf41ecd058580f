// Stand-in for imos.Data.Services.Data.DocmanPlotSettingsData: reads the page setups offered for a layout name (table DOCMANPLOTSETTINGS).
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DocmanPlotSettingsData
    {
        public IEnumerable<IDocmanPlotSettings> GetList(string lName)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return ImosTableStore.Table("DOCMANPLOTSETTINGS").Select(ImosDataBase.Where("LNAME", lName)).Select(row =>
            {
                var record = new DocmanPlotSettings(sqlConnect);
                record.Fill(row);
                return (IDocmanPlotSettings)record;
            }).ToList();
        }
    }
}
