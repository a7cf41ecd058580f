/*
 * Declares FIELD_ID, a private enum nested in the partial EinzelteileTuerenPropertyGridViewModel
 * class, so only that class and its other partial parts can use it. Its 84 members name the door
 * grid's fields, grouped by prefix: Ausprägung, Konstruktion, Überstände, Griff, Info, Verbinder,
 * Vorgabemaß and Schlagleiste. IS_FILLER comes last.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Folder;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public partial class EinzelteileTuerenPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Enums

        /// <summary>
        /// No member has an explicit value, so each takes its position counted from zero:
        /// AUSPRAEGUNG_TUER_AUSFUEHRUNG is 0, AUSPRAEGUNG_TUER_ANZAHL is 1, and so on. Inserting,
        /// removing or reordering a member shifts the number of every member after it.
        /// </summary>
        private enum FIELD_ID
        {
            AUSPRAEGUNG_TUER_AUSFUEHRUNG,
            AUSPRAEGUNG_TUER_ANZAHL,
            AUSPRAEGUNG_TUER_BAUTEILAUSPRAEGUNG,
            AUSPRAEGUNG_TUERLINKS_BAUTEILAUSPRAEGUNG,
            AUSPRAEGUNG_TUERRECHTS_BAUTEILAUSPRAEGUNG,
            AUSPRAEGUNG_BESCHREIBUNGSTEXT,
            AUSPRAEGUNG_BAUTEILINFO,
            KONSTRUKTION_KONSTRUKTION,
            KONSTRUKTION_ANSCHLAGKLAPPE,
            KONSTRUKTION_ANSCHLAG,
            KONSTRUKTION_RECHTW,
            KONSTRUKTION_RECHTW_RECHTWBEZUG,
            KONSTRUKTION_RECHTW_POSBEZUG,
            KONSTRUKTION_FRONTABWICKLUNGAKTIV,
            KONSTRUKTION_EINRUECKUNG,
            KONSTRUKTION_EINRUECKUNG_LINKS,
            KONSTRUKTION_EINRUECKUNG_RECHTS,
            KONSTRUKTION_EINRUECKUNG_BAUTEILSTAERKEEINBEZIEHEN,
            KONSTRUKTION_EINRUECKUNG_BEIDSEITIG,
            KONSTRUKTION_EINRUECKUNG_RECHTSABWEICHEND,
            KONSTRUKTION_EINRUECKUNG_FUGE,
            KONSTRUKTION_EINRUECKUNG_FUGE_ANORDNUNG,
            KONSTRUKTION_NUTVERERBUNGAKTIV_NUTVERERBUNGNAME,
            KONSTRUKTION_EINRUECKUNG_POSVERBINDER,
            UEBERSTAENDE_TUER_OBEN,
            UEBERSTAENDE_TUER_UNTEN,
            UEBERSTAENDE_TUER_ANSCHL,
            UEBERSTAENDE_TUER_AUFSCHL,
            /// <summary>
            /// Griff entries come in three numbered slots for the door as a whole, then again for
            /// the left door and the right door, so a new slot has to be added to all three sets.
            /// </summary>
            GRIFF_GRIFFKP_1,
            GRIFF_GRIFFKP_2,
            GRIFF_GRIFFKP_3,
            GRIFF_TUERLINKS_GRIFFKP_1,
            GRIFF_TUERLINKS_GRIFFKP_2,
            GRIFF_TUERLINKS_GRIFFKP_3,
            GRIFF_TUERRECHTS_GRIFFKP_1,
            GRIFF_TUERRECHTS_GRIFFKP_2,
            GRIFF_TUERRECHTS_GRIFFKP_3,
            INFO_SEPARATE_INFOS_LR,
            INFO_SATZ_1,
            INFO_SATZ_2,
            VERBINDUNGSSITUATION_CHECK,
            VERBINDUNGSSITUATION,
            VERBINDER_ANSCHLAGSEITE,
            VERBINDER_AUFSCHLAGSEITE,
            VERBINDER_LINKS,
            VERBINDER_RECHTS,
            VERBINDER_LINKS_RECHTS,
            VERBINDER_LINKE_TUR,
            VERBINDER_RECHTE_TUR,
            /// <summary>
            /// Vorgabemaß follows the same pattern per axis: X, Y and Z for the door, then for the
            /// left door and the right door.
            /// </summary>
            VORGABEMASS_X,
            VORGABEMASS_Y,
            VORGABEMASS_Z,
            VORGABEMASS_LINKE_X,
            VORGABEMASS_LINKE_Y,
            VORGABEMASS_LINKE_Z,
            VORGABEMASS_RECHTE_X,
            VORGABEMASS_RECHTE_Y,
            VORGABEMASS_RECHTE_Z,
            SCHLAGLEISTE_BAUTEILAUSPRAEGUNG,
            SCHLAGLEISTE_NUTVERERBUNG,
            SCHLAGLEISTE_BEFESTIGUNG,
            SCHLAGLEISTE_EINBAUSEITE,
            SCHLAGLEISTE_BREITE,
            SCHLAGLEISTE_AUFLAGE,
            SCHLAGLEISTE_ABSTAND_OBEN,
            SCHLAGLEISTE_ABSTAND_UNTEN,
            SCHLAGLEISTE_TIEFENVERSATZ,
            INFO_ENABLE,
            INFO,
            INFO_LINKS,
            INFO_RECHTS,
            VERBINDER_DAEMPFER,
            VERBINDER_DAEMPFER_LINKS,
            VERBINDER_DAEMPFER_RECHTS,
            VERBINDER_DAEMPFER_LINKS_RECHTS,
            /// <summary>
            /// The left door and the right door each have four Verbinderzone entries, Oben, Unten,
            /// Innenbereich and Anschlag, in the same order on both sides.
            /// </summary>
            VERBINDER_TUERLINKS_VERBINDERZONE_OBEN,
            VERBINDER_TUERLINKS_VERBINDERZONE_UNTEN,
            VERBINDER_TUERLINKS_VERBINDERZONE_INNENBEREICH,
            VERBINDER_TUERLINKS_VERBINDERZONE_ANSCHLAG,
            VERBINDER_TUERRECHTS_VERBINDERZONE_OBEN,
            VERBINDER_TUERRECHTS_VERBINDERZONE_UNTEN,
            VERBINDER_TUERRECHTS_VERBINDERZONE_INNENBEREICH,
            VERBINDER_TUERRECHTS_VERBINDERZONE_ANSCHLAG,
            /// <summary>
            /// As the last of the 84 members, IS_FILLER has the value 83.
            /// </summary>
            IS_FILLER
        }
        #endregion
    }
}
