/*
 * Tests the variable handlers made by VariableHandlerFactory: the floor handler maps a variable's
 * value to its CABIN row and its dialog item type, and any other variable type gets the null
 * handler. The floor test registers an SQL connection and seeds CABIN before creating the handler,
 * then clears the shared table store so the next test starts empty.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Variables;
using EnumShare;
using imos.Data;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class VariableHandlerTests
    {
        [Fact]
        public void FloorHandler_ResolvesTheValueToItsCabinAndDialog()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ImosTableStore.Table("CABIN").AddRow("NAME", "Shelf", "KONSTTYP", (int)BODEN_KONST_TYPE.EINLEGEBODEN);
            var handler = new VariableHandlerFactory().Create(IMOSVARIABLELIST_TYPE.BODEN);

            var variable = new Imos(null) { Name = "FloorVar", Wert = "Shelf" };
            Assert.Equal("Shelf", ((Cabin)handler.GetData(variable)).Name);
            Assert.Equal(SelectedObjItemType.Insertbottom, handler.GetSelectedItemType(variable));
            // A null value gives the Transbase item type. A name with no CABIN row gives a cabin
            // with an empty name, not a null result.
            Assert.Equal(SelectedObjItemType.Transbase, handler.GetSelectedItemType((string)null));
            Assert.Equal("", ((Cabin)handler.GetData("None")).Name);
            ImosTableStore.Clear();
        }

        [Fact]
        public void Factory_GivesTheNullHandlerForOtherTypes()
        {
            var handler = new VariableHandlerFactory().Create(IMOSVARIABLELIST_TYPE.GS_CHAR);

            Assert.IsType<NullVariableHandler>(handler);
            Assert.Null(handler.GetData("x"));
            // The string overload of GetData returns null, while the IimosData overload throws.
            Assert.Throws<System.NotImplementedException>(() => handler.GetData((IimosData)null));
        }
    }
}
