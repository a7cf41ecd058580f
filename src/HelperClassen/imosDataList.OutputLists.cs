/*
 * Builds the fixed choice lists that the partial class imosDataList offers for output and
 * manufacturing settings, each as an ObservableCollection of DataListElement entries. Every entry
 * carries a numeric Index, a string Key, or both, and a display Name taken from Translate with a
 * numeric text id and a German or English fallback text. All builders except FillDocmanPdfOutput
 * also store their new collection in the shared _list, keyed by an IMOSDATALIST_TYPE value, before
 * returning it. Lists that look alike are numbered on their own, so an Index or Key is only
 * meaningful within the list that produced it.
 */
using System;
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.HelperClassen;

namespace ElementManagerControl.HelperClassen
{
    public partial class imosDataList : IimosDataList
    {
        /// <summary>
        /// Processing types are numbered from 1, not 0. So Index 1 is the drill hole ("Bohrloch")
        /// and Index 8 is "Stulp"; an entry's position in the collection is always one less than
        /// its Index.
        /// </summary>
        private ObservableCollection<DataListElement> FillBearbeitungsTypeList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 1, Name = Translate(7677, "Bohrloch") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(7678, "Nut") });
            list.Add(new DataListElement() { Index = 3, Name = Translate(10019, "Lochreihe") });
            list.Add(new DataListElement() { Index = 4, Name = Translate(1378, "Bearbeitung") });
            list.Add(new DataListElement() { Index = 5, Name = Translate(7679, "Rechtecktasche") });
            list.Add(new DataListElement() { Index = 6, Name = Translate(7680, "Kreistasche") });
            list.Add(new DataListElement() { Index = 7, Name = Translate(7682, "Schlosskasten") });
            list.Add(new DataListElement() { Index = 8, Name = Translate(5053, "Stulp") });

            // Stores the collection in the shared _list under BEARBEITUNG_TYPE and also returns
            // it, so the caller gets the same instance that is stored.
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_TYPE, list);
            return list;
        }

        /// <summary>
        /// Entries here set only Key and leave Index at its default. The keys are one-character
        /// strings made from the char literals '+' and '-', plus string.Empty for the entry
        /// labelled "Keine Sortierung".
        /// </summary>
        private ObservableCollection<DataListElement> FillConnTypeAttrSortDirectionList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Key = '+'.ToString(), Name = Translate(9747, "Aufsteigend") });
            list.Add(new DataListElement() { Key = '-'.ToString(), Name = Translate(9748, "Absteigend") });
            list.Add(new DataListElement() { Key = string.Empty, Name = Translate(9749, "Keine Sortierung") });
            _list.Add(IMOSDATALIST_TYPE.CONNTYPEATTR_SORTDIRECTION, list);
            return list;
        }

        /// <summary>
        /// Two labelling modes with Index 0 for the standard behaviour and Index 1 for detail
        /// indexing.
        /// </summary>
        private ObservableCollection<DataListElement> FillLabellingFunctionList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(6276, "Standard") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(6277, "Indizierung (Detail)") });

            _list.Add(IMOSDATALIST_TYPE.LABELLING_FUNCTION, list);
            return list;
        }

        /// <summary>
        /// Index 0 selects the order ("Auftrag") and Index 1 the production order
        /// ("Betriebsauftrag") as the unit for batch output.
        /// </summary>
        private ObservableCollection<DataListElement> FillOutputbatchModeList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(7543, "Auftrag")});
            list.Add(new DataListElement() { Index = 1, Name = Translate(19627, "Betriebsauftrag") });
            _list.Add(IMOSDATALIST_TYPE.OUTPUTBATCH_MODE, list);
            return list;
        }

        /// <summary>
        /// Index 0 appends date and time to the report file name and Index 1 adds no extension, as
        /// the two display texts say.
        /// </summary>
        private ObservableCollection<DataListElement> FillReportFileoutputtype()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(24159, "Datum und Uhrzeit hinzufügen") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(24160, "keine Erweiterung") });
            _list.Add(IMOSDATALIST_TYPE.REPORT_FILEOUTPUT_TYPE, list);
            return list;
        }

        /// <summary>
        /// Indices 10 and 12 leave a gap, so an item must be found by its Index value. Using its
        /// position would give 0 or 1. FillManufactoringConnectorAction builds the same pairs under
        /// a different key.
        /// </summary>
        private ObservableCollection<DataListElement> FillManufactoringWorkgroupAction()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 10, Name = Translate(24170, "Mappen") });
            list.Add(new DataListElement() { Index = 12, Name = Translate(5073, "Löschen") });
            _list.Add(IMOSDATALIST_TYPE.MANUFACTORING_WORKGROUP_ACTION, list);
            return list;
        }

        /// <summary>
        /// The codes are not translated: Key and Name hold the same code string, and Index runs
        /// from 1 to 8 in the same order as the codes.
        /// </summary>
        private ObservableCollection<DataListElement> FillCutlistViewType()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 1, Key = "IDBGPL", Name = "IDBGPL" });
            list.Add(new DataListElement() { Index = 2, Key = "IDBGRPS", Name = "IDBGRPS" });
            list.Add(new DataListElement() { Index = 3, Key = "IDBINFO", Name = "IDBINFO" });
            list.Add(new DataListElement() { Index = 4, Key = "IDBPRF", Name = "IDBPRF" });
            list.Add(new DataListElement() { Index = 5, Key = "IDBPURCH", Name = "IDBPURCH" });
            list.Add(new DataListElement() { Index = 6, Key = "IDBSPP", Name = "IDBSPP" });
            list.Add(new DataListElement() { Index = 7, Key = "IDBVAR", Name = "IDBVAR" });
            list.Add(new DataListElement() { Index = 8, Key = "IDBWG", Name = "IDBWG" });
            _list.Add(IMOSDATALIST_TYPE.CUTLIST_VIEW_TYPE, list);
            return list;
        }

        /// <summary>
        /// Index counts 0 to 4 in display order, while Key holds a separate level number that falls
        /// from "2200" for the plan position to "500" for the program. Code that needs the level
        /// number must read Key, because Index 3 ("Part") maps to Key "1000".
        /// </summary>
        private ObservableCollection<DataListElement> FillBarcodeLayoutsObjectLevelList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(1061, "Planposition"), Key = "2200" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(1060, "Article"), Key = "2100" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(1059, "Group"), Key = "2000" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(1380, "Part"), Key = "1000" });
            list.Add(new DataListElement() { Index = 4, Name = Translate(3013, "Programm"), Key = "500" });
            _list.Add(IMOSDATALIST_TYPE.BARCODE_LAYOUTS_OBJECTLEVEL, list);
            return list;
        }

        /// <summary>
        /// Index and Key hold the same number as text. QRCode takes slot 0, so the linear codes
        /// start at 1: CODE_39 is Key "1" here but Key "0" in FillBarcodeOutputFormatList.
        /// </summary>
        private ObservableCollection<DataListElement> FillBarcodeTypeList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(24240, "QRCode"), Key = "0" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(24235, "CODE_39"), Key = "1" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(24236, "CODE_93"), Key = "2" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(24237, "CODE_128"), Key = "3" });
            list.Add(new DataListElement() { Index = 4, Name = Translate(24238, "EAN_8"), Key = "4" });
            list.Add(new DataListElement() { Index = 5, Name = Translate(24239, "EAN_13"), Key = "5" });
            _list.Add(IMOSDATALIST_TYPE.BARCODE_TYPE, list);
            return list;
        }

        /// <summary>
        /// Eight image formats with matching Index and Key from 0 to 7; all of them share the same
        /// text id in Translate.
        /// </summary>
        private ObservableCollection<DataListElement> FillBarcodeBitmapFormatList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(99999, "PNG"), Key = "0" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(99999, "JPEG"), Key = "1" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(99999, "BMP"), Key = "2" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(99999, "GIF"), Key = "3" });
            list.Add(new DataListElement() { Index = 4, Name = Translate(99999, "TIFF"), Key = "4" });
            list.Add(new DataListElement() { Index = 5, Name = Translate(99999, "WMF"), Key = "5" });
            list.Add(new DataListElement() { Index = 6, Name = Translate(99999, "EXIF"), Key = "6" });
            list.Add(new DataListElement() { Index = 7, Name = Translate(99999, "EMF"), Key = "7" });
            _list.Add(IMOSDATALIST_TYPE.BARCODE_BITMAP_FORMAT, list);
            return list;
        }

        /// <summary>
        /// The four error-correction levels L, M, Q, H map to Key "0" through "3", rising with
        /// position.
        /// </summary>
        private ObservableCollection<DataListElement> FillBarcodeErrorCorrectionList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(99999, "L"), Key = "0" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(99999, "M"), Key = "1" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(99999, "Q"), Key = "2" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(99999, "H"), Key = "3" });
            _list.Add(IMOSDATALIST_TYPE.BARCODE_ERROR_CORRECTION, list);
            return list;
        }

        /// <summary>
        /// This list holds the same linear codes as FillBarcodeTypeList without QRCode, so every
        /// Key is one lower. For example, EAN_13 is "4" here and "5" there. The collection is
        /// stored under BARCODE_OUTPUT_MODE.
        /// </summary>
        private ObservableCollection<DataListElement> FillBarcodeOutputFormatList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(24235, "CODE_39"), Key = "0" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(24236, "CODE_93"), Key = "1" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(24237, "CODE_128"), Key = "2" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(24238, "EAN_8"), Key = "3" });
            list.Add(new DataListElement() { Index = 4, Name = Translate(24239, "EAN_13"), Key = "4" });
            _list.Add(IMOSDATALIST_TYPE.BARCODE_OUTPUT_MODE, list);
            return list;
        }

        /// <summary>
        /// Builds and returns a new collection on every call without storing it in _list. The
        /// display order is 0, 3, 4, 1, 2, so file-name-only sorting is listed before full-path
        /// sorting. A selection must be matched by Index or Key (they are equal), not by position:
        /// the third entry shown is Index 4.
        /// </summary>
        private ObservableCollection<DataListElement> FillDocmanPdfOutput()
        {
            return new ObservableCollection<DataListElement>()
            {
                new DataListElement() {Index = 0, Name = Translate(30240, "Keine Multisheet PDF Ausgabe"), Key = "0"},
                new DataListElement() {Index = 3, Name = Translate(30256, "Sortierung A..Z, Nur Filename"), Key = "3"},
                new DataListElement() {Index = 4, Name = Translate(30257, "Sortierung Z..A, Nur Filename"), Key = "4"},
                new DataListElement() {Index = 1, Name = Translate(30241, "Sortierung A..Z, Kompletter Pfad"), Key = "1"},
                new DataListElement() {Index = 2, Name = Translate(30242, "Sortierung Z..A, Kompletter Pfad"), Key = "2"}
            };

        }

        /// <summary>
        /// Each Key repeats the text id passed to Translate for the same entry, for example "1950"
        /// for "Möbel". Index runs 0 to 3 in display order.
        /// </summary>
        private ObservableCollection<DataListElement> FillFloorDimensioningDimType()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(1950, "Möbel"), Key = "1950" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(1951, "Arbeitsplatten"), Key = "1951" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(1952, "Wand"), Key = "1952" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(1953, "Installation"), Key = "1953" });
            _list.Add(IMOSDATALIST_TYPE.FLOOR_DIMINSIONING_DIMTYPE, list);
            return list;
        }

        /// <summary>
        /// Same Index 10/12 pairs and texts as FillManufactoringWorkgroupAction, but a separate
        /// instance stored under MANUFACTORING_CONNECTOR_ACTION.
        /// </summary>
        private ObservableCollection<DataListElement> FillManufactoringConnectorAction()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 10, Name = Translate(24170, "Mappen") });
            list.Add(new DataListElement() { Index = 12, Name = Translate(5073, "Löschen") });
            _list.Add(IMOSDATALIST_TYPE.MANUFACTORING_CONNECTOR_ACTION, list);
            return list;
        }

        /// <summary>
        /// Mirrors FillFloorDimensioningDimType except for Index 1. That entry shows the
        /// "Höhenbemaßung" text (id 24265) but keeps Key "1951", so Index 1 and Key "1951" refer to
        /// the same slot in both dimension lists.
        /// </summary>
        private ObservableCollection<DataListElement> FillElevationDimensioningDimType()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(1950, "Möbel"), Key = "1950" });
            list.Add(new DataListElement() { Index = 1, Name = Translate(24265, "Höhenbemaßung"), Key = "1951" });
            list.Add(new DataListElement() { Index = 2, Name = Translate(1952, "Wand"), Key = "1952" });
            list.Add(new DataListElement() { Index = 3, Name = Translate(1953, "Installation"), Key = "1953" });
            _list.Add(IMOSDATALIST_TYPE.ELEVATION_DIMINSIONING_DIMTYPE, list);
            return list;
        }

        /// <summary>
        /// Despite its name, this builds the list like the Fill methods. It stores it in _list
        /// under ELEVATION_DIMINSIONING_POSITIONATTR with Index 0 for top ("oben") and Index 1 for
        /// bottom ("unten").
        /// </summary>
        private ObservableCollection<DataListElement> GetDimensionAttributePosition()
        {
            var items = new ObservableCollection<DataListElement>();
            items.Add(new DataListElement() { Index = 0, Name = Translate(153, "oben") });
            items.Add(new DataListElement() { Index = 1, Name = Translate(752, "unten") });
            _list.Add(IMOSDATALIST_TYPE.ELEVATION_DIMINSIONING_POSITIONATTR, items);
            return items;
        }

        /// <summary>
        /// Every member has an explicit value, grouped as 0 to 11 for drills and mills, 30 for the
        /// saw, and 1001 to 1006 for edge tools. Any new member must get its own explicit value so
        /// the existing numbers stay unchanged.
        /// </summary>
        private enum ENUM_TOOL_GEOMETRY
        {
            /// <summary>
            /// Value 0 marks a tool whose geometry is not set; the first real geometry starts at 1.
            /// </summary>
            ENUM_TOOL_GEOMETRY_UNDEFINED = 0,
            ENUM_TOOL_GEOMETRY_DRILL = 1,
            ENUM_TOOL_GEOMETRY_ENDMILL = 2,
            ENUM_TOOL_GEOMETRY_SLOTMILL = 3,
            ENUM_TOOL_GEOMETRY_SPHERMILL = 4,
            ENUM_TOOL_GEOMETRY_BULLMILL = 5,
            ENUM_TOOL_GEOMETRY_LOLMILL = 6,
            ENUM_TOOL_GEOMETRY_TAPERMILL = 7,
            ENUM_TOOL_GEOMETRY_DOVEMILL = 8,
            ENUM_TOOL_GEOMETRY_CHAMFERMILL = 9,
            ENUM_TOOL_GEOMETRY_BARRELMILL = 10,
            ENUM_TOOL_GEOMETRY_CONVEXTIPMILL = 11,

            ENUM_TOOL_GEOMETRY_SAW = 30,

            /// <summary>
            /// The edge-processing group starts at 1001, so these values can never collide with the
            /// milling range or the saw value 30.
            /// </summary>
            ENUM_TOOL_GEOMETRY_EDGE_GLUE = 1001,
            ENUM_TOOL_GEOMETRY_EDGE_BLOW_OFF = 1002,
            ENUM_TOOL_GEOMETRY_EDGE_CUT = 1003,
            ENUM_TOOL_GEOMETRY_EDGE_FLUSH_TRIM = 1004,
            ENUM_TOOL_GEOMETRY_EDGE_SCRAPER = 1005,
            ENUM_TOOL_GEOMETRY_EDGE_ROUNDER = 1006
        }
    }
}
