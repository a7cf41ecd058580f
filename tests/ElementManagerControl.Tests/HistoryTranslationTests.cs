/*
 * Checks HistoryTranslation in both directions. GetRight classifies a record or a favourite list
 * type, and GetLeft maps a selected object type back to a favourite list type.
 */
using System;
using ElementManagerControl.HelperClassen;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class HistoryTranslationTests
    {
        [Fact]
        public void GetRight_ClassifiesARecordAndAFavouriteType()
        {
            string name = "D1";
            // A Door record maps to Door, and a null record gives null.
            Assert.Equal(SelectedObjItemType.Door, HistoryTranslation.GetRight(new Door(null), ref name));
            Assert.Null(HistoryTranslation.GetRight(null, ref name));
            Assert.Equal(SelectedObjItemType.Kms, HistoryTranslation.GetRight(FavoriteListType.KmsModule));
        }

        [Fact]
        public void GetLeft_KnowsSevenTypes_UndefinedIsNull_OthersThrow()
        {
            Assert.Equal(FavoriteListType.Autotuer, HistoryTranslation.GetLeft(SelectedObjItemType.Autotuer));
            Assert.Null(HistoryTranslation.GetLeft(SelectedObjItemType.Undefined));
            // Undefined gives null, but Material has no favourite list type here and throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => HistoryTranslation.GetLeft(SelectedObjItemType.Material));
        }
    }
}
