/*
 * Builds the fixed option lists that the element manager offers for CAM, back panel, row, coating,
 * raw material, profile, pricing, user right and date format settings, each as an
 * ObservableCollection of DataListElement pairing an integer Index with a label from Translate.
 * Most builders register their collection in the shared _list under an IMOSDATALIST_TYPE key and
 * then return it, while the pricing, user right and date builders only return theirs. The machine
 * list is read through CamDlMachineCollection using _connect instead of being written out here.
 * TranslateCalcType is a separate lookup that maps workstep type codes to other integer codes.
 */
using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;
using imosLibrary;

namespace ElementManagerControl.HelperClassen
{
    public partial class imosDataList : IimosDataList
    {
        #region CAM
        // THE ORDER OF ITEMS IN LIST "MUSTN'T" BE CHANGE
        // BECAUSE OF THE DATABASE DATA!!
        // INDEX HAS TO FIT WITH THE DATABASE DATA!
        private ObservableCollection<DataListElement> WinkeluebergangvornLangteilList()
        {
            // Winkelübergang Bauteil vorne in der Horizontalen
            var data = new ObservableCollection<DataListElement>();
            // The Index values start at 1 and there is no entry with Index 0, so a stored 0
            // matches none of these three options; each label comes from Translate called with a
            // text number and a German text.
            data.Add(new DataListElement { Index = 1, Name = Translate(9338, "Vorn: Winkel symmetrisch") });
            data.Add(new DataListElement { Index = 2, Name = Translate(9339, "Vorn: Winkel asymmetrisch") });
            data.Add(new DataListElement { Index = 3, Name = Translate(9340, "Vorn: Bogen") });
            // Registers the collection under its list type key before returning it, the same two
            // final steps that every builder registering in _list here ends with.
            _list.Add(IMOSDATALIST_TYPE.WINKELUEBERGANGVORN_LANGTEIL, data);
            return data;
        }

        private ObservableCollection<DataListElement> VornglattLangteilList()
        {
            // Vornglattbearbeitung Bauteil in der Horizontalen
            var data = new ObservableCollection<DataListElement>();
            // Unlike the angle transition list above, this one starts at Index 0, giving Vorn
            // verfolgen 0, Vorn glätten 1 and Vorn schrägen 2.
            data.Add(new DataListElement { Index = 0, Name = Translate(9255, "Vorn verfolgen") });
            data.Add(new DataListElement { Index = 1, Name = Translate(9256, "Vorn glätten") });
            data.Add(new DataListElement { Index = 2, Name = Translate(9257, "Vorn schrägen") });
            _list.Add(IMOSDATALIST_TYPE.VORNGLATT_LANGTEIL, data);
            return data;
        }

        private ObservableCollection<DataListElement> WinkelueberganghintenLangteilList()
        {
            // Winkelübergang Bauteil hinten in der Horizontalen
            var data = new ObservableCollection<DataListElement>();
            // Uses the same Index values 1 to 3 as the front angle transition list, so a single
            // stored number means the same transition kind at the front and at the back.
            data.Add(new DataListElement { Index = 1, Name = Translate(9342, "Hinten: Winkel symmetrisch") });
            data.Add(new DataListElement { Index = 2, Name = Translate(9343, "Hinten: Winkel asymmetrisch") });
            data.Add(new DataListElement { Index = 3, Name = Translate(9344, "Hinten: Bogen") });
            _list.Add(IMOSDATALIST_TYPE.WINKELUEBERGANGHINTEN_LANGTEIL, data);
            return data;
        }

        private ObservableCollection<DataListElement> HintenglattLangteilList()
        {
            // Hintenglattbearbeitung Bauteil in der Horizontalen
            var data = new ObservableCollection<DataListElement>();
            // Uses the same Index values 0 to 2 as the front smoothing list, so front and back
            // settings share one numbering.
            data.Add(new DataListElement { Index = 0, Name = Translate(9258, "Hinten verfolgen") });
            data.Add(new DataListElement { Index = 1, Name = Translate(9259, "Hinten glätten") });
            data.Add(new DataListElement { Index = 2, Name = Translate(9260, "Hinten schrägen") });
            _list.Add(IMOSDATALIST_TYPE.HINTENGLATT_LANGTEIL, data);
            return data;
        }

        private ObservableCollection<DataListElement> KranzprofilverlaufLangteilList()
        {
            // Kranzprofilverlauf  Bauteil in der Horizontalen
            var data = new ObservableCollection<DataListElement>();
            // The Index values work as a sum of sides, with Links 1, Vorne 2, Rechts 4 and Hinten
            // 8, so Vorn & Links is 2 + 1 = 3 and Vorn & Rechts is 2 + 4 = 6; Ohne is 0 because no
            // side is set.
            data.Add(new DataListElement { Index = 0, Name = Translate(9261, "Ohne") });
            data.Add(new DataListElement { Index = 2, Name = Translate(9262, "Vorne") });
            data.Add(new DataListElement { Index = 4, Name = Translate(9263, "Rechts") });
            data.Add(new DataListElement { Index = 8, Name = Translate(9264, "Hinten") });
            data.Add(new DataListElement { Index = 1, Name = Translate(9265, "Links") });
            data.Add(new DataListElement { Index = 3, Name = Translate(9266, "Vorn & Links") });
            data.Add(new DataListElement { Index = 6, Name = Translate(9267, "Vorn & Rechts") });

            // Hinten & Rechts is 8 + 4 = 12 and Hinten & Links is 8 + 1 = 9, continuing the same
            // sum of sides.
            data.Add(new DataListElement { Index = 12, Name = Translate(9268, "Hinten & Rechts") });
            data.Add(new DataListElement { Index = 9, Name = Translate(9269, "Hinten & Links") });

            // Each Ohne entry is 15 minus the left out side, for example Ohne Hinten is 15 - 8 = 7
            // and Ohne Rechts is 15 - 4 = 11, and Rundum is 15 with all four sides; the display
            // order differs from the numeric order, so a new entry must keep this arithmetic
            // rather than follow its position.
            data.Add(new DataListElement { Index = 7, Name = Translate(9270, "Ohne Hinten") });
            data.Add(new DataListElement { Index = 14, Name = Translate(9271, "Ohne Links") });
            data.Add(new DataListElement { Index = 13, Name = Translate(9272, "Ohne Vorn") });
            data.Add(new DataListElement { Index = 11, Name = Translate(9273, "Ohne Rechts") });
            data.Add(new DataListElement { Index = 15, Name = Translate(9274, "Rundum") });
            _list.Add(IMOSDATALIST_TYPE.KRANZPROFILVERLAUF_LANGTEIL, data);
            return data;
        }

        private ObservableCollection<DataListElement> FrontdefinitionAusrichtungfugeList()
        {
            var data = new ObservableCollection<DataListElement>();
            // Two options with Index 0 and 1, registered under FRONTDEFINITION_AUSRICHTUNGFUGE.
            data.Add(new DataListElement { Index = 0, Name = Translate(5888, "Fuge senkrecht zur Tür") });
            data.Add(new DataListElement { Index = 1, Name = Translate(5889, "Fuge parallel zur Seite") });
            _list.Add(IMOSDATALIST_TYPE.FRONTDEFINITION_AUSRICHTUNGFUGE, data);
            return data;
        }

        private ObservableCollection<DataListElement> BearbeitungBauteilNuterbList()
        {
            // 	Sägen/Fräsen des Bauteils für Nutenbildung
            var data = new ObservableCollection<DataListElement>();
            // Sägen is 0 and Fräsen is 1, so a stored 0 selects sawing for the groove.
            data.Add(new DataListElement { Index = 0, Name = Translate(1604, "Sägen") });
            data.Add(new DataListElement { Index = 1, Name = Translate(1605, "Fräsen") });
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_BAUTEIL_NUTERB, data);
            return data;
        }
        #endregion

        #region REQUEST LIST

        private ObservableCollection<DataListElement> GetBoolTypeList()
        {
            var data = new ObservableCollection<DataListElement>();
            // Ja is listed first yet carries Index 1 and Nein carries 0, so the position in the
            // list and the Index differ and the Index follows the usual true is 1, false is 0
            // numbering.
            data.Add(new DataListElement() { Index = 1, Name = Translate(878, "Ja") });
            data.Add(new DataListElement() { Index = 0, Name = Translate(879, "Nein") });

            _list.Add(IMOSDATALIST_TYPE.BOOL, data);

            return data;
        }


        private ObservableCollection<DataListElement> GetConnectionTechnologieTypeList()
        {
            var data = new ObservableCollection<DataListElement>();

            data.Add(new DataListElement() { Index = 0, Name = Translate(5753, "TODO 5753") });
            data.Add(new DataListElement() { Index = 1, Name = Translate(5752, "TODO 5752") });

            _list.Add(IMOSDATALIST_TYPE.CONNECTIONTECHNOLOGIE, data);
            return data;
        }

        private ObservableCollection<DataListElement> GetKonstrtypRueckwTypeList()
        {
            //die Indezes haben eine zusätzliche Bedeutung
            var data = new ObservableCollection<DataListElement>();

            // Starts at 1 with no entry 0; the two values 1 and 2 are what gets stored, so they
            // cannot be shifted to 0 and 1.
            data.Add(new DataListElement() { Index = 1, Name = Translate(9073, "eingenutet") });
            data.Add(new DataListElement() { Index = 2, Name = Translate(9074, "eingefälzt") });

            _list.Add(IMOSDATALIST_TYPE.KONSTRTYP_RUECKW, data);
            return data;
        }

        private ObservableCollection<DataListElement> GetBezugEinrueckungRueckwTypeList()
        {
            var data = new ObservableCollection<DataListElement>();

            // Von Aussenkante is listed first with Index 1, while Von Innenkante gets 0, again
            // separating the display order from the stored number.
            data.Add(new DataListElement() { Index = 1, Name = Translate(9079, "Von Aussenkante") });
            data.Add(new DataListElement() { Index = 0, Name = Translate(9081, "Von Innenkante") });

            _list.Add(IMOSDATALIST_TYPE.BEZUG_EINRUECKUNG_RUECKW, data);
            return data;
        }

        private ObservableCollection<DataListElement> GetBezugsbauteilRueckwTypeList()
        {
            //die Indezes haben eine zusätzliche Bedeutung
            var data = new ObservableCollection<DataListElement>();

            // Six options numbered 0 to 5 in display order; 0 and 1 name a pair of parts, while 2
            // to 5 each name one part to which the back panel is set at a right angle.
            data.Add(new DataListElement() { Index = 0, Name = Translate(9064, "Seite links, Seite rechts") });
            data.Add(new DataListElement() { Index = 1, Name = Translate(9065, "Unterboden, Oberboden") });
            data.Add(new DataListElement() { Index = 2, Name = Translate(9066, "Rechtwinklig zur linken Seite") });
            data.Add(new DataListElement() { Index = 3, Name = Translate(9067, "Rechtwinklig zur rechten Seite") });
            data.Add(new DataListElement() { Index = 4, Name = Translate(9068, "Rechtwinklig zum Unterboden") });
            data.Add(new DataListElement() { Index = 5, Name = Translate(9069, "Rechtwinklig zum Oberboden") });

            _list.Add(IMOSDATALIST_TYPE.BEZUGSBAUTEIL_RUECKW, data);
            return data;
        }



        private ObservableCollection<DataListElement> GetLReiheHoehenbezugKorpusseiteTypeList()
        {
            var data = new ObservableCollection<DataListElement>();

            // Five height reference options numbered 0 to 4 in display order, so the position and
            // the Index match here.
            data.Add(new DataListElement() { Index = 0, Name = Translate(107, "Unten") });
            data.Add(new DataListElement() { Index = 1, Name = Translate(153, "Oben") });
            data.Add(new DataListElement() { Index = 2, Name = Translate(11589, "Vermittelt") });
            data.Add(new DataListElement() { Index = 3, Name = Translate(5446, "Lücke in der Mitte")});
            data.Add(new DataListElement() { Index = 4, Name = Translate(5447, "Loch in der Mitte") });

            _list.Add(IMOSDATALIST_TYPE.LREIHEHOEHENBEZUG_KORPUSSEITE, data);
            return data;
        }

        private ObservableCollection<DataListElement> GetLReiheTiefenbezugKorpusseiteTypeList()
        {
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;  //Do not remove, case report error message 'Line continuation character ignored'(VS2017bug)
            // Four depth reference options numbered 0 to 3 in display order, built through the
            // shared item variable.
            item = new DataListElement() { Index = 0, Name = Translate(193, "vorne/hinten") };
            data.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(194, "vorne") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(1660, "hinten") };
            data.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(9190, "Lineare Teilung") };
            data.Add(item);
            _list.Add(IMOSDATALIST_TYPE.LREIHETIEFENBEZUG_KORPUSSEITE, data);
            return data;
        }

        private ObservableCollection<DataListElement> GetLReihebezugsseiteKorpusseiteTypeList()
        {
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;//Do not remove, case report error message 'Line continuation character ignored'
            // Numbering starts at 1, so Keine, meaning none, is stored as 4 and not as 0.
            item = new DataListElement() { Index = 1, Name = Translate(9765, "Von außen") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(9050, "Von innen") };
            data.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(9187, "Durchgehend") };
            data.Add(item);
            item = new DataListElement() { Index = 4, Name = Translate(9052, "Keine") };
            data.Add(item);
            _list.Add(IMOSDATALIST_TYPE.LREIHEBEZUGSSEITE_KORPUSSEITE, data);
            return data;
        }

        private ObservableCollection<DataListElement> CAMMachineList()
        {
            var data = new ObservableCollection<DataListElement>();
            // The machine names come from a CamDlMachineCollection built on _connect; the result
            // is cast through object to ObservableCollection of DataListElement, so it must be
            // that type at runtime or the cast throws InvalidCastException.
            data = (ObservableCollection<DataListElement>)(object)(new CamDlMachineCollection(_connect)).GetMachineNameList();
            // The collection that was read, not a freshly built one, is what gets registered under
            // CAM_MACHINE and returned.
            _list.Add(IMOSDATALIST_TYPE.CAM_MACHINE, data);
            return data;
        }

        private ObservableCollection<DataListElement> CAM_BezugNullpunktverschiebung()
        {
            //Die Indezes haben eine zusätzliche Bedeutung
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // Three zero point reference options numbered 0 to 2; the comment above says these
            // numbers carry extra meaning, so their order must stay as it is.
            item = new DataListElement() { Index = 0, Name = Translate(19291, "Programmstartmaß") };
            data.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(19292, "Programmendmaß") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(19293, "Fertigmaß") };
            data.Add(item);

            _list.Add(IMOSDATALIST_TYPE.CAM_BEZUG_NULLPUNKTVERSCHIEBUNG, data);
            return data;
        }

        private ObservableCollection<DataListElement> Zerspanbarkeit()
        {
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // The loop has no increment clause because the counter is raised inside the
            // initializer below, and it ends once i reaches 9, giving nine entries.
            for (var i = 0; i < 9;)
            {
                // Initializers run left to right, so in the first pass Index is 0 and Key is "0"
                // before ++i turns i into 1 and Name becomes "1"; across the loop this yields
                // Index 0 to 8, Key "0" to "8" and Name "1" to "9".
                item = new DataListElement() { Index = i, Key = Convert.ToString(i), Name = Convert.ToString(++i) };
                data.Add(item);
            }

            _list.Add(IMOSDATALIST_TYPE.ZERSPANBARKEIT, data);
            return data;
        }


        #endregion

        #region PARAMETER BELAGSBEARBEITUNG

        private ObservableCollection<DataListElement> BelagBearbeitungBeschichtung()
        {
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // Three coating states numbered 0 to 2: Roh, Vorfurniert and Beschichtet.
            item = new DataListElement() { Index = 0, Name = Translate(9395, "Roh") };
            data.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(9396, "Vorfurniert") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(9397, "Beschichtet") };
            data.Add(item);
            _list.Add(IMOSDATALIST_TYPE.BELAG_BEARBEITUNG_BESCHICHTUNG, data);
            return data;
        }

        private ObservableCollection<DataListElement> BelagBeschichtungTyp()
        {
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // Sonstiges comes first as 0, followed by Kunststofffolie 1 and Furnier 2.
            item = new DataListElement() { Index = 0, Name = Translate(9398, "Sonstiges") };
            data.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(9399, "Kunststofffolie") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(9400, "Furnier") };
            data.Add(item);
            _list.Add(IMOSDATALIST_TYPE.BELAG_BESCHICHTUNG_TYP, data);
            return data;
        }

        #endregion

        #region PARAMETER ROHMATERIAL

        private ObservableCollection<DataListElement> RawMatGrain()
        {  // MASERUNGSRICHTUNG
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // The grain direction list has only Index 1 and 2, so a stored 0 matches neither
            // direction.
            item = new DataListElement() { Index = 1, Name = Translate(10704, "X-Richtung") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(10705, "Y-Richtung") };
            data.Add(item);
            _list.Add(IMOSDATALIST_TYPE.RAW_MAT_GRAIN, data);
            return data;
        }

        #endregion

        #region PROFIL

        private ObservableCollection<DataListElement> ProfilBearbeitungsseite()
        {
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // Egal is 0, nur oben 1, nur unten 2 and Beidseitig 3, numbered in display order.
            item = new DataListElement() { Index = 0, Name = Translate(9484, "Egal") };
            data.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(13340, "nur oben") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(13341, "nur unten") };
            data.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(13339, "Beidseitig ") };
            data.Add(item);
            _list.Add(IMOSDATALIST_TYPE.PROFIL_BEARBEITUNGSSEITE, data);
            return data;
        }

        private ObservableCollection<DataListElement> ProfilBearbeitungen()
        {
            // A single counter numbers every entry below, so the Index of each item depends on its
            // position in this method.
            var i = 0;
            var data = new ObservableCollection<DataListElement>();
            DataListElement item = null;
            // The post increment hands the current value to Index and then raises i, so the first
            // entry gets 0, the second 1, and so on.
            item = new DataListElement() { Index = i++, Name = Translate(9386, "Ohne Berücksichtigung") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9387, "Fräsen in Platte") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9388, "Beleimung von Dünnkanten (ABS, Furnier, etc.)") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9389, "Postforming") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9390, "Massivholzkante") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9391, "Post. Eigenfertigung") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9392, "Softforming") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9393, "Fräsen + Beleimen") };
            data.Add(item);
            item = new DataListElement() { Index = i++, Name = Translate(9394, "Massivholzkante + Fräsen") };
            data.Add(item);
            // This last entry receives Index 9, giving ten entries; putting a new entry anywhere
            // but at the end would shift the Index of every later entry by one.
            item = new DataListElement() { Index = i++, Name = Translate(5439, "Beleimung+Vorformatieren") };
            data.Add(item);
            // The key used here is PROFIL_BEARBEITUNG_TYP, which callers must use to find this
            // list in _list.
            _list.Add(IMOSDATALIST_TYPE.PROFIL_BEARBEITUNG_TYP, data);
            return data;
        }

        private ObservableCollection<DataListElement> GetRundungList()
        {
            // Unlike the CAM and profile builders, this one and the four that follow are never
            // added to _list and only hand their collection back to the caller.
            ObservableCollection<DataListElement> data = new ObservableCollection<DataListElement>();
            DataListElement item;

            //1 - Keine Rundung
            item = new DataListElement() { Index = 0, Name = Translate(19195, "Preise nicht runden") };
            data.Add(item);
            //2 - Letzte Stelle
            item = new DataListElement() { Index = 1, Name = Translate(19198, "auf Einerstelle runden") };
            data.Add(item);
            //3 - Mehr als 5 dann auf 10er aufrunden
            item = new DataListElement() { Index = 2, Name = Translate(19199, "Auf Zehnerstelle runden") };
            data.Add(item);
            // Only returned, so each call builds and translates a new collection.
            return data;
        }

        private ObservableCollection<DataListElement> GetPreisfeldList()
        {
            ObservableCollection<DataListElement> data = new ObservableCollection<DataListElement>();
            DataListElement item;

            // The price fields are numbered from 0, so Preisfeld 1 has Index 0 and Preisfeld 3 has
            // Index 2.
            item = new DataListElement() { Index = 0, Name = Translate(19200, "Preisfeld 1") };
            data.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(19201, "Preisfeld 2") };
            data.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(19202, "Preisfeld 3") };
            data.Add(item);
            return data;
        }

        private ObservableCollection<DataListElement> GetKalkmodeList(bool bWebService)
        {
            ObservableCollection<DataListElement> data = new ObservableCollection<DataListElement>();
            DataListElement item;

            //0 - Zuschlagskalkulation
            item = new DataListElement() { Index = 0, Name = Translate(19061, "Zuschlagskalkulation") };
            // The first four calculation modes, Index 0 to 3, are always present whatever
            // bWebService is.
            data.Add(item);

            //1 - Materialzuschlagskalkulation
            item = new DataListElement() { Index = 1, Name = Translate(19196, "Materialzuschlagskalkulation") };
            data.Add(item);

            //2 - Katalogpreiskalkulation
            item = new DataListElement() { Index = 2, Name = Translate(19197, "Katalogpreiskalkulation") };
            data.Add(item);
            //3 - Preisdatenbank
            item = new DataListElement() { Index = 3, Name = Translate(19704, "Preisdatenbank") };
            data.Add(item);

            // With bWebService false the list ends at Index 3 with four entries; with true a fifth
            // entry with Index 4 is appended.
            if (bWebService)
            {
                //4 - Preisanfrage
                item = new DataListElement() { Index = 4, Name = Translate(24249, "Preisanfrage mit Web Service") };
                // Being added last keeps the existing Index values 0 to 3 unchanged whether or not
                // this entry is present.
                data.Add(item);
            }

            return data;
        }

        private ObservableCollection<DataListElement> GetUserRightsList()
        {
            // 0 = "Administrator
            // 1 = "Super-Hauptbenutzer"
            // 2 = "Hauptbenutzer"
            // 3 = "Benutzer"

            var data = new ObservableCollection<DataListElement>();

            DataListElement item;

            //Administrator
            item = new DataListElement() { Index = 0, Name = Translate(19491, "Administrator") };
            data.Add(item);
            //Super-Hauptbenutzer
            item = new DataListElement() { Index = 1, Name = Translate(19492, "Super-Hauptbenutzer") };
            data.Add(item);
            //Hauptbenutzer
            item = new DataListElement() { Index = 2, Name = Translate(19493, "Hauptbenutzer") };
            data.Add(item);
            //Benutzer
            item = new DataListElement() { Index = 3, Name = Translate(19494, "Benutzer") };
            data.Add(item);

            // Only returned, never added to _list.
            return data;
        }

        private ObservableCollection<DataListElement> GeRangeNumberDateList()
        {
            var data = new ObservableCollection<DataListElement>();

            DataListElement item;

            //kein Datum verwenden
            item = new DataListElement() { Index = 0, Name = Translate(19597, "kein Datum verwenden") };
            data.Add(item);
            //JJ
            item = new DataListElement() { Index = 1, Name = Translate(19598, "JJ") };
            data.Add(item);
            //JJJJ
            item = new DataListElement() { Index = 2, Name = Translate(19599, "JJJJ") };
            data.Add(item);
            //JJMM
            item = new DataListElement() { Index = 3, Name = Translate(19600, "JJMM") };
            data.Add(item);
            //JJJJMM
            item = new DataListElement() { Index = 4, Name = Translate(19601, "JJJJMM") };
            data.Add(item);
            //JJMMTT
            item = new DataListElement() { Index = 5, Name = Translate(19602, "JJMMTT") };
            data.Add(item);
            //JJJJMMTT
            item = new DataListElement() { Index = 6, Name = Translate(19603, "JJJJMMTT") };
            data.Add(item);
            //MMTT
            item = new DataListElement() { Index = 7, Name = Translate(19708, "MMTT") };
            data.Add(item);
            //MM
            item = new DataListElement() { Index = 8, Name = Translate(19709, "MM") };
            data.Add(item);

            // Returns nine entries numbered 0 to 8.
            return data;
        }


        public int TranslateCalcType(int workstepType)
        {
            // Starts at 0, so any workstep type that no case below handles, including 0 and
            // negative values, returns 0.
            var param2 = 0;
            switch (workstepType)
            {
                case 1:
                    param2 = 20;
                    break;
                case 2:
                    param2 = 162;
                    break;
                // Types 3 and 4 both map to 157, so this mapping is not one to one and the type
                // cannot be recovered from its result.
                case 3:
                    param2 = 157;
                    break;
                case 4:
                    param2 = 157;
                    break;
                case 5:
                    param2 = 156;
                    break;
                case 6:
                    param2 = 165;
                    break;
                case 7:
                    param2 = 36;
                    break;
                case 8:
                    param2 = 193;
                    break;
                case 9:
                    param2 = 174;
                    break;
                case 10:
                    param2 = 100;
                    break;
                case 11:
                    param2 = 102;
                    break;
                case 12:
                    param2 = 101;
                    break;
                case 13:
                    param2 = 104;
                    break;
                case 14:
                    param2 = 188;
                    break;
                case 15:
                    param2 = 168;
                    break;
                case 16:
                    param2 = 170;
                    break;
                case 17:
                    param2 = 164;
                    break;
                case 18:
                    param2 = 173;
                    break;
                case 19:
                    param2 = 106;
                    break;
                case 20:
                    param2 = 192;
                    break;
                case 21:
                    param2 = 180;
                    break;
                case 22:
                    param2 = 159;
                    break;
                case 23:
                    param2 = 160;
                    break;
                case 24:
                    param2 = 161;
                    break;
                case 25:
                    param2 = 181;
                    break;

                // Types 26 to 28 complete the contiguous range 1 to 28 that has mappings.
                case 26:
                    param2 = 239;
                    break;
                case 27:
                    param2 = 227;
                    break;
                case 28:
                    param2 = 262;
                    break;

                // Type 198 is passed through unchanged, so TranslateCalcType(198) returns 198.
                case 198:
                    param2 = workstepType;
                    break;

            }

            // For example, TranslateCalcType(5) returns 156, while TranslateCalcType(29) matches
            // no case and returns 0.
            return param2;

        }
        #endregion
    }
}
