/*
 * Builds the fixed option lists that selection controls show, each as an ObservableCollection of
 * DataListElement entries that carry an Index or a Key and a display Name from Translate, which
 * takes a text number and a German text. Each builder fills a new collection completely, adds it
 * to the shared _list field under its IMOSDATALIST_TYPE key, and returns that same instance, so
 * the caller and the registry hold one object. Display order often differs from Index order, so
 * consumers must match entries by Index or Key, not by position. Two builders vary their result:
 * one by a flag argument, one by an environment setting.
 */
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.Services;

namespace ElementManagerControl.HelperClassen
{



    public partial class imosDataList : IimosDataList
    {
        /// <summary>
        /// Seven orientation entries with Index 0 to 6 in order, so here list position and Index
        /// match. No Key is set, so only Index identifies an entry.
        /// </summary>
        private ObservableCollection<DataListElement> GetBearbeitungOrientierungList()
        {
            ObservableCollection<DataListElement> _l = new ObservableCollection<DataListElement>();
            _l.Add(new DataListElement() { Index = 0, Name = Translate(9470, "TOP: vertikal von oben") });
            _l.Add(new DataListElement() { Index = 1, Name = Translate(9471, "BOT: vertikal von unten") });
            _l.Add(new DataListElement() { Index = 2, Name = Translate(9472, "HXP: horizontal (x positive)") });
            _l.Add(new DataListElement() { Index = 3, Name = Translate(9473, "HXN: horizontal (x negative)") });
            _l.Add(new DataListElement() { Index = 4, Name = Translate(9474, "HYP: horizontal (y positive)") });
            _l.Add(new DataListElement() { Index = 5, Name = Translate(9475, "HYN: horizontal (y negative)") });
            _l.Add(new DataListElement() { Index = 6, Name = Translate(9476, "UNI: universal") });

            // Registration comes after every Add, so the collection is already complete when it
            // can be found under BEARBEITUNG_ORIENTIERUNG. The same fill-then-register order holds
            // in every builder below.
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG, _l);
            return _l;
        }
        /// <summary>
        /// This is the only list in this file that sets both Index and Key. A selection can
        /// therefore be resolved either as 0/1 or as "H"/"V".
        /// </summary>
        private ObservableCollection<DataListElement> GetOrientierungList()
        {
            ObservableCollection<DataListElement> _l = new ObservableCollection<DataListElement>();
            _l.Add(new DataListElement() { Index = 0, Key = "H", Name = Translate(5252, "Horizontal") });
            _l.Add(new DataListElement() { Index = 1, Key = "V", Name = Translate(5614, "Vertikal") });

            _list.Add(IMOSDATALIST_TYPE.ORIENTIERUNG, _l);
            return _l;
        }
        /// <summary>
        /// The display order is 4, 1, 7, 2, 3, so the first entry shown has Index 4. A selected
        /// position of 0 must be mapped through the entry's Index, not used as the value itself.
        /// Index values 0, 5 and 6 do not occur in this list.
        /// </summary>
        private ObservableCollection<DataListElement> GetBearbeitungList()
        {
            ObservableCollection<DataListElement> _l = new ObservableCollection<DataListElement>();

            _l.Add(new DataListElement() { Index = 4, Name = Translate(7680, "Kreistasche") });
            _l.Add(new DataListElement() { Index = 1, Name = Translate(17205, "Einzelbohrung") });
            _l.Add(new DataListElement() { Index = 7, Name = Translate(9030, "Lochlreihe") });
            _l.Add(new DataListElement() { Index = 2, Name = Translate(7678, "Nut") });
            _l.Add(new DataListElement() { Index = 3, Name = Translate(5055, "Rechtecktasche") });

            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG, _l);
            return _l;
        }
        private ObservableCollection<DataListElement> GetReportModeList()
        {
            // This local _list hides the field of the same name. Only the this._list in the
            // registration line reaches the shared registry. The same shadowing appears in every
            // builder that names its local _list.
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Index = 0, Name = Translate(16610, "Interaktiv") });
            _list.Add(new DataListElement { Index = 1, Name = Translate(16611, "Standard") });

            this._list.Add(IMOSDATALIST_TYPE.REPORT_MODE, _list);
            return _list;
        }
        /// <summary>
        /// Five entries are always present, shown in Index order 4, 0, 1, 2, 3. When bRDLIsActive
        /// is true, Index 7 and 8 are appended, giving seven entries. The flag also picks the
        /// registry key, so the seven-entry and five-entry variants are kept under different keys.
        /// </summary>
        private ObservableCollection<DataListElement> GetReportExportTypeList(bool bRDLIsActive)
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Index = 4, Name = Translate(16605, "Bildschirm (Vorschau)") });
            _list.Add(new DataListElement { Index = 0, Name = Translate(16606, "Direkt an Drucker senden") });
            _list.Add(new DataListElement { Index = 1, Name = Translate(16607, "PDF-Export") });
            _list.Add(new DataListElement { Index = 2, Name = Translate(16608, "Word-Export (.doc)") });
            _list.Add(new DataListElement { Index = 3, Name = Translate(16609, "Excel-Export (.xls)") });
            // Registration happens inside each branch rather than once at the end, because the key
            // depends on the flag. For example, false yields five entries registered as
            // REPORT_EXPORT_CRYSTAL_TYPE.
            if (bRDLIsActive)
            {
                _list.Add(new DataListElement { Index = 7, Name = Translate(24210, "Word-Export (.docx)") });
                _list.Add(new DataListElement { Index = 8, Name = Translate(24211, "Excel-Export (.xlsx)") });
                this._list.Add(IMOSDATALIST_TYPE.REPORT_EXPORT_TYPE, _list);
            }
            else
            {
                this._list.Add(IMOSDATALIST_TYPE.REPORT_EXPORT_CRYSTAL_TYPE, _list);
            }
            return _list;
        }
        /// <summary>
        /// Index values run 20 to 23 but are shown as 21, 20, 22, 23, so the first entry shown is
        /// not the lowest Index.
        /// </summary>
        private ObservableCollection<DataListElement> GetReportTypeList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            
            _list.Add(new DataListElement { Index = 21, Name = Translate(19139, "Angebote") });
            _list.Add(new DataListElement { Index = 20, Name = Translate(19054, "Stücklisten") });
            _list.Add(new DataListElement { Index = 22, Name = Translate(19242, "Kalkulationslisten") });
            _list.Add(new DataListElement { Index = 23, Name = Translate(19679, "Produktionslisten") });

            this._list.Add(IMOSDATALIST_TYPE.REPORT_TYPE, _list);
            return _list;
        }

        /// <summary>
        /// Three construction entries with Index 0 to 2 in display order.
        /// </summary>
        private ObservableCollection<DataListElement> GetKonstrartBlendeList()
        {
            ObservableCollection<DataListElement> _l = new ObservableCollection<DataListElement>();
            _l.Add(new DataListElement() { Index = 0, Name = Translate(9040, "aufschlagend") });
            _l.Add(new DataListElement() { Index = 1, Name = Translate(12023, "einschlagend") });
            _l.Add(new DataListElement() { Index = 2, Name = Translate(5881, "einschlagend vor Boden") });

            _list.Add(IMOSDATALIST_TYPE.KONSTRART_BLENDE, _l);
            return _l;
        }
        /// <summary>
        /// Three groove end form entries with Index 0 to 2 in display order.
        /// </summary>
        private ObservableCollection<DataListElement> GetGrooveEndformList()
        {
            ObservableCollection<DataListElement> _l = new ObservableCollection<DataListElement>();
            _l.Add(new DataListElement() { Index = 0, Name = Translate(9484, "Egal") });
            _l.Add(new DataListElement() { Index = 1, Name = Translate(9485, "Eckig") });
            _l.Add(new DataListElement() { Index = 2, Name = Translate(9486, "Rund") });

            _list.Add(IMOSDATALIST_TYPE.GROOVE_ENDFORM, _l);
            return _l;
        }
        /// <summary>
        /// "Links" (Index 1) and "Mitte" (Index 2) are always present. The Index 0 entry is
        /// appended only when the optional step succeeds, so when present it appears last, after
        /// Index 2. Otherwise the list holds just two entries.
        /// </summary>
        private ObservableCollection<DataListElement> GetRadiuskorrekturIkonturList()
        {
            ObservableCollection<DataListElement> _l = new ObservableCollection<DataListElement>();

            _l.Add(new DataListElement() { Index = 1, Name = Translate(1664, "Links") });
            _l.Add(new DataListElement() { Index = 2, Name = Translate(798, "Mitte") });
            IimosAPIInterface _imosAPI;
            string pxm_enabled;
            // If no IimosAPIInterface can be resolved, the setting is never read and the optional
            // entry is left out.
            if (imos.MVVMHelper.ServiceLocator.TryResolve(out _imosAPI))
            {
                // The && means Equals is reached only when GetImosEnvSetting returns a
                // non-negative result. The comparison is exact, so a value such as "true" or "1 "
                // does not add the entry.
                if (_imosAPI.GetImosEnvSetting("PXM_ENABLED", out pxm_enabled) >= 0 && pxm_enabled.Equals("1"))
                { _l.Add(new DataListElement() { Index = 0, Name = Translate(1665, "Rechts") }); }
            }
            // The list is registered in whichever form it ended up, two or three entries, so the
            // registered content depends on the setting at the time this runs.
            _list.Add(IMOSDATALIST_TYPE.RADIUSKORREKTUR_IKONTUR, _l);
            return _l;
        }
        /// <summary>
        /// From here on, several lists set only Key, leaving Index at its default, so they can only
        /// be told apart by Key. In this list "-" is shown as oben and "+" as unten.
        /// </summary>
        private ObservableCollection<DataListElement> GetOrientierungIkonturList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "-", Name = Translate(751, "oben") });
            _list.Add(new DataListElement { Key = "+", Name = Translate(752, "unten") });

            this._list.Add(IMOSDATALIST_TYPE.ORIENTIERUNG_IKONTUR_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Uses Key "A" and text number 5167, the same as the absolute entry of the
        /// absolute/relative list. They are still separate collections under separate registry
        /// keys.
        /// </summary>
        private ObservableCollection<DataListElement> GetTiefenbezugKonturList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "R", Name = Translate(5182, "Relativ zur Bauteildicke") });
            _list.Add(new DataListElement { Key = "A", Name = Translate(5167, "Absolut") });

            this._list.Add(IMOSDATALIST_TYPE.TIEFENBEZUG_KONTUR_LIST, _list);
            return _list;
        }
        /// <summary>
        /// All Keys are strings: "L" first, then the digits "0" to "3". A lookup must compare with
        /// the string "0", not the number 0.
        /// </summary>
        private ObservableCollection<DataListElement> GetBezugKonturList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "L", Name = Translate(11569, "Letzter Endpunkt") });
            _list.Add(new DataListElement { Key = "0", Name = Translate(5088, "unten links") });
            _list.Add(new DataListElement { Key = "1", Name = Translate(5089, "unten rechts") });
            _list.Add(new DataListElement { Key = "2", Name = Translate(5090, "oben rechts") });
            _list.Add(new DataListElement { Key = "3", Name = Translate(5091, "oben links") });

            this._list.Add(IMOSDATALIST_TYPE.BEZUG_KONTUR_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Here "+" is Links and "-" is Rechts. The same two characters carry other texts in the
        /// oben/unten list above, so a Key means something only within its own list.
        /// </summary>
        private ObservableCollection<DataListElement> GetDrehrichtungKonturList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "+", Name = Translate(5627, "Links") });
            _list.Add(new DataListElement { Key = "-", Name = Translate(5628, "Rechts") });

            this._list.Add(IMOSDATALIST_TYPE.DREHRICHTUNG_KONTUR_LIST, _list);
            return _list;
        }

        /// <summary>
        /// Six arc element types, each identified by a single-character Key. These include the
        /// digit "2", which is a string Key like the letters.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypBogenKonturelemList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "M", Name = Translate(5140, "End- und Mittelpunkt") });
            _list.Add(new DataListElement { Key = "R", Name = Translate(5141, "Radius und Winkel") });
            _list.Add(new DataListElement { Key = "2", Name = Translate(5142, "Zwei Punkte") });
            _list.Add(new DataListElement { Key = "S", Name = Translate(5145, "Radius und Endpunkt") });
            _list.Add(new DataListElement { Key = "B", Name = Translate(5146, "Radius und Tangenten") });
            _list.Add(new DataListElement { Key = "T", Name = Translate(5147, "Tangente und Endpunkt") });

            this._list.Add(IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST, _list);
            return _list;
        }
        /// <summary>
        /// The line element lists come in two shapes. This list and the profile list hold E, L, X
        /// and Y, while the Grundformen, Querschnitt and Innen lists add "D" as a fifth entry.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypLinieKonturelemAussenList()
        {
            // Each line builder creates its own entries, so changing one list's contents or order
            // does not change another, even where the contents match.
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "E", Name = Translate(5143, "Endpunkt") });
            _list.Add(new DataListElement { Key = "L", Name = Translate(5144, "Länge und Winkel") });
            _list.Add(new DataListElement { Key = "X", Name = Translate(5406, "Winkel und X-Endpunkt") });
            _list.Add(new DataListElement { Key = "Y", Name = Translate(5407, "Winkel und Y-Endpunkt") });

            this._list.Add(IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_AUSSEN_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Same four entries as the outer list, plus Key "D" (text 5266) as the fifth and last
        /// entry.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypLinieKonturelemGrundformenList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "E", Name = Translate(5143, "Endpunkt") });
            _list.Add(new DataListElement { Key = "L", Name = Translate(5144, "Länge und Winkel") });
            _list.Add(new DataListElement { Key = "X", Name = Translate(5406, "Winkel und X-Endpunkt") });
            _list.Add(new DataListElement { Key = "Y", Name = Translate(5407, "Winkel und Y-Endpunkt") });
            _list.Add(new DataListElement { Key = "D", Name = Translate(5266, "Lineare Teilung") });

            this._list.Add(IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_GRUNDFORMEN_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Same content and order as the Grundformen list, but registered under its own key, so the
        /// two can diverge independently.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypLinieKonturelemQuerschnittList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "E", Name = Translate(5143, "Endpunkt") });
            _list.Add(new DataListElement { Key = "L", Name = Translate(5144, "Länge und Winkel") });
            _list.Add(new DataListElement { Key = "X", Name = Translate(5406, "Winkel und X-Endpunkt") });
            _list.Add(new DataListElement { Key = "Y", Name = Translate(5407, "Winkel und Y-Endpunkt") });
            _list.Add(new DataListElement { Key = "D", Name = Translate(5266, "Lineare Teilung") });

            this._list.Add(IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_QUERSCHNITT_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Four entries without "D", matching the outer list in content and order.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypLinieKonturelemProfileList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "E", Name = Translate(5143, "Endpunkt") });
            _list.Add(new DataListElement { Key = "L", Name = Translate(5144, "Länge und Winkel") });
            _list.Add(new DataListElement { Key = "X", Name = Translate(5406, "Winkel und X-Endpunkt") });
            _list.Add(new DataListElement { Key = "Y", Name = Translate(5407, "Winkel und Y-Endpunkt") });

            this._list.Add(IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_PROFILE_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Five entries including "D", matching the Grundformen and Querschnitt lists.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypLinieKonturelemInnenList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "E", Name = Translate(5143, "Endpunkt") });
            _list.Add(new DataListElement { Key = "L", Name = Translate(5144, "Länge und Winkel") });
            _list.Add(new DataListElement { Key = "X", Name = Translate(5406, "Winkel und X-Endpunkt") });
            _list.Add(new DataListElement { Key = "Y", Name = Translate(5407, "Winkel und Y-Endpunkt") });
            _list.Add(new DataListElement { Key = "D", Name = Translate(5266, "Lineare Teilung") });

            this._list.Add(IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_INNEN_LIST, _list);
            return _list;
        }
        /// <summary>
        /// Two Key-only entries, "A" and "R", each with its own text number.
        /// </summary>
        private ObservableCollection<DataListElement> GetAbsrelKonturList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Key = "A", Name = Translate(5167, "Absolut") });
            _list.Add(new DataListElement { Key = "R", Name = Translate(5168, "Relativ") });

            this._list.Add(IMOSDATALIST_TYPE.ABSREL_KONTUR_LIST, _list);
            return _list;
        }
        /// <summary>
        /// The roles are reversed here: Name holds the fixed formula token and Key holds the
        /// translated label. Data marks the kind: Index 0 to 17 are variables with Data 1, and
        /// Index 18 to 47 are functions with Data 0, 48 entries in all. The functions are ordered
        /// alphabetically by token.
        /// </summary>
        private ObservableCollection<DataListElement> FormulaItemsList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            // The token is a literal and not translated, so Name stays the same in every language
            // while Key changes.
            _list.Add(new DataListElement { Index = 0, Name = "MINUTES", Key = Translate(19000, "MINUTES"), Data = 1 });
            _list.Add(new DataListElement { Index = 1, Name = "HOUR", Key = Translate(19001, "HOUR"), Data = 1 });
            _list.Add(new DataListElement { Index = 2, Name = "LEN", Key = Translate(19002, "LEN"), Data = 1 });
            _list.Add(new DataListElement { Index = 3, Name = "HOLECNT", Key = Translate(19003, "HOLECNT"), Data = 1 });
            _list.Add(new DataListElement { Index = 4, Name = "AREA", Key = Translate(19004, "AREA"), Data = 1 });
            _list.Add(new DataListElement { Index = 5, Name = "NUTLEN", Key = Translate(19005, "NUTLEN"), Data = 1 });
            _list.Add(new DataListElement { Index = 6, Name = "ARTICLEWIDTH", Key = Translate(19006, "ARTICLEWIDTH"), Data = 1 });
            _list.Add(new DataListElement { Index = 7, Name = "ARTICLEDEPTH", Key = Translate(19007, "ARTICLEDEPTH"), Data = 1 });
            _list.Add(new DataListElement { Index = 8, Name = "ARTICLEHEIGHT", Key = Translate(19008, "ARTICLEHEIGHT"), Data = 1 });
            _list.Add(new DataListElement { Index = 9, Name = "CLEN", Key = Translate(19009, "CLEN"), Data = 1 });
            _list.Add(new DataListElement { Index = 10, Name = "CWIDTH", Key = Translate(19010, "CWIDTH"), Data = 1 });
            _list.Add(new DataListElement { Index = 11, Name = "CTHK", Key = Translate(19011, "CTHK"), Data = 1 });
            _list.Add(new DataListElement { Index = 12, Name = "FLEN", Key = Translate(19012, "FLEN"), Data = 1 });
            _list.Add(new DataListElement { Index = 13, Name = "FWIDTH", Key = Translate(19013, "FWIDTH"), Data = 1 });
            _list.Add(new DataListElement { Index = 14, Name = "FTHK", Key = Translate(19014, "FTHK"), Data = 1 });
            _list.Add(new DataListElement { Index = 15, Name = "RLEN", Key = Translate(19015, "RLEN"), Data = 1 });
            _list.Add(new DataListElement { Index = 16, Name = "RWIDTH", Key = Translate(19016, "RWIDTH"), Data = 1 });
            _list.Add(new DataListElement { Index = 17, Name = "RTHK", Key = Translate(19017, "RTHK"), Data = 1 });
            // From here on, each token ends in "()" and Data is 0. This is how the function
            // entries differ from the variable entries above.
            _list.Add(new DataListElement { Index = 18, Name = "abs()", Key = Translate(1441, "abs()"), Data = 0 });
            _list.Add(new DataListElement { Index = 19, Name = "acos()", Key = Translate(1439, "acos()"), Data = 0 });
            // Short aliases reuse the text number of their long form. For example, acs() and
            // acos() both pass 1439, as asn/asin pass 1438 and atn/atan pass 1440, while each
            // keeps its own token in Name.
            _list.Add(new DataListElement { Index = 20, Name = "acs()", Key = Translate(1439, "acs()"), Data = 0 });
            _list.Add(new DataListElement { Index = 21, Name = "asin()", Key = Translate(1438, "asin()"), Data = 0 });
            _list.Add(new DataListElement { Index = 22, Name = "asn()", Key = Translate(1438, "asn()"), Data = 0 });
            _list.Add(new DataListElement { Index = 23, Name = "atan()", Key = Translate(1440, "atan()"), Data = 0 });
            _list.Add(new DataListElement { Index = 24, Name = "atn()", Key = Translate(1440, "atn()"), Data = 0 });
            _list.Add(new DataListElement { Index = 25, Name = "bog2deg()", Key = Translate(1463, "bog2deg()"), Data = 0 });
            // cs() shares text number 1436 with cos(), in the same way sn() shares 1435 with sin()
            // and tn() shares 1437 with tan().
            _list.Add(new DataListElement { Index = 26, Name = "cos()", Key = Translate(1436, "cos()"), Data = 0 });
            _list.Add(new DataListElement { Index = 27, Name = "cs()", Key = Translate(1436, "cs()"), Data = 0 });
            _list.Add(new DataListElement { Index = 28, Name = "deg2bog()", Key = Translate(1464, "deg2bog()"), Data = 0 });
            _list.Add(new DataListElement { Index = 29, Name = "in2mm()", Key = Translate(1430, "in2mm()"), Data = 0 });
            _list.Add(new DataListElement { Index = 30, Name = "ln()", Key = Translate(1443, "ln()"), Data = 0 });
            _list.Add(new DataListElement { Index = 31, Name = "log()", Key = Translate(1445, "log()"), Data = 0 });
            _list.Add(new DataListElement { Index = 32, Name = "log10()", Key = Translate(1444, "log10()"), Data = 0 });
            _list.Add(new DataListElement { Index = 33, Name = "max()", Key = Translate(1432, "max()"), Data = 0 });
            _list.Add(new DataListElement { Index = 34, Name = "maxunder()", Key = Translate(1447, "maxunder()"), Data = 0 });
            _list.Add(new DataListElement { Index = 35, Name = "min()", Key = Translate(1433, "min()"), Data = 0 });
            _list.Add(new DataListElement { Index = 36, Name = "minover()", Key = Translate(1448, "minover()"), Data = 0 });
            _list.Add(new DataListElement { Index = 37, Name = "mm2in()", Key = Translate(1429, "mm2in()"), Data = 0 });
            _list.Add(new DataListElement { Index = 38, Name = "nextto()", Key = Translate(1449, "nextto()"), Data = 0 });
            _list.Add(new DataListElement { Index = 39, Name = "pi()", Key = Translate(1431, "pi()"), Data = 0 });
            _list.Add(new DataListElement { Index = 40, Name = "pow()", Key = Translate(1442, "pow()"), Data = 0 });
            _list.Add(new DataListElement { Index = 41, Name = "round()", Key = Translate(1446, "round()"), Data = 0 });
            _list.Add(new DataListElement { Index = 42, Name = "sin()", Key = Translate(1435, "sin()"), Data = 0 });
            _list.Add(new DataListElement { Index = 43, Name = "sn()", Key = Translate(1435, "sn()"), Data = 0 });
            _list.Add(new DataListElement { Index = 44, Name = "sqr()", Key = Translate(1434, "sqr()"), Data = 0 });
            _list.Add(new DataListElement { Index = 45, Name = "tab()", Key = Translate(1460, "tab()"), Data = 0 });
            _list.Add(new DataListElement { Index = 46, Name = "tan()", Key = Translate(1437, "tan()"), Data = 0 });
            // The last entry has Index 47, so Index runs without gaps from 0 and here matches list
            // position.
            _list.Add(new DataListElement { Index = 47, Name = "tn()", Key = Translate(1437, "tn()"), Data = 0 });


            // Unlike most builders in this file, the method name has no Get prefix, but it
            // registers and returns its list in the same way.
            this._list.Add(IMOSDATALIST_TYPE.FORMULA_ITEMS_LIST, _list);
            return _list;
        }
        /// <summary>
        /// The display order is 0, 2, 1, 3. The Bauteil 1 entry carries Index 2 and the both-parts
        /// entry carries Index 1, so the stored Index, not the position, must be used.
        /// </summary>
        private ObservableCollection<DataListElement> AusrichtungBearbeitungsgruppeList()
        {
            ObservableCollection<DataListElement> _list = new ObservableCollection<DataListElement>();
            _list.Add(new DataListElement { Index = 0, Name = Translate(5974, "Bearbeitung an Bauteil 0 ausrichten") });
            _list.Add(new DataListElement { Index = 2, Name = Translate(5975, "Bearbeitung an Bauteil 1 ausrichten") });
            _list.Add(new DataListElement { Index = 1, Name = Translate(5976, "Bearbeitung an beiden Bauteilen ausrichten") });
            _list.Add(new DataListElement { Index = 3, Name = Translate(4899, "Bearbeitung an Winkelhalbierender ausrichten") });
            // This is the last builder; like the others, it registers the finished list under
            // AUSRICHTUNG_BEARBEITUNGSGRUPPE before returning the same instance.
            this._list.Add(IMOSDATALIST_TYPE.AUSRICHTUNG_BEARBEITUNGSGRUPPE, _list);
            return _list;
        }
    }

}
