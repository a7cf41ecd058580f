/*
 * Builds the fixed selection lists for work plans, work steps, conditions, tool geometries,
 * identical parts, connection situations, document viewports and other option sets. Each private
 * method creates a new ObservableCollection of DataListElement entries, each pairing a stored
 * Index (and sometimes a Key) with a display Name from Translate, which receives a numeric text id
 * and German default text. The method then registers that collection in the shared _list under its
 * IMOSDATALIST_TYPE key and returns the same instance, so the caller and the registry hold one
 * object. Some lists are sorted by translated Name before registration, so their display order
 * depends on the active language, while each entry keeps its Index and Key.
 */
using imos.Data.Model.Basisdaten;
using System.Linq;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// Statische Datenklasse für Listenobjekte
    /// </summary>
    public partial class imosDataList : IimosDataList
    {
        #region private Methoden

        /// <summary>
        /// Setzt die für Arbeitsplan gültigen Typen
        /// { CALCULATION_PLANTYPE-Liste }
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> CalcTypesArbeitsplaene()
        {
            // The list starts empty and is filled entry by entry. The insertion order below has no
            // effect on what callers see, because the list is replaced by a copy sorted by Name
            // before it is stored.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();
            // One variable is reused for every entry. Each assignment creates a new
            // DataListElement, so entries already added are not changed by the next assignment.
            DataListElement item = null;

            // Index identifies the type; it is not the row position. The first entry added carries
            // 18 and the second carries 1, and sorting moves positions again, so lookups must
            // match on Index. Translate gets a text number and the German text to use as default.
            item = new DataListElement() { Index = 18, Name = Translate(9233, "Aufträge") };       //Aufträge
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(1060, "Artikel") };       //Artikel
            datalist.Add(item);
            item = new DataListElement() { Index = 7, Name = Translate(5865, "Blende") };       //Blende
            datalist.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(5370, "Boden") };        //Boden
            datalist.Add(item);
            item = new DataListElement() { Index = 26, Name = Translate(5840, "Falten und Schieben") };  //Falten und Schieben
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(12209, "Korpusseite") };      //Korpusseite
            datalist.Add(item);
            item = new DataListElement() { Index = 4, Name = Translate(6013, "Mittelseite") };  //Mittelseite
            datalist.Add(item);
            item = new DataListElement() { Index = 5, Name = Translate(1049, "Rückwand") };    //Rückwand
            datalist.Add(item);
            item = new DataListElement() { Index = 6, Name = Translate(1211, "Tür") };     //Tür
            datalist.Add(item);
            item = new DataListElement() { Index = 27, Name = Translate(7984, "neue Schubkästen") };   //neue Schubkästen
            datalist.Add(item);
            item = new DataListElement() {Index = 22, Name = Translate(11554, "Arbeitsplatten") };    //Arbeitsplatten
            datalist.Add(item);
            item = new DataListElement() { Index = 23, Name = Translate(11555, "Kranzleisten") };    //Kranzleisten
            datalist.Add(item);
            item = new DataListElement() { Index = 24, Name = Translate(11556, "Lichtleisten") };    //Lichtleisten
            datalist.Add(item);
            item = new DataListElement() { Index = 25, Name = Translate(19117, "Sockelleisten") };    //Sockelleisten
            datalist.Add(item);

            // This group and the next add Index values (9, 15, 28, then 10, 11, 12, 14) that fall
            // between those above. The blank-line grouping exists only in the source, because
            // sorting by Name ignores it.
            item = new DataListElement() { Index = 9, Name = Translate(791, "Bauteilausprägung") };      //Bauteilausprägung
            datalist.Add(item);
            item = new DataListElement() { Index = 15, Name = Translate(10414, "MVK") };       //MVK
            datalist.Add(item);
            item = new DataListElement() { Index = 28, Name = Translate(19118, "Neue Verbinder") };    //Neue Verbinder
            datalist.Add(item);

            // Across the whole list the Index values between 1 and 28 have gaps; for example, no
            // entry uses 8 or 13.
            item = new DataListElement() { Index = 10, Name = Translate(2026, "Material") };       //Material
            datalist.Add(item);
            item = new DataListElement() { Index = 11, Name = Translate(14057, "Beschichtung") };      //Beschichtung
            datalist.Add(item);
            item = new DataListElement() { Index = 12, Name = Translate(5044, "Profil") };  //Profil
            datalist.Add(item);
            item = new DataListElement() { Index = 14, Name = Translate(1121, "Farbprinzipien") };    //Farbprinzipien
            datalist.Add(item);

            // OrderBy sorts by translated Name with the default string comparer, so the order
            // follows the current language. With the German defaults, Arbeitsplatten comes before
            // Artikel, which comes before Aufträge. OrderBy is stable, so equal names keep their
            // insertion order. A new collection is built from the sorted sequence and assigned to
            // datalist, so the unsorted one is dropped.
            datalist = new System.Collections.ObjectModel.ObservableCollection<DataListElement>(datalist.OrderBy(entry => entry.Name));
            // Registered under CALCULATION_PLANTYPE after the reassignment above. If this step ran
            // earlier, the registry would hold the unsorted list while callers received the sorted
            // one.
            _list.Add(IMOSDATALIST_TYPE.CALCULATION_PLANTYPE, datalist);
            // The returned reference is the instance stored in _list, so changes the caller makes
            // to the collection are visible through the registry too.
            return datalist;
        }
        /// <summary>
        /// Setzt die für Arbeitsschritte gültigen Typen
        /// { CALCULATION_STEPTYPE-Liste }
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> CalcTypesArbeitsschritte()
        {
            // Builds the step-type list with the same entries and Index values as the plan-type
            // list plus one extra entry. The two methods are separate copies, so a type added to
            // one list does not appear in the other.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();
            
            DataListElement item = null;
            // The entries from here through Index 14 repeat the plan-type list with identical
            // Index values and text numbers.
            item = new DataListElement() { Index = 18, Name = Translate(9233, "Aufträge") };       //Aufträge
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(1060, "Artikel") };       //Artikel
            datalist.Add(item);
            item = new DataListElement() { Index = 7, Name = Translate(5865, "Blende") };       //Blende
            datalist.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(5370, "Boden") };        //Boden
            datalist.Add(item);
            item = new DataListElement() { Index = 26, Name = Translate(5840, "Falten und Schieben") };  //Falten und Schieben
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(12209, "Korpusseite") };      //Korpusseite
            datalist.Add(item);
            item = new DataListElement() { Index = 4, Name = Translate(6013, "Mittelseite") };  //Mittelseite
            datalist.Add(item);
            item = new DataListElement() { Index = 5, Name = Translate(1049, "Rückwand") };    //Rückwand
            datalist.Add(item);
            item = new DataListElement() { Index = 6, Name = Translate(1211, "Tür") };     //Tür
            datalist.Add(item);
            item = new DataListElement() { Index = 27, Name = Translate(7984, "neue Schubkästen") };   //neue Schubkästen
            datalist.Add(item);
            item = new DataListElement() { Index = 22, Name = Translate(11554, "Arbeitsplatten") };    //Arbeitsplatten
            datalist.Add(item);
            item = new DataListElement() { Index = 23, Name = Translate(11555, "Kranzleisten") };    //Kranzleisten
            datalist.Add(item);
            item = new DataListElement() { Index = 24, Name = Translate(11556, "Lichtleisten") };    //Lichtleisten
            datalist.Add(item);
            item = new DataListElement() { Index = 25, Name = Translate(19117, "Sockelleisten") };    //Sockelleisten
            datalist.Add(item);

            item = new DataListElement() { Index = 9, Name = Translate(791, "Bauteilausprägung") };      //Bauteilausprägung
            datalist.Add(item);
            item = new DataListElement() { Index = 15, Name = Translate(10414, "MVK") };       //MVK
            datalist.Add(item);
            item = new DataListElement() { Index = 28, Name = Translate(19118, "Neue Verbinder") };    //Neue Verbinder
            datalist.Add(item);

            // The plan-type list has no entry with Index 198, which lies far above the range 1 to
            // 28 used by the other entries.
            item = new DataListElement() { Index = 198, Name = Translate(1378, "Bearbeitung") };       //Bearbeitung
            datalist.Add(item);

            item = new DataListElement() { Index = 10, Name = Translate(2026, "Material") };       //Material
            datalist.Add(item);
            item = new DataListElement() { Index = 11, Name = Translate(14057, "Beschichtung") };      //Beschichtung
            datalist.Add(item);
            item = new DataListElement() { Index = 12, Name = Translate(5044, "Profil") };  //Profil
            datalist.Add(item);
            item = new DataListElement() { Index = 14, Name = Translate(1121, "Farbprinzipien") };    //Farbprinzipien
            datalist.Add(item);

            // Sorted by translated Name like the plan-type list, so the extra entry appears where
            // its text falls alphabetically, not where it was inserted. With the German defaults,
            // Bearbeitung falls between Bauteilausprägung and Beschichtung.
            datalist = new System.Collections.ObjectModel.ObservableCollection<DataListElement>(datalist.OrderBy(entry => entry.Name));
            // Registered under CALCULATION_STEPTYPE after sorting, so the stored and returned
            // collections are the same sorted instance.
            _list.Add(IMOSDATALIST_TYPE.CALCULATION_STEPTYPE, datalist);
            return datalist;
        }

        /// <summary>
        /// Liste der Bedingungstypen für Arbeitsplanzuordnung.
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetWorkplanBedingungList()
        {
            // This list is not sorted, so its three entries keep insertion order. The first row
            // carries Index 1 and the second Index 0, so row position and Index differ here.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();
            
            DataListElement item = null;
            item = new DataListElement() { Index = 1, Name = Translate(19248, "Automatisch zuordnen") };       //Automatisch zuordnen
            datalist.Add(item);
            item = new DataListElement() { Index = 0, Name = Translate(19249, "Individuell zuordnen") };       //Individuell zuordnen
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(19250, "Über Bedingungen zuordnen") };       //Über Bedingungen zuordnen
            datalist.Add(item);
            
            // Registered under WORKPLAN_BEDINGUNG_TYP in the order added, which is the order any
            // consumer of the stored list sees.
            _list.Add(IMOSDATALIST_TYPE.WORKPLAN_BEDINGUNG_TYP, datalist);
            return datalist;
        }
        /// <summary>
        /// Liste der möglichen Einheiten des Timecodes (z.B. auf dem Globalen Arbeitsgang).
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetTimeList()
        {
            // Builds an unsorted list whose Index values 0, 1 and 2 match the row positions, so
            // position and Index agree for this list.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            item = new DataListElement() { Index = 0, Name = Translate(19251, "Pro Minute") };       //Pro Minute
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(19252, "Pro Stunde") };       //Pro Stunde
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(19253, "Pro Tag") };       //Pro Tag
            datalist.Add(item);

            // Stored under CALCULATION_TIMETYPE in insertion order: minute, hour, day.
            _list.Add(IMOSDATALIST_TYPE.CALCULATION_TIMETYPE, datalist);
            return datalist;
        }
        /// <summary>
        /// Liste der Werkzeuggeometrietypen
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> ToolGeometryList()
        {
            // Builds the tool-geometry list in insertion order without sorting. Index values run 0
            // to 11, then jump to 30 and to 1001 through 1006, so after the twelfth row the Index
            // cannot be taken from the row position.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            // Index 0 gets an empty Name that does not go through Translate. It shows as a blank
            // choice in every language and stays first, because the list is not sorted.
            item = new DataListElement() { Index = 0, Name = "" };       //Kein Tooltyp
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(8048, "Bohrer") };       //Bohrer
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(8400, "Schaftfräser") };        //Schaftfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(8401, "T-Nutenfräser/Säge") };  //T-Nutenfräser/Säge
            datalist.Add(item);
            item = new DataListElement() { Index = 4, Name = Translate(8402, "Vollradienfräser") };      //Vollradienfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 5, Name = Translate(8403, "Radienfräser") };      //Radienfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 6, Name = Translate(8404, "Kugelfräser") };  //Kugelfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 7, Name = Translate(8405, "Konikfräser") };    //Konikfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 8, Name = Translate(8406, "Schwalbenschwanzf.") };      //Schwalbenschwanzf.
            datalist.Add(item);
            item = new DataListElement() { Index = 9, Name = Translate(8407, "Fasenfräser") };      //Fasenfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 10, Name = Translate(8408, "Tonnenfräser") };    //Tonnenfräser
            datalist.Add(item);
            item = new DataListElement() { Index = 11, Name = Translate(8409, "Linsenfräser") };   //Linsenfräser
            datalist.Add(item);
            // Index 30 breaks the consecutive run, so code that checks values by range must allow
            // for the gap between 11 and 30.
            item = new DataListElement() { Index = 30, Name = Translate(8145, "Säge") };       //Säge
            datalist.Add(item);
            // The entries from here on form a separate block with Index values from 1001 upward,
            // placed after the plain tool types because the list keeps insertion order.
            item = new DataListElement() { Index = 1001, Name = Translate(11670, "Kantenanleimaggregat") };       //Kantenanleimaggregat
            datalist.Add(item);
            item = new DataListElement() { Index = 1002, Name = Translate(11671, "Kantenabblasaggregat") };       //Kantenabblasaggregat
            datalist.Add(item);
            item = new DataListElement() { Index = 1003, Name = Translate(11672, "Kantenkappaggregat") };       //Kantenkappaggregat
            datalist.Add(item);
            item = new DataListElement() { Index = 1004, Name = Translate(11673, "Kantenbündigfräsaggregat") };       //Kantenbündigfräsaggregat
            datalist.Add(item);
            item = new DataListElement() { Index = 1005, Name = Translate(11674, "Kantenziehklinge") };       //Kantenziehklinge
            datalist.Add(item);
            item = new DataListElement() { Index = 1006, Name = Translate(11675, "Kantenabrunder") };       //Kantenabrunder
            datalist.Add(item);

            // Registered under TOOLGEOMETRY_LIST with 19 entries: twelve for Index 0 to 11, one
            // for 30 and six for 1001 to 1006.
            _list.Add(IMOSDATALIST_TYPE.TOOLGEOMETRY_LIST, datalist);
            return datalist;
        }
        /// <summary>
        /// Liste der Stringpositionen identische Bauteile
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetIdentStringposList()
        {
            // Three unsorted entries whose Index values 0, 1 and 2 match their positions.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            item = new DataListElement() { Index = 0, Name = Translate(6793, "Anfangsteil") };       //Anfangsteil
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(6794, "Zwischenteil") };        //Zwischenteil
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(6795, "Endteil") };  //Endteil
            datalist.Add(item);

            // Stored under IDENT_STRINGPOS in insertion order.
            _list.Add(IMOSDATALIST_TYPE.IDENT_STRINGPOS, datalist);
            return datalist;
        }
        /// <summary>
        /// Liste der Grouptype identische Bauteile
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetIdentGrouptypeList()
        {
            // Three unsorted entries with Index 0 to 2. Text numbers 1060 and 1061 are the ones
            // used for Artikel and Planposition in other lists of this class, so these captions
            // follow the same translations.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            item = new DataListElement() { Index = 0 ,Name = Translate(432, "Baugruppe") };       //Baugruppe
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(1060, "Artikel") };        //Artikel
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(1061, "Planposition") };  //Planposition
            datalist.Add(item);

            // Stored under IDENT_GROUPTYPE in insertion order.
            _list.Add(IMOSDATALIST_TYPE.IDENT_GROUPTYPE, datalist);
            return datalist;
        }

        /// <summary>
        /// Liste der möglichen Typen im Vergleich.
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConditionsComparisonsComparisonTypeList()
        {
            // In each comparison entry, Key is set to the same text as the Translate default. Key
            // therefore stays the fixed operator symbol in every language, while Name follows the
            // translation.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            item = new DataListElement() { Index = 0, Name = Translate(10661, "="), Key = "=" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(10662, "!="), Key = "!=" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(10663, "<"), Key = "<" };       
            datalist.Add(item);
            // Index 2 (<) and Index 3 (>=) are logical opposites, as are Index 4 (>) and Index 5
            // (<=). This pairing, not the text-number order (10666 comes before 10664), fixes the
            // row order.
            item = new DataListElement() { Index = 3, Name = Translate(10666, ">="), Key = ">=" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 4, Name = Translate(10664, ">"), Key = ">" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 5, Name = Translate(10665, "<="), Key = "<=" };       
            datalist.Add(item);
            // From Index 6 on, the entries come in pairs: each symbol at an even Index is followed
            // at the next odd Index by the same symbol with a leading !.
            item = new DataListElement() { Index = 6, Name = Translate(10669, "C"), Key = "C" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 7, Name = Translate(10670, "!C"), Key = "!C" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 8, Name = Translate(10671, "B"), Key = "B" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 9, Name = Translate(10672, "!B"), Key = "!B" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 10, Name = Translate(10673, "E"), Key = "E" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 11, Name = Translate(10674, "!E"), Key = "!E" };       
            datalist.Add(item);

            // Stored unsorted under CONDITIONSCOMPARISONS_COMPARISONTYPE, so row position equals
            // Index for all 12 entries.
            _list.Add(IMOSDATALIST_TYPE.CONDITIONSCOMPARISONS_COMPARISONTYPE, datalist);
            return datalist;
        }

        /// <summary>
        /// Liste der möglichen Datatypen für den Vergleich.
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConditionsComparisonsDataTypeList()
        {
            // As in the comparison list, each Key repeats the two-letter default text, giving a
            // value that does not change with the language beside the translated Name. Index 0 to
            // 4 match the positions.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            item = new DataListElement() { Index = 0, Name = Translate(10680, "CS"), Key = "CS" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(10681, "CI"), Key = "CI" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(10682, "FL"), Key = "FL" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(10683, "DA"), Key = "DA" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 4, Name = Translate(10684, "BO"), Key = "BO" };       
            datalist.Add(item);

            // Stored unsorted under CONDITIONSCOMPARISONS_DATATYPE.
            _list.Add(IMOSDATALIST_TYPE.CONDITIONSCOMPARISONS_DATATYPE, datalist);
            return datalist;
        }

        /// <summary>
        /// Liste der Operationstypen im Vergleich.
        /// </summary>
        /// <returns></returns>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConditionsOperationsOperationTypeList()
        {
            // Four entries whose Key equals the default text, with Index 0 to 3 following
            // insertion order.
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            DataListElement item = null;
            // Index 0 and 1 form a pair, as do Index 2 and 3; in each pair the second entry is the
            // negated form of the first.
            item = new DataListElement() { Index = 0, Name = Translate(10690, "AND"), Key = "AND" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 1, Name = Translate(10691, "NAND"), Key = "NAND" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 2, Name = Translate(10692, "OR"), Key = "OR" };       
            datalist.Add(item);
            item = new DataListElement() { Index = 3, Name = Translate(10693, "NOR"), Key = "NOR" };       
            datalist.Add(item);
            
            // Stored unsorted under CONDITIONSOPERATIONS_OPERATIONTYPE.
            _list.Add(IMOSDATALIST_TYPE.CONDITIONSOPERATIONS_OPERATIONTYPE, datalist);
            return datalist;
        }
        /// <summary>
        /// Builds a two-entry list with Index 0 and 1 and no Key, and registers it under GRIFFTYP.
        /// It adds each entry directly instead of through a reused variable, which gives the same
        /// result as the methods above.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetPullTypeList()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement() { Index = 0, Name = Translate(1209, "Griff") });
            datalist.Add(new DataListElement() { Index = 1, Name = Translate(2036, "Schloss") });

            _list.Add(IMOSDATALIST_TYPE.GRIFFTYP, datalist);
            return datalist;
        }


        /// <summary>
        /// Builds the connection-type list with Index values 1, 4, 8 and 16. These are not
        /// consecutive, so the Index must be looked up, not computed from the row position. The
        /// list keeps insertion order.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConnsituConnectionType()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement() { Index = 1,  Name = Translate(6268, "Verbindungstyp (Connection Scan)")});
            datalist.Add(new DataListElement() { Index = 4,  Name = Translate(5660, "Direktauswahl")});
            datalist.Add(new DataListElement() { Index = 8,  Name = Translate(5336, "Nutvererbung")});
            datalist.Add(new DataListElement() { Index = 16, Name = Translate(4959, "Nut und Federverbindung")});

            // Stored under CONNSITU_CONNECTION_TYPE with four entries.
            _list.Add(IMOSDATALIST_TYPE.CONNSITU_CONNECTION_TYPE, datalist);
            return datalist;
        }
        /// <summary>
        /// Builds four unsorted entries with Index 0 to 3, so Index equals row position.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConnsituRelpartDivider1()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement() { Index = 0, Name = Translate(5807, "Minimum") });
            datalist.Add(new DataListElement() { Index = 1, Name = Translate(5808, "Maximum") });
            datalist.Add(new DataListElement() { Index = 2, Name = Translate(5809, "Bauteil 0") });
            datalist.Add(new DataListElement() { Index = 3, Name = Translate(5810, "Bauteil 1") });

            // Stored under CONNSITU_RELPART_DIVIDER_MODE_1 in insertion order.
            _list.Add(IMOSDATALIST_TYPE.CONNSITU_RELPART_DIVIDER_MODE_1, datalist);
            return datalist;
        }
        /// <summary>
        /// Builds three unsorted entries with Index 0 to 2, so Index equals row position.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConnsituRelpartDivider2()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement() { Index = 0, Name = Translate(5835, "Mittig") });
            datalist.Add(new DataListElement() { Index = 1, Name = Translate(5836, "Erster Einfügepunkt") });
            datalist.Add(new DataListElement() { Index = 2, Name = Translate(5837, "Zweiter Einfügepunkt") });

            // Stored under CONNSITU_RELPART_DIVIDER_MODE_2 in insertion order.
            _list.Add(IMOSDATALIST_TYPE.CONNSITU_RELPART_DIVIDER_MODE_2, datalist);
            return datalist;
        }

        /// <summary>
        /// Builds eleven entries with Index 0 to 10. The list is sorted before it is stored, so
        /// Index equals row position only until sorting.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> GetConnsituRelpartThickness()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement() { Index = 0, Name = Translate(5797, "Vorgabe") });
            datalist.Add(new DataListElement() { Index = 1, Name = Translate(5798, "Mitte") });
            datalist.Add(new DataListElement() { Index = 2, Name = Translate(5799, "Innen") });
            datalist.Add(new DataListElement() { Index = 3, Name = Translate(5800, "Außen") });
            datalist.Add(new DataListElement() { Index = 4, Name = Translate(5801, "Unten") });
            datalist.Add(new DataListElement() { Index = 5, Name = Translate(5802, "Oben") });
            datalist.Add(new DataListElement() { Index = 6, Name = Translate(5803, "Links") });
            datalist.Add(new DataListElement() { Index = 7, Name = Translate(5804, "Rechts") });
            datalist.Add(new DataListElement() { Index = 8, Name = Translate(5805, "Vorne") });
            datalist.Add(new DataListElement() { Index = 9, Name = Translate(5806, "Hinten") });
            // Index 10 uses a text number outside the consecutive range 5797 to 5806 of the other
            // entries. Sorting places it by its translated Name like the rest.
            datalist.Add(new DataListElement() { Index = 10, Name = Translate(4784, "Automatisch angepasst") });

            // Sorting by translated Name moves entries away from their Index. With the German
            // defaults, Vorne (Index 8) ends up last and Automatisch angepasst (Index 10) among
            // the first two, so a selection must be mapped back through Index.
            datalist = new System.Collections.ObjectModel.ObservableCollection<DataListElement>(datalist.OrderBy(item => item.Name));

            // The sorted instance is the one stored under CONNSITU_RELPART_THICKNESS and returned.
            _list.Add(IMOSDATALIST_TYPE.CONNSITU_RELPART_THICKNESS, datalist);
            return datalist;
        }

        /// <summary>
        /// Builds four unsorted entries whose Key holds a numeric string (2200, 2100, 2000, 1000)
        /// separate from Index 0 to 3. The Key value decreases as the Index increases.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> FillDocmanViewportsObjectLevelList()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            // Text numbers 1061 and 1060 are the same ones used for Planposition and Artikel
            // elsewhere in this class, although the default text given here for 1060 is Article.
            datalist.Add(new DataListElement { Index = 0, Name = Translate(1061, "Planposition"), Key = "2200" });
            datalist.Add(new DataListElement { Index = 1, Name = Translate(1060, "Article"), Key = "2100" });
            datalist.Add(new DataListElement { Index = 2, Name = Translate(1059, "Group"), Key = "2000" });
            datalist.Add(new DataListElement { Index = 3, Name = Translate(1380, "Part"), Key = "1000" });

            // Stored unsorted under DOCMAN_VIEWPORTS_OBJECTLEVEL.
            _list.Add(IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_OBJECTLEVEL, datalist);
            return datalist;
        }

        /// <summary>
        /// Key does not follow Index here: Index 0 carries Key 1, Index 1 carries Key 0 and Index 2
        /// carries Key 2. Code converting between them must read the entry's Key and not assume Key
        /// equals Index.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> FillDocmanViewportsZoomallList()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement { Index = 0, Name = Translate(26057, "Größe anpassen"), Key = "1" });
            datalist.Add(new DataListElement { Index = 1, Name = Translate(26058, "Ansichtsfenster"), Key = "0" });
            datalist.Add(new DataListElement { Index = 2, Name = Translate(26290, "Bester Maßstab"), Key = "2" });

            // Stored unsorted under DOCMAN_VIEWPORTS_ZOOMALL.
            _list.Add(IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_ZOOMALL, datalist);
            return datalist;
        }

        /// <summary>
        /// Builds two entries that start at Index 1 and have no Key. No entry has Index 0, so a
        /// stored value of 0 matches nothing in this list.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> FillDocmanViewportsCombineWithPrevList()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement { Index = 1, Name = Translate(25051, "Gleiches Objekt") });
            datalist.Add(new DataListElement { Index = 2, Name = Translate(25052, "Nächstes Objekt") });

            // Stored under DOCMAN_VIEWPORTS_COMBINEWITHPREV in insertion order.
            _list.Add(IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_COMBINEWITHPREV, datalist);
            return datalist;
        }
        /// <summary>
        /// Builds three unsorted entries with Index 0 to 2 matching their positions; Index 0 is the
        /// entry with default text Keine.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> FillMvkbearbSenkungList()
        {
            System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement> datalist = new System.Collections.ObjectModel.ObservableCollection<imos.Data.Model.Basisdaten.DataListElement>();

            datalist.Add(new DataListElement { Index = 0, Name = Translate(6327, "Keine")});
            datalist.Add(new DataListElement { Index = 1, Name = Translate(6328, "Kegel") });
            datalist.Add(new DataListElement { Index = 2, Name = Translate(6329, "Stufe") });

            // Stored under MVKBEARB_SENKUNG and returned as the same instance.
            _list.Add(IMOSDATALIST_TYPE.MVKBEARB_SENKUNG, datalist);
            return datalist;
        }
        #endregion
    }
}
