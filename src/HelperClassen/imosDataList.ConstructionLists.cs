/*
 * Builds the fixed choice lists behind construction properties, one private method per list. Each
 * method creates an ObservableCollection of DataListElement entries and gives each entry an Index
 * and a Name. The Index is the value that stands for the choice. The Name comes from Translate,
 * given a text number and a German text. The method then adds the collection to the shared _list
 * under its IMOSDATALIST_TYPE key and returns that same instance, so a change made through either
 * reference is seen through the other. Only the function element list is reordered, by its
 * translated names; every other list keeps the order in which its entries are added.
 */
using System.Linq;
using Telerik.Windows.Data;
using imos;
using System.Collections.ObjectModel;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.HelperClassen
{
    public partial class imosDataList: IimosDataList
    {

        /// <summary>
        /// Funktionselemente
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> FuncelemsList()
        {
            // The entries are added in the order written here, but that order is thrown away by
            // the sort before the list is registered.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            // Index takes the FUNCELEMS value cast to int, so the stored selection is the enum
            // value itself, not the entry's position in the list. The no-selection entry is
            // labelled with a dash.
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.KEINE_AUSWAHL, Name = Translate(19290, "-")});
            list.Add(new DataListElement() {Index = (int)FUNCELEMS.FACHBODENTRAEGER, Name = Translate(10331, "Fachbodenträger")});
            list.Add(new DataListElement() {Index = (int)FUNCELEMS.FACHBOEDEN, Name = Translate(10332, "Fachboden")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.GEHRUNGSVERBINDER, Name = Translate(10333, "Gehrungsverbinder") });
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.GRIFF, Name = Translate(10334, "Griff") });
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.MITTELSEITENVERBINDER, Name = Translate(10335, "Mittelseitenverbinder") });
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.DREHTUEREN, Name = Translate(10336, "Drehtüren") });
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.ECKVERBINDER, Name = Translate(10337, "Eckverbinder") });
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.RUECKWANDVERBINDER, Name = Translate(5838, "Rückwandverbinder")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SCHRANKAUFHAENGER, Name = Translate(5839, "Schrankaufhänger")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.FALT_SCHIEBETUER, Name = Translate(5840, "Falt-/Schiebetür")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_EIGENFERTIGUNG, Name = Translate(5841, "Schubkasten Eigenfertigung")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_TABLARAUSZUG, Name = Translate(5842, "Schubkasten Tablarauszug")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_VIERSEITENZARGENSYSTEM, Name = Translate(5843, "Schubkasten Vierseitenzargensystem")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_DREISEITENZARGENSYSTEM, Name = Translate(5844, "Schubkasten Dreiseitenzargensystem")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_ZWEISEITENZARGENSYSTEM, Name = Translate(5845, "Schubkasten Zweiseitenzargensystem")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_ZWEISEITENRELINGSYSTEM, Name = Translate(5846, "Schubkasten Zweiseitenrelingsystem")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_SCHLIESSSYSTEM, Name = Translate(5847, "Schubkasten Schließsystem")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_DREISEITENZARGENSYSTEM_25MM, Name = Translate(5885, "Schubkasten: Dreiseitenzargensystem 25mm")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_INNENKASTEN, Name = Translate(5890, "Schubkasten: Innenkasten")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_INNENKASTEN_25MM, Name = Translate(5891, "Schubkasten: Innenkasten 25mm")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SK_SERVOSYSTEM, Name = Translate(4911,$"Schubkasten: Servosystem")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.SCHLOSS, Name = Translate(5973, "Schloss")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.DAEMPFER, Name = Translate(4955, "Dämpfer")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.KLAPPEN, Name = Translate(4953, "Klappen")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.ROLLLADEN, Name = Translate(4937, "Rollläden")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.TRANSPORTCLIP, Name = Translate(4935, "Transportclip")});
            list.Add(new DataListElement() { Index = (int)FUNCELEMS.STOLLENSCHARNIER, Name = Translate(4886, "Stollenscharnier") });
            // The sort runs after Translate, so the displayed order follows the active language's
            // texts and can differ between languages. The no-selection entry is sorted like any
            // other and is not kept first. OrderBy on a string key uses the default string
            // comparer, which is culture-sensitive. The constructor copies the sorted sequence
            // into a new collection, and the variable is rebound to it, so the unsorted collection
            // is dropped.
            list = new ObservableCollection<DataListElement>(list.OrderBy(item => item.Name));
            // The sorted collection is the one registered and returned. Registering before the
            // sort would leave the unsorted collection in _list while callers receive a different
            // instance.
            _list.Add(IMOSDATALIST_TYPE.FUNCELEMS, list);
            return list;
        }
        /// <summary>
        /// Arbeitsgruppen Endform
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> WorkgroupEndformList()
        {
            // Index carries the WORKGROUP_ENDFORM value, as the machining list carries
            // WORKGROUP_MACHINING. From here on no list is sorted, so the order of adding is the
            // display order.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = (int)WORKGROUP_ENDFORM.ECKIG, Name = Translate(11619, "eckig") });
            list.Add(new DataListElement() { Index = (int)WORKGROUP_ENDFORM.RUND, Name = Translate(11620, "rund") });
            _list.Add(IMOSDATALIST_TYPE.WORKGROUP_ENDFORM, list);
            return list;
        }

        /// <summary>
        /// Arbeitsgruppen Bearbeitung
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> WorkgroupMachiningList()
        {
            // Five machining kinds, each Index taken from WORKGROUP_MACHINING rather than from its
            // position, so the enum values decide what is stored.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = (int)WORKGROUP_MACHINING.BOHRLOCH, Name = Translate(7677, "Bohrloch") });
            list.Add(new DataListElement() { Index = (int)WORKGROUP_MACHINING.NUT, Name = Translate(7678, "Nut") });
            list.Add(new DataListElement() { Index = (int)WORKGROUP_MACHINING.RECHTECKTASCHE, Name = Translate(7679, "Rechtecktasche") });
            list.Add(new DataListElement() { Index = (int)WORKGROUP_MACHINING.KREISTASCHE, Name = Translate(7680, "Kreistasche") });
            list.Add(new DataListElement() { Index = (int)WORKGROUP_MACHINING.KONTUR, Name = Translate(1367, "Kontur") });
            _list.Add(IMOSDATALIST_TYPE.WORKGROUP_MACHINING,list);
            return list;
        }

        /// <summary>
        /// Anzahl Lngteil-Stützl
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> LngteilStuetzlAnzList()
        {
            // Index is a plain literal here: 0 for single and 1 for double. The label Doppelt uses
            // text number 9292, while the roller shutter lists use 11609 for the same German word,
            // so the two labels are looked up separately.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(9291, "Einfach") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(9292, "Doppelt") });
            _list.Add(IMOSDATALIST_TYPE.LNGTEIL_STUETZL_ANZ, list);
            return list;
        }

        /// <summary>
        /// Schließrichtung Rollladen horizontal
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> FstuerschliessendHRollladenList()
        {
            // Indices start at 1, not 0: Links is 1, Rechts is 2 and Doppelt is 3. A stored 0
            // matches no entry in this list.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 1, Name = Translate(753, "Links") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(754, "Rechts") });
            list.Add(new DataListElement() { Index = 3, Name = Translate(11609, "Doppelt") });
            _list.Add(IMOSDATALIST_TYPE.FSTUERSCHLIESSEND_H_ROLLLADEN, list);
            return list;
        }

        /// <summary>
        /// Schließrichtung Rollladen vertikal
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> FstuerschliessendVRollladenList()
        {
            // Same numbering as the horizontal list, with Oben and Unten in place of Links and
            // Rechts. A stored 2 therefore means right in one list and bottom in the other; the
            // list key decides which reading applies.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 1, Name = Translate(751, "Oben") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(752, "Unten") });
            list.Add(new DataListElement() { Index = 3, Name = Translate(11609, "Doppelt") });
            _list.Add(IMOSDATALIST_TYPE.FSTUERSCHLIESSEND_V_ROLLLADEN, list);
            return list;
        }

        /// <summary>
        /// RechtwinkligProp 
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> BodenrechtwinkligList()
        {
            // Kurze Seite and Lange Seite have Index 1 and 2 here but 0 and 1 in the depth
            // reference list. Both lists use the same text numbers, so a value must be read
            // against the list it came from.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(5228, "Winkelhalbierende") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(5229, "Kurze Seite") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(5230, "Lange Seite") });
            _list.Add(IMOSDATALIST_TYPE.BODENRECHTWINKLIG, list);
            return list;
        }

        /// <summary>
        /// TiefenbezugProp
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> BodentiefenbezugList()
        {
            // Two entries starting at 0: a stored 0 means the short side and 1 the long side, one
            // lower than the same labels in the right-angle list.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(5229, "Kurze Seite") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(5230, "Lange Seite") });
            _list.Add(IMOSDATALIST_TYPE.BODENTIEFENBEZUG, list);
            return list;
        }

        /// <summary>
        //Überlappung Orientierung
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> UeberlappungFstuerList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(10350, "gleiche Türbreiten") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(10351, "gleiche Frontbreiten") });
            _list.Add(IMOSDATALIST_TYPE.UEBERLAPPUNG_FSTUER, list);
            return list;
        }

        /// <summary>
        //Überlappung Reihenfolge
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> ReihenfolgeFstuerList()
        {
            // Index 0 places the first door from the left in front of the second, and 1 places it
            // behind. No other values are listed.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(10354, "Erste Tür von links vor zweiter") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(10355, "Erste Tür von links hinter zweiter") });
            _list.Add(IMOSDATALIST_TYPE.REIHENFOLGE_FSTUER, list);
            return list;
        }

        /// <summary>
        //Überlappung Anzahl Laufreihen
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> AnzlaufreihenFstuerList()
        {
            // Indices are 1 and 2, matching the number of running rows each label names. The two
            // overlap lists above start at 0 instead.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 1, Name = Translate(10352, "Einreihig") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(10353, "Zweireihig") });
            _list.Add(IMOSDATALIST_TYPE.ANZLAUFREIHEN_FSTUER, list);
            return list;
        }

        /// <summary>
        //Konstruktionsart Faltschiebetür ohne Blende.
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> KonstrartFstuerOhneblendeList()
        {
            // The first two entries match those of the list with a panel: same Index 0 and 1 and
            // the same text numbers. A value of 0 or 1 reads the same in both lists, while 2
            // exists only in the list with the panel.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(9040, "Aufschlagend")});
            list.Add(new DataListElement() { Index = 1, Name = Translate(12023, "Einschlagend")});
            _list.Add(IMOSDATALIST_TYPE.KONSTRART_FSTUER_OHNEBLENDE, list);
            return list;
        }

        /// <summary>
        //Konstruktionsart Faltschiebetür.
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> KonstrartFstuerMitBlendeList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(9040, "Aufschlagend")});
            list.Add(new DataListElement() { Index = 1, Name = Translate(12023, "Einschlagend")});
            // This third entry, Index 2, is the only difference from the list without a panel.
            list.Add(new DataListElement() { Index = 2, Name = Translate(10343, "Einschlagend mit Blende")});
            _list.Add(IMOSDATALIST_TYPE.KONSTRART_FSTUER_MITBLENDE, list);
            return list;
        }

        /// <summary>
        //Konstruktionsart Faltschiebetüren
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> AusfuhrungFaltSchiebetuerenList()
        {
            // Indices 0 to 4 run in the order added. 3 and 4 are the vertical and horizontal
            // roller shutter variants, after the sliding, folding and folding-sliding door kinds.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(10340, "Schiebetür") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(10341, "Falttür") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(10342, "Faltschiebetür") });
            list.Add(new DataListElement() { Index = 3, Name = Translate(10364, "Rollladen vertikal") });
            list.Add(new DataListElement() { Index = 4, Name = Translate(10365, "Rollladen horizontal") });
            _list.Add(IMOSDATALIST_TYPE.AUSFUHRUNG_FALT_SCHIEBETUEREN, list);
            return list;
        }

        /// <summary>
        //Anschlag
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> AnschlagList()
        {
            var list = new ObservableCollection<DataListElement>();
            // The indices skip 2: front edge is 1 and rear edge is 3, so these entries cannot be
            // addressed by position.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9101, "Vorderkante") }); // Vorderkante
            list.Add(new DataListElement() { Index = 3, Name = Translate(9102, "Hinterkante") }); // Hinterkante
            _list.Add(IMOSDATALIST_TYPE.ANSCHLAG, list);
            return list;
        }

        /// <summary>
        //KonstrrichtungProp
        //Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> KonstrrichtungList()
        {
            // Five direction choices with Index 0 to 4. Each of the first two labels names two
            // directions, right/bottom and left/top, under a single text number.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(9090, "rechts / unten")});
            list.Add(new DataListElement() { Index = 1, Name = Translate(9091, "links / oben")});
            list.Add(new DataListElement() { Index = 2, Name = Translate(5853, "innen")});
            list.Add(new DataListElement() { Index = 3, Name = Translate(5854, "aussen")});
            list.Add(new DataListElement() { Index = 4, Name = Translate(5855, "mitte")});
            _list.Add(IMOSDATALIST_TYPE.KONSTRRICHTUNG, list);
            return list;
        }


        /// <summary>
        /// AusrichtungTraverse 
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> AusrichtungTraverseList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(1014, "Horizontal") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(1015, "Vertikal") });
            _list.Add(IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE, list);
            return list;
        }

        #region "Bodenplatte"

        /// <summary>
        /// Konstruktionsart des Bodens bei Zargen.
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> KonstrartBodenList()
        {
            // Indices start at 1: Einschlagend is 1, Durchgehend is 2 and Auf Gehrung is 3.
            // Einschlagend also has Index 1 in the folding door lists but 2 in the door
            // construction list.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 1, Name = Translate(12023, "Einschlagend") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(12039, "Durchgehend") });
            list.Add(new DataListElement() { Index = 3, Name = Translate(9185, "Auf Gehrung") });
            _list.Add(IMOSDATALIST_TYPE.KONSTRART_BODEN, list);
            return list;
        }

        /// <summary>
        /// Ausführung einer Bodenplatte/ Traverse.
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> BodenausfuehrungList()
        {
            // 0 selects a bottom panel and 1 a cross rail, in the order added.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(9026, "Boden") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(6025, "Traverse") });
            _list.Add(IMOSDATALIST_TYPE.BODENAUSFUEHRUNG, list);
            return list;
        }

        /// <summary>
        /// Ausrichtung der Bodenplatte.
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> BodenausrichtungList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(10712, "Bodenausrichtung an beiden Seiten") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(10713, "Bodenausrichtung rechtwinkelig zu einer Seite") });
            _list.Add(IMOSDATALIST_TYPE.BODENAUSRICHTUNG, list);
            return list;
        }

        #endregion

        /// <summary>
        /// Innen Außen
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> GetInnenAussenList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(5762, "Innen") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(5763, "Aussen") });
            _list.Add(IMOSDATALIST_TYPE.INNEN_AUSSEN, list);
            return list;
        }

        /// <summary>
        /// Links Rechts
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> GetLinksRechtsList()
        {
            // Links and Rechts here use text numbers 5627 and 5628 with Index 0 and 1. The
            // horizontal roller shutter list uses 753 and 754 with 1 and 2, and the door hinge
            // list uses 505 and 154 with 1 and 0, so the three lists are not interchangeable.
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 0, Name = Translate(5627, "Links") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(5628, "Rechts") });
            _list.Add(IMOSDATALIST_TYPE.LINKS_RECHTS, list);
            return list;
        }

        /// <summary>
        /// MVK Format
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> MvkFormatList()
        {
            var list = new ObservableCollection<DataListElement>();
            // The current format is added first with Index 1, and the older format follows with
            // Index 0. The display order is therefore the reverse of the numeric order, and a
            // lookup by position would swap the two.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9901, "Aktuelles Format") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(9902, "9.0 Format") });
            _list.Add(IMOSDATALIST_TYPE.MVK_FORMAT, list);
            return list;
        }

        /// <summary>
        /// PosVerbinderTuerList
        /// </summary>
        private ObservableCollection<DataListElement> GetPosVerbinderTuerList()
        {
            var list = new ObservableCollection<DataListElement>();
            // Three references for the connector position, Index 0 to 2 in display order.
            list.Add(new DataListElement() { Index = 0, Name = Translate(9429, "Tür Unterkante") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(9430, "Korpusinnenmaß") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(9431, "Korpusaußenmaß") });
            _list.Add(IMOSDATALIST_TYPE.POSVERBINDER_TUER, list);
            return list;
        }


        /// <summary>
        /// AnordnungFugeTuerList
        /// </summary>
        private ObservableCollection<DataListElement> GetAnordnungFugeTuerList()
        {
            var list = new ObservableCollection<DataListElement>();
            // The indices are reversed here too: equal width is shown first but stored as 1, and
            // the centred joint is shown second and stored as 0.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9345, "gleiche Breite") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(9346, "Fuge mittig") });
            _list.Add(IMOSDATALIST_TYPE.ANORDNUNGFUGE_TUER, list);
            return list;
        }

        /// <summary>
        /// PosBezugTuerList
        /// </summary>
        private ObservableCollection<DataListElement> GetPosBezugTuerList()
        {
            var list = new ObservableCollection<DataListElement>();
            // The display order is 3, 2, 0, and 1 is not offered. Auto is shown last but stored as
            // 0.
            list.Add(new DataListElement() { Index = 3, Name = Translate(9038, "Anschlagseite") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(9039, "Aufschlagseite") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(9046, "Auto") });
            _list.Add(IMOSDATALIST_TYPE.POSBEZUG_TUER, list);
            return list;
        }

        /// <summary>
        /// RechtwBezugTuerList
        /// </summary>
        private ObservableCollection<DataListElement> GetRechtwBezugTuerList()
        {
            var list = new ObservableCollection<DataListElement>();
            // Same two labels and text numbers as the position reference list, but stored as 1 and
            // 0 instead of 3 and 2.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9038, "Anschlagseite") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(9039, "Aufschlagseite") });
            _list.Add(IMOSDATALIST_TYPE.RECHTWBEZUG_TUER, list);
            return list;
        }

        /// <summary>
        /// Builds the flap hinge-side list, registered under ANSCHLAG_KLAPPE. Top is stored as 2
        /// and bottom as 3, so 0 and 1 are not offered. The bottom label reuses text number 752,
        /// the one the vertical roller shutter list uses for Unten.
        /// </summary>
        private ObservableCollection<DataListElement> GetAnschlagKlappeList()
        {
            var list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = 2, Name = Translate(153, "oben") });
            list.Add(new DataListElement() { Index = 3, Name = Translate(752, "unten") });
            _list.Add(IMOSDATALIST_TYPE.ANSCHLAG_KLAPPE, list);
            return list;
        }

        /// <summary>
        /// AnschlagTuerList
        /// </summary>
        private ObservableCollection<DataListElement> GetAnschlagTuerList()
        {
            var list = new ObservableCollection<DataListElement>();
            // Left is added first but stored as 1; right follows and is stored as 0.
            list.Add(new DataListElement() { Index = 1, Name = Translate(505, "Links") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(154, "Rechts") });
            _list.Add(IMOSDATALIST_TYPE.ANSCHLAG_TUER, list);
            return list;
        }

        #region "Tür"

        /// <summary>
        /// Konstruktionsart für Tür
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> GetKonstrartTuerTypeList()
        {
            var list = new ObservableCollection<DataListElement>();
            // Indices 1 and 2 here, while the folding door construction lists give the same two
            // text numbers 0 and 1.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9040, "Aufschlagend") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(12023, "Einschlagend") });

            _list.Add(IMOSDATALIST_TYPE.KONSTRART_TUER, list);
            return list;
        }


        /// <summary>
        /// Türart
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> GetTuerArtTypeList()
        {
            var list = new ObservableCollection<DataListElement>();
            // Single and double door have Index 1 and 2, the same values and text numbers the door
            // execution list uses. A door kind value therefore reads the same in both lists.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9027, "Einzeltür") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(9032, "Doppeltür") });

            _list.Add(IMOSDATALIST_TYPE.TUERART, list);
            return list;
        }

        /// <summary>
        /// Ausführungstyp für Türen/Klappen
        /// Initialisiert die DataList-Elemente
        /// </summary>
        private ObservableCollection<DataListElement> GetTuerAusfuehrungTypeList()
        {
            var list = new ObservableCollection<DataListElement>();
            // Extends the door kind list with a flap at Index 0. Entries 1 and 2 keep their values
            // and text numbers from that list.
            list.Add(new DataListElement() { Index = 0, Name = Translate(9033, "Klappe") });
            list.Add(new DataListElement() { Index = 1, Name = Translate(9027, "Einzeltür") });
            list.Add(new DataListElement() { Index = 2, Name = Translate(9032, "Doppeltür") });

            _list.Add(IMOSDATALIST_TYPE.TUERAUSFUEHRUNG, list);
            return list;
        }

        #endregion

        /// <summary>
        /// Freie Stützung bzw. Verwendung freier Stützung
        /// </summary>
        private ObservableCollection<DataListElement> LngteilFreieStuetzlList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            // Per article is shown first but stored as 1; for all articles follows and is stored
            // as 0.
            list.Add(new DataListElement() { Index = 1, Name = Translate(9294, "Pro Artikel") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(9295, "Für alle Artikel") });
            _list.Add(IMOSDATALIST_TYPE.LNGTEIL_FREIE_STUETZL, list);
            return list;
        }

    }
}
