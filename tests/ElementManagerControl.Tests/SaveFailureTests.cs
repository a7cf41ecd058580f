using System;
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>A save whose insert fails, or whose rows fail to be written, tells its caller so.</summary>
    public class SaveFailureTests
    {
        /// <summary>A file name part whose insert fails, as on a database error.</summary>
        private class FailingBarcodeFileNameAttr : BarcodeFileNameAttr
        {
            public FailingBarcodeFileNameAttr() : base(null) { }

            public override int Insert()
            {
                throw new InvalidOperationException("insert failed");
            }
        }

        [Fact]
        public void BarcodeFileNamePart_SaveAs_ReportsAFailedInsert()
        {
            var part = new BarcodeFileNameItemViewModel(new FailingBarcodeFileNameAttr(), 10250);

            Assert.False(part.SaveAs("P1"));
        }

        /// <summary>A barcode content part whose insert fails, as on a database error.</summary>
        private class FailingBarcodeContentAttr : BarcodeContentAttr
        {
            public FailingBarcodeContentAttr() : base(null) { }

            public override int Insert()
            {
                throw new InvalidOperationException("insert failed");
            }
        }

        [Fact]
        public void BarcodeContentRows_SaveAs_ReportsAFailedInsert()
        {
            ImosTableStore.Clear();
            try
            {
                var grid = new BarcodeContentCollectionGridViewModel(new BarcodeLayouts(null) { Name = "P1" });
                grid.FileNameCollection.Add(new BarcodeContentItemViewModel(new FailingBarcodeContentAttr(), 10250, 0));

                Assert.False(grid.SaveAs("P2"));
            }
            finally
            {
                ImosTableStore.Clear();
            }
        }
    }
}
