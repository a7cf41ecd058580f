using System.IO;
using System.Linq;
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>
    /// A field's choice is written through IsChanged, whose change notice names the PresentationCore
    /// brush BackgroundColor: Mono can't run it, so only what the field reads is tested here.
    /// </summary>
    public class DataTypeFieldGeneratorTests
    {
        [Fact]
        public void DimAttribute_ListsTheDimFilesNamesAndShowsTheRecordsValue()
        {
            string dimFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".akr");
            File.WriteAllText(dimFile, "SECTION SECT_BT_DIM,\nNAME Front,\nNAME Back,\nEOS,\n");
            var settings = new DictionarySettings();
            settings.Values["IMOSPATH_DIM_DATEI"] = dimFile;
            ServiceLocator.Add<IApplicationSettings>(settings);
            var attribute = new DocmanFuncAttr(null) { Attribute = "Dimensioning", AttrValue = "Back" };
            // As the document manager's attribute group makes its fields.
            var generator = new DocmanFuncAttrDataTypeFieldGenerator { ValueField = "AttrValue", ValueTranslationsKey = "Plot", FavoriteHandler = new EmFavoriteHandler() };

            var field = (ComboBoxAndButtonPropertyViewModel)generator.GenerateField("Dimensioning", (int)CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DIM, attribute);
            ServiceLocator.Remove<IApplicationSettings>();
            File.Delete(dimFile);

            Assert.Equal(new[] { "Front", "Back" }, field.Items.Select(i => i.Name));
            Assert.Equal("Back", field.SelectedItem.Name);
        }
    }
}
