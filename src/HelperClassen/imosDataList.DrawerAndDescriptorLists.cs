/*
 * Builds fixed choice lists for imosDataList. Each Fill or Get method creates a collection of
 * DataListElement items, registers it in the shared _list store under its IMOSDATALIST_TYPE key,
 * and returns that same collection. Items get a display Name from Translate or EnumLocalizer and
 * an Index, and some also get a Key string or a Data value that identifies the choice apart from
 * the shown text. Most lists keep the order in which entries are added, but the variable-list-type
 * and descriptor lists are sorted by their translated Name. GetAlignEdgeExList reads the
 * ALIGN_EDGE entries through GetList and extends a copy of them, so it depends on what GetList
 * yields for that key.
 */
using ElementManagerControl.Services;
using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Effects;
using WPFFramework.Constraints;
using WPFFramework.HelperClassen;


using Telerik.Windows.Controls.GridView;
using System.Windows.Controls;

namespace ElementManagerControl.HelperClassen
{
    public partial class imosDataList : IimosDataList
    {
        #region Private Fill-Methods

        /// <summary>
        /// Three profile-side choices whose Index is the MVKBEARB_PROFILSEITE value itself, so a
        /// stored enum value selects the matching entry directly. The list is not sorted and keeps
        /// the order of the Add calls.
        /// </summary>
        private ObservableCollection<DataListElement> FillMvkbearbProfilseiteList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();

            list.Add(new DataListElement() { Index = (int)MVKBEARB_PROFILSEITE.UMLAUFEND, Name = Translate(6323, "umlaufend") });
            list.Add(new DataListElement() { Index = (int)MVKBEARB_PROFILSEITE.RECHTS, Name = Translate(6324, "rechts") });
            list.Add(new DataListElement() { Index = (int)MVKBEARB_PROFILSEITE.BEIDSEITIG, Name = Translate(6339, "beidseitig") });

            _list.Add(IMOSDATALIST_TYPE.MVKBEARB_PROFILSEITE, list);

            return list;
        }

        /// <summary>
        /// Lists the IMOSVARIABLELIST_TYPE choices, 23 entries normally and 26 with legacy, which
        /// adds ERROR, SCHUBKASTEN_4_0 and VERBINDER_4_0. Index is a running counter in insertion
        /// order, so it shifts between the two variants. Key is always the enum's byte value as
        /// decimal text, so it is the same in both. For example, VERBINDER gets Index 15 without
        /// legacy but 18 with it, because ERROR, SCHUBKASTEN_4_0 and VERBINDER_4_0 each push it one
        /// step.
        /// </summary>
        private ObservableCollection<DataListElement> FillImosvariablelistTypeList(bool legacy = false)
        {
            // Incremented after each use, so the first entry gets 0 and the counter finishes equal
            // to the number of entries added.
            int index = 0;
            EnumLocalizer localizer = new EnumLocalizer();

            // A plain List is filled here because it only serves as the source for the sorted
            // ObservableCollection built after all entries are added.
            List<DataListElement> list = new List<DataListElement>();
            // ERROR is added only in the legacy variant and comes before everything else, so there
            // it takes Index 0 and KMS moves to Index 1.
            if (legacy)
            {
                list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.ERROR, "Error"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.ERROR) });
            }
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.KMS, "KMS"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.KMS) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.SURF, "Surf"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.SURF) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.PROFIL, "Profil"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.PROFIL) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.MAT, "Mat"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.MAT) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.ZAHL, "Zahl"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.ZAHL) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.GRIFF, "Griff"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.GRIFF) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.BODEN, "Boden"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.BODEN) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.SEITE, "Seite"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.SEITE) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.TUER, "Tuer"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.TUER) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.RUECKWAND, "Rückwand"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.RUECKWAND) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.VARIO, "Vario"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.VARIO) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.FUGE, "Fuge"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.FUGE) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.FARBPRINZIP, "Farbprinzip"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.FARBPRINZIP) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.STRING, "String"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.STRING) });
            // Each legacy 4.0 entry is inserted directly before its 7.0 counterpart, so the pair
            // gets neighbouring Index values: SCHUBKASTEN_4_0 gets 15 and SCHUBKASTEN gets 16.
            if (legacy)
            {
                list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.SCHUBKASTEN_4_0, "Schubkasten (4.0)"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.SCHUBKASTEN_4_0) });
            }
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.SCHUBKASTEN, "Schubkasten (7.0)"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.SCHUBKASTEN) });
            if (legacy)
            {
                list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.VERBINDER_4_0, "Verbinder (4.0)"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.VERBINDER_4_0) });
            }
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.VERBINDER, "Verbinder (7.0)"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.VERBINDER) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.VERBINDUNGSSITUATION, "Verbindungssituation"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.VERBINDUNGSSITUATION) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.MASSVARIABLES_KAUFTEIL, "Massvariables Kaufteil"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.MASSVARIABLES_KAUFTEIL) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.ARBEITSPLATTE, "Arbeitsplatte"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.ARBEITSPLATTE) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.SOCKEL, "Sockel"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.SOCKEL) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.LICHTLEISTE, "Lichtleiste"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.LICHTLEISTE) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.KRANZLEISTE, "Kranzleiste"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.KRANZLEISTE) });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(IMOSVARIABLELIST_TYPE.KALKULATIONSPRINZIP, "Kalkulationsprinzip"), Key = Convert.ToString((byte)IMOSVARIABLELIST_TYPE.KALKULATIONSPRINZIP) });

            // Sorting by Name happens only after every Index is assigned, so the visible order
            // follows the translated text and no longer matches Index. With another UI language
            // the order can change, but each entry keeps its Index and Key.
            ObservableCollection<DataListElement> list2tylen = new ObservableCollection<DataListElement>(list.OrderBy(e => e.Name));

            // The two variants are stored under separate keys, so building the legacy list does
            // not take the slot of the normal list, and both can exist side by side.
            _list.Add(legacy ? IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE_LEGACY : IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE, list2tylen);

            return list2tylen;
        }

        /// <summary>
        /// Yes/No choice in which Yes carries Index -1 and No carries Index 0. These two entries
        /// also open the ALIGN_EDGE_EX list.
        /// </summary>
        private ObservableCollection<DataListElement> GetAlignEdgeList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();

            list.Add(new DataListElement() { Index = -1, Name = Translate(878, "Ja") });
            list.Add(new DataListElement() { Index = 0, Name = Translate(879, "Nein") });

            _list.Add(IMOSDATALIST_TYPE.ALIGN_EDGE, list);

            return list;
        }

        /// <summary>
        /// Extends the yes/no edge choices with the numbers 1 to 15, giving 17 entries with Index
        /// -1, 0 and then 1 through 15. The Name of each numbered entry is just its digits and is
        /// not translated.
        /// </summary>
        private ObservableCollection<DataListElement> GetAlignEdgeExList()
        {
            // The ObservableCollection constructor copies the element references into a new
            // collection, so adding the numbers leaves the collection returned for ALIGN_EDGE
            // unchanged. The two DataListElement objects themselves are shared by both lists.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>(GetList(IMOSDATALIST_TYPE.ALIGN_EDGE));

            // i runs from 1 to 15 inclusive and carries on after the 0 of the No entry, so Index
            // values from -1 to 15 have no gaps.
            for (int i = 1; i <= 15; i++)
            {
                list.Add(new DataListElement() { Index = i, Name = i.ToString() });
            }

            _list.Add(IMOSDATALIST_TYPE.ALIGN_EDGE_EX, list);

            return list;
        }

        /// <summary>
        /// Lists the 13 DescriptorTypeE values. Key is the byte value as decimal text, and Data
        /// holds the DescriptorTypeEGrouped group the entry belongs to. LinearDivision is alone in
        /// its group and the other 12 fall under Konstruktionprinzip. The grouped list stores each
        /// group as a Key string, so here the group is held as the enum while there it is held as
        /// its byte value in text.
        /// </summary>
        private ObservableCollection<DataListElement> FillDescriptorTypeEList()
        {
            int index = 0;
            EnumLocalizer localizer = new EnumLocalizer();

            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.LinearDivision, "Lineare Teilung"), Key = Convert.ToString((byte)DescriptorTypeE.LinearDivision), Data = DescriptorTypeEGrouped.LinearDivision });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Korpusseite, "Korpusseite"), Key = Convert.ToString((byte)DescriptorTypeE.Korpusseite), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            // The German text does not always follow the enum name: Korpusboden shows as
            // Unterboden and Korpusdeckel as Oberboden. The Name-based sort below therefore
            // follows the text, not the enum.
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Korpusboden, "Unterboden"), Key = Convert.ToString((byte)DescriptorTypeE.Korpusboden), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Korpusdeckel, "Oberboden"), Key = Convert.ToString((byte)DescriptorTypeE.Korpusdeckel), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.KonstruktionBoden, "Konstruktionsboden"), Key = Convert.ToString((byte)DescriptorTypeE.KonstruktionBoden), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.EinlegeBoden, "Einlegeboden"), Key = Convert.ToString((byte)DescriptorTypeE.EinlegeBoden), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.MittelSeite, "Mittelseite"), Key = Convert.ToString((byte)DescriptorTypeE.MittelSeite), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Tuer, "Tür"), Key = Convert.ToString((byte)DescriptorTypeE.Tuer), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Ruckwand, "Rückwand"), Key = Convert.ToString((byte)DescriptorTypeE.Ruckwand), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Verblendung, "Blende"), Key = Convert.ToString((byte)DescriptorTypeE.Verblendung), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Schubkasten, "Schubkasten"), Key = Convert.ToString((byte)DescriptorTypeE.Schubkasten), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Kaufteil, "Artikel"), Key = Convert.ToString((byte)DescriptorTypeE.Kaufteil), Data = DescriptorTypeEGrouped.Konstruktionprinzip });
            list.Add(new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeE.Base, "Base"), Key = Convert.ToString((byte)DescriptorTypeE.Base), Data = DescriptorTypeEGrouped.Konstruktionprinzip });

            // The sorted copy replaces the local variable before registration, so _list holds the
            // sorted collection and the caller receives it too. Index still reflects the order of
            // the Add calls, so LinearDivision keeps Index 0 wherever it ends up.
            list = new ObservableCollection<DataListElement>(list.OrderBy(item => item.Name));
            _list.Add(IMOSDATALIST_TYPE.DESC_TYPE, list);

            return list;
        }


        /// <summary>
        /// Two-entry list of the descriptor groups, LinearDivision and Konstruktionprinzip. Index
        /// comes from the counter and Key is the group's byte value as text, the same group values
        /// that FillDescriptorTypeEList puts into Data.
        /// </summary>
        private ObservableCollection<DataListElement> FillDescriptorTypeEGroupedList()
        {
            int index = 0;
            EnumLocalizer localizer = new EnumLocalizer();

            // The inner List is sorted by Name and then copied into two nested
            // ObservableCollection objects, and only the outer one is kept. Index values 0 and 1
            // are fixed in creation order before the sort, so after sorting they may appear in
            // either order.
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>(
                new ObservableCollection<DataListElement>(
                new List<DataListElement>()
            {
                new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeEGrouped.LinearDivision, "Lineare Teilung"), Key = Convert.ToString((byte)DescriptorTypeEGrouped.LinearDivision) },
                new DataListElement() { Index = index++, Name = localizer.Translate(DescriptorTypeEGrouped.Konstruktionprinzip, "Konstruktionprinzip"), Key = Convert.ToString((byte)DescriptorTypeEGrouped.Konstruktionprinzip) },
                    }
            .OrderBy(item => item.Name)));

            _list.Add(IMOSDATALIST_TYPE.DESC_TYPE_GROUPED, list);

            return list;
        }
        /// <summary>
        /// Two lower-edge references with the literal Index values 0 and 1 rather than enum casts:
        /// 0 for the corpus lower edge and 1 for the plinth lower edge.
        /// </summary>
        private ObservableCollection<DataListElement> FillSockelunterKanteList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = 0, Name = Translate(19820, "Unterkante Korpus") },
                new DataListElement() { Index = 1, Name = Translate(10356, "Sockelunterkante") },
            };

            _list.Add(IMOSDATALIST_TYPE.SOCKELUNTERKANTE_FSTUER, list);

            return list;
        }
        /// <summary>
        /// Price rounding choices with literal Index values: 0 for no rounding, 1 for rounding to
        /// the ones place and 2 for rounding to the tens place. The list order matches the Index
        /// order.
        /// </summary>
        private ObservableCollection<DataListElement> FillCalcRoundList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = 0, Name = Translate(19195, "Preise nicht runden") },
                new DataListElement() { Index = 1, Name = Translate(19198, "Auf Einerstelle runden") },
                new DataListElement() { Index = 2, Name = Translate(19199, "Auf Zehnerstelle runden") },
            };

            _list.Add(IMOSDATALIST_TYPE.CALCSHEME_RNDPREC, list);

            return list;
        }
        /// <summary>
        /// Index comes from LABELLING_OBJECTTYPE, so the numbers follow that enum and need not
        /// start at 0 or be contiguous. The list shows the entries in the order added, whatever
        /// those values are.
        /// </summary>
        private ObservableCollection<DataListElement> FillLabellingObjectTypeList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = (int)LABELLING_OBJECTTYPE.PLANPOSITION, Name = Translate(6121, "Planposition") },
                new DataListElement() { Index = (int)LABELLING_OBJECTTYPE.ARTIKEL, Name = Translate(6122, "Artikel") },
                new DataListElement() { Index = (int)LABELLING_OBJECTTYPE.TEILELISTE_POSITION, Name = Translate(432, "Baugruppe") },
                new DataListElement() { Index = (int)LABELLING_OBJECTTYPE.TEILELISTE_BAUTEIL, Name = Translate(5887, "Bauteil") },
                new DataListElement() { Index = (int)LABELLING_OBJECTTYPE.KANTE_TYPE, Name = Translate(5043, "Kanten") },
                new DataListElement() { Index = (int)LABELLING_OBJECTTYPE.BEARBEITUNG_OPERATION, Name = Translate(1603, "Bearbeitung") },
            };

            _list.Add(IMOSDATALIST_TYPE.LABELLING_OBJECTTYPE, list);

            return list;
        }
        /// <summary>
        /// Builds the nine label reference points of a 3x3 grid. Key encodes each point as "x,y",
        /// with x as -1 (left), 0 or 1 (right) and y as -1 (bottom), 0 or 1 (top); Index is not set
        /// here. For example, "1,-1" is the lower right corner and is shown as the Unten text, a
        /// comma and the Rechts text.
        /// </summary>
        private ObservableCollection<DataListElement> FillLabellingPositionRefPointList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();

            string links = Translate(3910, "Links");
            string mitte = Translate(3911, "Mitte");
            string rechts = Translate(3912, "Rechts");
            string unten = Translate(3913, "Unten");
            // Two separate Mitte texts are fetched. mitte is paired with top and bottom to mean
            // the horizontal center, and mitte2 with left and right to mean the vertical middle,
            // so each can be translated on its own.
            string mitte2 = Translate(3914, "Mitte");
            string oben = Translate(3915, "Oben");
            string zentrum = Translate(3916, "Zentrum");

            // The top and bottom edge centers and all four corners name the vertical word first.
            // The left and right edge centers name the horizontal word first.
            list.Add(new DataListElement() { Key = "0,1", Name = string.Format("{0}, {1}", oben, mitte) });
            list.Add(new DataListElement() { Key = "0,-1", Name = string.Format("{0}, {1}", unten, mitte) });
            list.Add(new DataListElement() { Key = "-1,0", Name = string.Format("{0}, {1}", links, mitte2) });
            list.Add(new DataListElement() { Key = "1,0", Name = string.Format("{0}, {1}", rechts, mitte2) });
            list.Add(new DataListElement() { Key = "1,1", Name = string.Format("{0}, {1}", oben, rechts) });
            list.Add(new DataListElement() { Key = "-1,1", Name = string.Format("{0}, {1}", oben, links) });
            list.Add(new DataListElement() { Key = "1,-1", Name = string.Format("{0}, {1}", unten, rechts) });
            list.Add(new DataListElement() { Key = "-1,-1", Name = string.Format("{0}, {1}", unten, links) });
            // The center point, Key "0,0", uses the single Zentrum text instead of a two-part
            // name.
            list.Add(new DataListElement() { Key = "0,0", Name = zentrum });

            _list.Add(IMOSDATALIST_TYPE.LABELLING_POSITION_REFPOINT, list);

            return list;
        }

        /// <summary>
        /// Drawer construction types, with Index taken from DRAWER_TYPE so a stored enum value maps
        /// straight to its entry.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerTypeList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = (int)DRAWER_TYPE.ZARGENSYSTEM, Name = Translate(12032, "Zargensystem") },
                new DataListElement() { Index = (int)DRAWER_TYPE.KAUFKASTEN, Name = Translate(12033, "Kaufkasten") },
                new DataListElement() { Index = (int)DRAWER_TYPE.EIGENFERTIGUNG, Name = Translate(12034, "Eigenfertigung") },
            };

            _list.Add(IMOSDATALIST_TYPE.DRAWER_TYPE, list);

            return list;
        }

        /// <summary>
        /// Inner-box positioning choice, from below or from above, with Index set to the
        /// DRAWER_INNEN_POSITIONIERUNG value.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerInnenkastenPositionierungList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = (int)DRAWER_INNEN_POSITIONIERUNG.VON_UNTEN, Name = Translate(13369, "von Unten") },
                new DataListElement() { Index = (int)DRAWER_INNEN_POSITIONIERUNG.VON_OBEN, Name = Translate(13370, "von Oben") },
            };

            _list.Add(IMOSDATALIST_TYPE.DRAWER_INNEN_POSITIONIERUNG, list);

            return list;
        }

        /// <summary>
        /// Depth reference choice between the short and the long side, with Index set to the
        /// DRAWER_TIEFENBEZUG value.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerTiefenbezugList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = (int)DRAWER_TIEFENBEZUG.KURZE_SEITE, Name = Translate(5229, "Kurze Seite") },
                new DataListElement() { Index = (int)DRAWER_TIEFENBEZUG.LANGE_SEITE, Name = Translate(5230, "Lange Seite") },
            };

            _list.Add(IMOSDATALIST_TYPE.DRAWER_TIEFENBEZUG, list);

            return list;
        }

        /// <summary>
        /// Guide direction choice, left-right or top-bottom, with Index set to the DRAWER_FUEHRUNG
        /// value.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerFuehrungList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = (int)DRAWER_FUEHRUNG.LINKS_RECHTS, Name = Translate(6862, "links rechts") },
                new DataListElement() { Index = (int)DRAWER_FUEHRUNG.OBEN_UNTEN, Name = Translate(6865, "oben unten") },
            };

            _list.Add(IMOSDATALIST_TYPE.DRAWER_FUEHRUNG, list);

            return list;
        }

        /// <summary>
        /// Rail reference choice shown as bottom, middle, top. The text ids are not in that order
        /// (5801, 5798, 5802), so the visible order comes from the Add sequence, and the stored
        /// value comes from DRAWER_BEZUGSCHIENE.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerBezugSchieneList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>()
            {
                new DataListElement() { Index = (int)DRAWER_BEZUGSCHIENE.UNTEN, Name = Translate(5801, "Unten") },
                new DataListElement() { Index = (int)DRAWER_BEZUGSCHIENE.MITTE, Name = Translate(5798, "Mitte") },
                new DataListElement() { Index = (int)DRAWER_BEZUGSCHIENE.OBEN, Name = Translate(5802, "Oben") },
            };

            _list.Add(IMOSDATALIST_TYPE.DRAWER_BEZUGSCHIENE, list);

            return list;
        }
        /// <summary>
        /// Box height choice, varying or fixed, with Index from DRAWER_KASTENHOEHE.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerKastenhoeheList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();

            // Unlike the earlier lists, this collection is registered before it is filled. Because
            // the same object is passed, the two entries added afterwards are part of what was
            // registered.
            _list.Add(IMOSDATALIST_TYPE.DRAWER_KASTENHOEHE, list);

            list.Add(new DataListElement() { Index = (int)DRAWER_KASTENHOEHE.UNTERSCHIEDLICH, Name = Translate(19951, "Kastenhöhe unterschiedlich") });
            list.Add(new DataListElement() { Index = (int)DRAWER_KASTENHOEHE.FIX, Name = Translate(12085, "Kastenhöhe fix") });

            return list;
        }

        /// <summary>
        /// Box depth choice, varying or fixed, with Index from DRAWER_KASTENTIEFE. It is registered
        /// before filling, as in FillDrawerKastenhoeheList.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerKastentiefeList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();

            _list.Add(IMOSDATALIST_TYPE.DRAWER_KASTENTIEFE, list);

            list.Add(new DataListElement() { Index = (int)DRAWER_KASTENTIEFE.UNTERSCHIEDLICH, Name = Translate(19952, "Kastentiefe unterschiedlich") });
            list.Add(new DataListElement() { Index = (int)DRAWER_KASTENTIEFE.FIX, Name = Translate(12086, "Kastentiefe fix") });

            return list;
        }
        /// <summary>
        /// Choice between shifting the box or the rail, with Index from DRAWER_KASTENVERSCHIEBUNG.
        /// It is also registered before filling, and the box entry is added first even though its
        /// text id 12081 is higher than the rail's 12080.
        /// </summary>
        private ObservableCollection<DataListElement> FillDrawerKastenverschiebungList()
        {
            ObservableCollection<DataListElement> list = new ObservableCollection<DataListElement>();

            _list.Add(IMOSDATALIST_TYPE.DRAWER_KASTENVERSCHIEBUNG, list);

            list.Add(new DataListElement() { Index = (int)DRAWER_KASTENVERSCHIEBUNG.KASTEN, Name = Translate(12081, "Kasten") });
            list.Add(new DataListElement() { Index = (int)DRAWER_KASTENVERSCHIEBUNG.SCHIENE, Name = Translate(12080, "Schiene") });

            return list;
        }

        #endregion
    }
}
