/*
 * Tests the services that collect changes to variables and value sets and write them to the
 * in-memory IMOS and TRANSVAR tables on Save. It also tests the favourite list. Each test clears
 * the static table store at its start and end, because tables held there would otherwise carry
 * over between tests.
 */
using System.Linq;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.HelperClassen;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class VariableModelServicesTests
    {
        [Fact]
        public void VariableModelService_WritesInsertsUpdatesAndDeletes()
        {
            ImosTableStore.Clear();
            var table = ImosTableStore.Table("IMOS");
            table.AddRow("NAME", "H", "WERT", "720", "TYP", 1);
            table.AddRow("NAME", "B", "WERT", "600", "TYP", 1);
            var service = new VariableModelService();
            var h = new Imos(null); h.Read("H");
            var b = new Imos(null); b.Read("B");
            var t = new Imos(null) { Name = "T", Wert = "19", Typ = 1 };
            var unsaved = new Imos(null) { Name = "U" };

            h.Wert = "800";
            service.Track(h, EVariableTrackState.Update);
            service.Track(b, EVariableTrackState.Delete);
            service.Track(t, EVariableTrackState.Insert);
            // An update on a variable already tracked as an insert keeps the Insert state, so the
            // new row is still inserted on Save.
            service.Track(t, EVariableTrackState.Update);
            service.Track(unsaved, EVariableTrackState.Insert);
            // Deleting a variable that was only inserted and never saved drops it from tracking:
            // its state goes back to None and nothing is written for it.
            service.Track(unsaved, EVariableTrackState.Delete);
            Assert.True(service.IsChangedInsert);
            Assert.Equal(EVariableTrackState.Insert, service.GetState(t));
            Assert.Equal(EVariableTrackState.None, service.GetState(unsaved));
            service.Save();

            Assert.False(service.IsChanged);
            // After Save, H has its new value 800, B's row is gone, T is inserted with 19, and U
            // never reaches the table.
            Assert.Equal(new[] { "H:800", "T:19" }, table.Rows.Select(r => r["NAME"] + ":" + r["WERT"]).OrderBy(x => x));
            ImosTableStore.Clear();
        }

        [Fact]
        public void WertesatzModelService_UpdatesAddsAndRemovesValues()
        {
            ImosTableStore.Clear();
            var table = ImosTableStore.Table("TRANSVAR");
            table.AddRow("CODEWERT", "Oak", "FUER_VAR", "Color", "IMOSWERT", "brown");
            table.AddRow("CODEWERT", "Oak", "FUER_VAR", "Depth", "IMOSWERT", "19");
            var service = new WertesatzModelService();
            var color = new Transvar(null); color.Read("Oak", "Color");
            var depth = new Transvar(null); depth.Read("Oak", "Depth");
            color.Imoswert = "dark";
            // An empty Imoswert makes Save remove the Depth row. A Transvar with no row yet, such
            // as Width below, is added.
            depth.Imoswert = "";
            service.Track(color);
            service.Track(depth);
            service.Track(new Transvar(null) { Codewert = "Oak", Fuer_Var = "Width", Imoswert = "600" });
            service.Save();

            Assert.False(service.IsChanged);
            Assert.Equal(new[] { "Color:dark", "Width:600" }, table.Rows.Select(r => r["FUER_VAR"] + ":" + r["IMOSWERT"]).OrderBy(x => x));
            ImosTableStore.Clear();
        }

        [Fact]
        public void FavoriteList_KeepsTheLastChosenOnTop()
        {
            ImosTableStore.Clear();
            var favorites = new imosFavoriteList();

            favorites.SelectFavorite(FavoriteListType.Material, "Oak");
            favorites.SelectFavorite(FavoriteListType.Material, "Beech");
            // Choosing Oak again moves it back to the top without a duplicate, so the order is Oak
            // then Beech. The profile entry is kept in its own list.
            favorites.SelectFavorite(FavoriteListType.Material, "Oak");
            favorites.SelectFavorite(FavoriteListType.PROFILE, "P1");
            Assert.Equal(new[] { "Oak", "Beech" }, favorites.GetList(FavoriteListType.Material).Select(f => f.Name));

            Assert.True(favorites.RemoveFavourite(FavoriteListType.Material, "Oak"));
            // Remove returns true only while the entry is present, so the second call gives false.
            Assert.False(favorites.RemoveFavourite(FavoriteListType.Material, "Oak"));
            // Once the list is disabled, GetList gives an empty list, even for the profile entry
            // chosen earlier.
            favorites.Disabled = true;
            Assert.Empty(favorites.GetList(FavoriteListType.PROFILE));
            ImosTableStore.Clear();
        }
    }
}
