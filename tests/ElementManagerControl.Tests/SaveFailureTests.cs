using System;
using ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements;
using imos.Data.Model.Basisdaten;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>A save whose insert fails tells its caller so.</summary>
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
    }
}
