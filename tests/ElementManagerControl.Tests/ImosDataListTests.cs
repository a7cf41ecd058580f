/*
 * Checks that imosDataList builds each list once and returns the cached list until DeleteList. It
 * also checks that the legacy and current variable type lists differ.
 */
using System.Linq;
using ElementManagerControl.HelperClassen;
using imos.Data;
using WPFFramework.HelperClassen;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class ImosDataListTests
    {
        [Fact]
        public void GetList_BuildsTheMachineListFromTheRecordsOnce()
        {
            ImosTableStore.Clear();
            ImosTableStore.Table("CAMDLMACHINE").AddRow("MACHINE", "Router");
            ImosTableStore.Table("CAMDLMACHINE").AddRow("MACHINE", "Saw");
            var dataList = new imosDataList();

            var machines = dataList.GetList(IMOSDATALIST_TYPE.CAM_MACHINE);
            Assert.Equal(new[] { "Router", "Saw" }, machines.Select(m => m.Name));

            // Drill is added after the first build, so the cached list is returned unchanged. Only
            // the rebuild after DeleteList shows three machines.
            ImosTableStore.Table("CAMDLMACHINE").AddRow("MACHINE", "Drill");
            Assert.Same(machines, dataList.GetList(IMOSDATALIST_TYPE.CAM_MACHINE));
            dataList.DeleteList(IMOSDATALIST_TYPE.CAM_MACHINE);
            Assert.Equal(3, dataList.GetList(IMOSDATALIST_TYPE.CAM_MACHINE).Count);
            ImosTableStore.Clear();
        }

        [Fact]
        public void GetList_KeepsTheLegacyVariableTypesApart()
        {
            var dataList = new imosDataList();

            var legacy = dataList.GetList(IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE_LEGACY);
            var current = dataList.GetList(IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE);

            // The ERROR type's key, its byte value as a string, is in the legacy list but not in
            // the current one.
            Assert.Contains(legacy, e => e.Key == ((byte)IMOSVARIABLELIST_TYPE.ERROR).ToString());
            Assert.DoesNotContain(current, e => e.Key == ((byte)IMOSVARIABLELIST_TYPE.ERROR).ToString());
            // The current variable type list is cached as well.
            Assert.Same(current, dataList.GetList(IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE));
        }
    }
}
