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

            Assert.Equal(new object[] { 1, 2 }, Rows("WORKSTEP").Select(r => r["ID"]));
            Assert.Equal("Saw 2", Rows("WORKSTEP")[1]["NAME"]);
        }

        // AdressenPropertyGridViewModel does not load under Mono (VTable): its SaveData and SaveAs
        // are followed on the record as they call it.
        [Fact]
        public void AdressSave_ChangesOnlyItsOwnRow_AndSaveAsAddsOne()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            ImosTableStore.Table("ADRESS").AddRow("ID", a, "NAMESAVEAS", "A", "ORT", "Bonn").AddRow("ID", b, "NAMESAVEAS", "B", "ORT", "Köln");
            var adress = new Adress(null);
            adress.Read(new WhereTemplate { ID = "ID", Value = a.ToString() });
            adress.Ort = "Berlin";
            adress.Name = string.Empty;
            adress.Update();
            adress.Id = Guid.NewGuid();
            adress.NameSaveAs = "C";

            Assert.Equal(1, adress.Insert());
            Assert.Equal(new[] { "Berlin", "Köln", "Berlin" }, Rows("ADRESS").Select(r => (string)r["ORT"]));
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
            Assert.Equal(4, Rows("CAMDLMACHINEATTRVALUE").Count);
        }

        // ArtikelPropertyGridViewModel does not load under Mono (VTable): its SaveAs is followed on the record.
        [Fact]
        public void ArticleSaveAs_RenamesTheRowItWasReadFrom()
        {
            ImosTableStore.Table("ARTICLES").AddRow("NAME", "A", "MAIN_NAME", "A").AddRow("NAME", "B", "MAIN_NAME", "B");
            var article = new imos.Data.Model.Artikel.Articles(null);
            article.Read("A");
            article.Name = article.Main_Name = "C";

            Assert.Equal(1, article.Update());
            Assert.Equal(new[] { "C", "B" }, Rows("ARTICLES").Select(r => (string)r["MAIN_NAME"]));
        }
    }
}
