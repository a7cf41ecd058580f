/*
 * Checks conversions between folder item types, selected object types and favourite list types.
 * This includes a mapping that is not one-to-one, a case that throws, and a lookup in the
 * KMSFOLDER table by record name.
 */
using ElementManagerControl.HelperClassen;
using EnumShare;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class EnumConverterTests
    {
        [Fact]
        public void FolderTypes_MapToSelectedTypesAndBack()
        {
            // Both the trash and the history folder map to ProcFolder, so mapping back yields
            // PrFolderHistory rather than the trash type.
            Assert.Equal(SelectedObjItemType.ProcFolder, EnumConverter.SelectedItemTypeByFolderItemType(FolderItemType.PrFolderTrash));
            Assert.Equal(FolderItemType.PrFolderHistory, EnumConverter.TryFolderItemTypeBySelectedItemType(SelectedObjItemType.ProcFolder));
            Assert.Equal(SelectedObjItemType.Material, EnumConverter.SelectedItemTypeByImosfavoritelistType(FavoriteListType.Material));
            // Undefined has no favourite list type, so the conversion throws
            // EnumConverterException.
            Assert.Throws<EnumConverterException>(() => EnumConverter.ImosfavoritelistTypeBySelectedItemType(SelectedObjItemType.Undefined));
        }

        [Fact]
        public void NamedProductItem_TakesItsTypeFromTheKmsFolders()
        {
            ImosTableStore.Clear();
            ImosTableStore.Table("KMSFOLDER").AddRow("NAME", "Shelf", "TYPE", (int)FolderItemType.KmsFolderProductItem);

            // A product item named in KMSFOLDER takes that row's type. An unknown name falls back
            // to ProductItem.
            Assert.Equal(FolderItemType.KmsFolderProductItem, EnumConverter.TryFolderItemTypeBySelectedItemType(SelectedObjItemType.ProductItem, "Shelf"));
            Assert.Equal(FolderItemType.ProductItem, EnumConverter.TryFolderItemTypeBySelectedItemType(SelectedObjItemType.ProductItem, "Unknown"));
            ImosTableStore.Clear();
        }
    }
}
