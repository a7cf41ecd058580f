/*
 * Checks the interactive preview handlers against records seeded in ImosTableStore. Each test
 * reads or builds a record, wraps it in a handler and reads the NAME parameter that the handler's
 * painter draws. The constructor seeds the KMS, DOORSING, DOOR and BLENDE tables before each test
 * and Dispose clears them, so every test starts from the same rows. The factory test goes through
 * InteractiveControlHandlerFactory instead of constructing handlers directly.
 */
using System;
using ElementManagerControl.Services.Interactive;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Variables;
using WPFFramework.HelperClassen;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The preview of a variable's record: the factory picks the handler by record type, and the
    /// handler draws the part definition that the record leads to.</summary>
    public class InteractiveHandlerTests : IDisposable
    {
        public InteractiveHandlerTests()
        {
            ImosTableStore.Clear();
            ImosTableStore.Table("KMS").AddRow("NAME", "Front 19");
            // These rows form the chain the door preview follows: DOOR "Door" points through
            // TUER_L to DOORSING "Single left", and that row's KMS column names "Front 19".
            ImosTableStore.Table("DOORSING").AddRow("NAME", "Single left", "KMS", "Front 19");
            ImosTableStore.Table("DOOR").AddRow("NAME", "Door", "TUER_L", "Single left");
            // The cover's KMS column names "Cover 16", which has no KMS row of its own; the cover
            // test still expects that name to be drawn.
            ImosTableStore.Table("BLENDE").AddRow("NAME", "Cover", "KMS", "Cover 16");
        }

        public void Dispose()
        {
            ImosTableStore.Clear();
        }

        /// <summary>
        /// Casts Control1 to ImosGenPainterControlViewModel, so the helper throws
        /// InvalidCastException for a handler whose first control is of another type.
        /// </summary>
        private static string DrawnName(IInteractiveHandler handler)
        {
            var painter = (ImosGenPainterControlViewModel)handler.Control1;
            return painter.DrawingViewModel.DrawingModel.GetParameter()["NAME"];
        }

        [Fact]
        public void Preview_DrawsThePartDefinitionOfTheRecord()
        {
            var door = new Door(null);
            door.Read("Door");
            var cover = new Blende(null);
            cover.Read("Cover");

            // door -> its left single door -> that single door's part definition
            Assert.Equal("Front 19", DrawnName(new InteractiveDoorHandler(door)));
            Assert.Equal("Cover 16", DrawnName(new InteractiveBlendeHandler(cover)));
        }

        [Fact]
        public void Preview_OfADoorWhoseSingleDoorIsMissing_DrawsNoName()
        {
            // TUER_L names "Missing", which matches no DOORSING row, so the chain stops at the
            // door and the expected drawn name is the empty string.
            ImosTableStore.Table("DOOR").AddRow("NAME", "Door without single", "TUER_L", "Missing");
            var door = new Door(null);
            door.Read("Door without single");

            Assert.Equal(string.Empty, DrawnName(new InteractiveDoorHandler(door)));
        }

        [Fact]
        public void Factory_PicksTheHandlerOfTheRecordBehindAVariable()
        {
            var factory = new InteractiveControlHandlerFactory();

            IInteractiveHandler kms = factory.Create(IMOSVARIABLELIST_TYPE.KMS, "Front 19");
            Assert.IsType<InteractiveKmsHandler>(kms);
            Assert.Equal("Front 19", DrawnName(kms));
            Assert.IsType<InteractiveBlendeHandler>(factory.Create(IMOSVARIABLELIST_TYPE.BLENDE, "Cover"));
            // The record is built without a name, so the factory's overload that takes a record
            // has only IsICT being true to pick the ICT handler from.
            Assert.IsType<InteractiveExtruparIctHandler>(factory.Create(new Extrupar(null) { IsICT = true }));
            // The cast to IImos makes the call bind to the record overload; a null record is
            // expected to yield the null handler.
            Assert.IsType<InteractiveNullHandler>(factory.Create((IImos)null));
        }
    }
}
