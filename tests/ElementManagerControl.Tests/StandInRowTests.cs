/*
 * Checks that pages write rows to ImosTableStore in the shape the data layer reads back. A
 * workstep saved under a new name becomes a second row with the next ID. A machine's attribute
 * values are read for M1 and copied to M2 on SaveAs. The store is cleared in the constructor and
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using imos.Data;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The pages write and read the rows of the host's database as its records key them.</summary>
    public class StandInRowTests : IDisposable
    {
        public StandInRowTests() => ImosTableStore.Clear();

        public void Dispose() => ImosTableStore.Clear();

        private static List<Dictionary<string, object>> Rows(string table) => ImosTableStore.Table(table).Select();

        [Fact]
        public void WorkstepSaveAs_InsertsTheLoadedStepAsANewRow()
        {
            ImosTableStore.Table("WORKSTEP").AddRow("ID", 1, "NAME", "Saw");
            var page = new ArbeitsschrittePropertyGridViewModel { Workstep = new Workstep(null) };
            page.Workstep.Read(new WhereTemplate { ID = "NAME", Value = "Saw" });

            page.SaveAs("Saw 2");

            // The copy gets ID 2, one past the loaded step's ID 1, and the original row stays.
            Assert.Equal(new object[] { 1, 2 }, Rows("WORKSTEP").Select(r => r["ID"]));
            Assert.Equal("Saw 2", Rows("WORKSTEP")[1]["NAME"]);
        }

        [Fact]
        public void MachineParameters_ComeBack_AndSaveAsCopiesThemToTheNewMachine()
        {
            ImosTableStore.Table("CAMDLMACHINEATTRNAME").AddRow("ATTRIBUTE", "SPEED").AddRow("ATTRIBUTE", "DEPTH");
            ImosTableStore.Table("CAMDLMACHINEATTRVALUE").AddRow("MACHINE", "M1", "ATTRIBUTE", "SPEED", "ATTRVALUE", "12").AddRow("MACHINE", "M1", "ATTRIBUTE", "DEPTH", "ATTRVALUE", "3");
            var page = new CAMMachineAttributeListViewModel("M1", "");
            page.FillPropertyGrid(null);

            page.SaveAs("M2");

            Assert.Equal(new[] { "SPEED=12", "DEPTH=3" }, new imos.Data.Model.PXM.CamDlMachineAttrValueCollection(null, "M2").GetimosDataCollection().Select(v => v.Attribute + "=" + v.AttrValue));
            // There are two rows for M1 plus the two copied for M2.
            Assert.Equal(4, Rows("CAMDLMACHINEATTRVALUE").Count);
        }
    }
}
