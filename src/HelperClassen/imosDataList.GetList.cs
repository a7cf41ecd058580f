/*
 * Builds selection lists of DataListElement entries (an Index, sometimes a Key, and a translated
 * Name) on first request and caches one list per IMOSDATALIST_TYPE. GetList looks in the _list
 * dictionary first; on a miss it calls FillList, which picks a builder by type. Each builder shown
 * here stores its own result in _list before returning it, so later GetList calls get the same
 * collection instance without rebuilding. DeleteList drops a cached entry so the next GetList
 * builds and translates it again. The translator and SQL connection are resolved once in the
 * constructor, and Translate falls back to the built-in German text when no translator is
 * available.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imos.Translation;

namespace ElementManagerControl.HelperClassen
{
    public partial class imosDataList : IimosDataList
    {
        /// <summary>
        /// Translator resolved in the constructor; it may be missing, which is why Translate checks
        /// it for null before each use instead of relying on it.
        /// </summary>
        private IMSGFile _trainsaltion;
        /// <summary>
        /// SQL connection service, resolved once at construction through the same ServiceLocator
        /// call pattern as the translator.
        /// </summary>
        private ISQLConnect _connect;

        /// <summary>
        /// Cache of built lists keyed by list type, holding at most one collection per type because
        /// Dictionary keys are unique. Builders insert with Add, which throws on an existing key,
        /// so a builder must only run when the key is absent; GetList guarantees that by calling
        /// FillList only after a failed lookup. Because the stored value is a reference type, every
        /// caller of GetList for a type gets the same collection, and a change one caller makes is
        /// visible to all later callers until DeleteList removes the entry.
        /// </summary>
        private Dictionary<IMOSDATALIST_TYPE, ObservableCollection<DataListElement>> _list = new Dictionary<IMOSDATALIST_TYPE, ObservableCollection<DataListElement>>();

        /// <summary>
        /// Resolves both services once, so every list built later by this instance uses the same
        /// translator; a translator registered after construction is not picked up by this
        /// instance.
        /// </summary>
        public imosDataList()
        {
            // The resolve result is not checked here; a missing translator is handled later in
            // Translate rather than failing construction.
            ServiceLocator.TryResolve(out _trainsaltion);
            ServiceLocator.TryResolve(out _connect);
        }

        /// <summary>
        /// Looks up the display text for a message number, returning origText unchanged when no
        /// translator was resolved. For example, Translate(7017, "Dübel") without a translator
        /// yields "Dübel", so lists still fill with the German names. The number and the fallback
        /// text are passed together on every call, so each entry carries its own default.
        /// </summary>
        private string Translate(int iMSGNumber, string origText)
        {
            if (_trainsaltion != null)
            {
                return _trainsaltion.Translate(iMSGNumber, origText);
            }

            return origText;
        }

        /// <summary>
        /// Removes the cached list for a type so the next GetList call runs its builder again and
        /// re-reads the translated names. Collections already handed out are not touched; callers
        /// holding them keep the old instance, which is no longer the one GetList returns. Deleting
        /// a type that was never built does nothing.
        /// </summary>
        public void DeleteList(IMOSDATALIST_TYPE type)
        {
            if (_list.ContainsKey(type))
            {
                _list.Remove(type);
            }
        }


        /// <summary>
        /// Returns the cached list for a type, building and caching it on first use. The result is
        /// null for a type that FillList does not handle, and because nothing is cached in that
        /// case, each later call for that type goes through FillList again and again yields null.
        /// </summary>
        public ObservableCollection<DataListElement> GetList(IMOSDATALIST_TYPE type)
        {
            ObservableCollection<DataListElement> retVal = null;

            // Only a cache miss reaches FillList; this order matters because the builders insert
            // into _list with Add, which would throw if the key were already present.
            if (!_list.TryGetValue(type, out retVal))
            {
                // No assignment to _list here: each builder shown stores its own result, so
                // caching happens inside FillList's callee and retVal is just passed through.
                retVal = FillList(type);
            }

            return retVal;
        }

        /// <summary>
        /// Maps each list type to the method that builds it, one case per type. A type without a
        /// case leaves retVal null, so the caller gets null and no cache entry is made. The
        /// builders are expected to add their result to _list under the same type they were chosen
        /// for, because this method only returns the value and does not cache it.
        /// </summary>
        private ObservableCollection<DataListElement> FillList(IMOSDATALIST_TYPE type)
        {
            ObservableCollection<DataListElement> retVal = null;
            switch (type)
            {
                case IMOSDATALIST_TYPE.CAM_BEZUG_NULLPUNKTVERSCHIEBUNG:
                    retVal = CAM_BezugNullpunktverschiebung();
                    break;
                case IMOSDATALIST_TYPE.ZERSPANBARKEIT:
                    retVal = Zerspanbarkeit();
                    break;
                case IMOSDATALIST_TYPE.BELAG_BEARBEITUNG_BESCHICHTUNG:
                    retVal = BelagBearbeitungBeschichtung();
                    break;
                case IMOSDATALIST_TYPE.BELAG_BESCHICHTUNG_TYP:
                    retVal = BelagBeschichtungTyp();
                    break;
                case IMOSDATALIST_TYPE.CAM_MACHINE:
                    retVal = CAMMachineList();
                    break;
                case IMOSDATALIST_TYPE.RAW_MAT_GRAIN:
                    retVal = RawMatGrain();
                    break;
                case IMOSDATALIST_TYPE.TOOLGEOMETRY_LIST:
                    retVal = ToolGeometryList();
                    break;
                case IMOSDATALIST_TYPE.PROFIL_BEARBEITUNG_TYP:
                    retVal = ProfilBearbeitungen();
                    break;
                case IMOSDATALIST_TYPE.PROFIL_BEARBEITUNGSSEITE:
                    retVal = ProfilBearbeitungsseite();
                    break;
                case IMOSDATALIST_TYPE.CALCULATION_STEPTYPE:
                    retVal = CalcTypesArbeitsschritte();
                    break;
                case IMOSDATALIST_TYPE.CALCULATION_PLANTYPE:
                    retVal = CalcTypesArbeitsplaene();
                    break;
                case IMOSDATALIST_TYPE.CALCULATION_TIMETYPE:
                    retVal = GetTimeList();
                    break;
                case IMOSDATALIST_TYPE.CALCSHEME_RUNDUNG:
                    retVal = GetRundungList();
                    break;
                case IMOSDATALIST_TYPE.CALCSHEME_PREISFELD:
                    retVal = GetPreisfeldList();
                    break;
                // This type and CALCSHEME_CALCMODE_WEBSERVICIE share one builder and differ only
                // in the boolean argument passed to it.
                case IMOSDATALIST_TYPE.CALCSHEME_CALCMODE:
                    retVal = GetKalkmodeList(false);
                    break;
                // Same builder as the preceding case, called with true instead of false.
                case IMOSDATALIST_TYPE.CALCSHEME_CALCMODE_WEBSERVICIE:
                    retVal = GetKalkmodeList(true);
                    break;
                case IMOSDATALIST_TYPE.WORKPLAN_BEDINGUNG_TYP:
                    retVal = GetWorkplanBedingungList();
                    break;
                case IMOSDATALIST_TYPE.IDENT_STRINGPOS:
                    retVal = GetIdentStringposList();
                    break;
                case IMOSDATALIST_TYPE.IDENT_GROUPTYPE:
                    retVal = GetIdentGrouptypeList();
                    break;
                case IMOSDATALIST_TYPE.CONDITIONSCOMPARISONS_COMPARISONTYPE:
                    retVal = GetConditionsComparisonsComparisonTypeList();
                    break;
                case IMOSDATALIST_TYPE.CONDITIONSCOMPARISONS_DATATYPE:
                    retVal = GetConditionsComparisonsDataTypeList();
                    break;
                case IMOSDATALIST_TYPE.LREIHEBEZUGSSEITE_KORPUSSEITE:
                    retVal = GetLReihebezugsseiteKorpusseiteTypeList();
                    break;
                case IMOSDATALIST_TYPE.LREIHETIEFENBEZUG_KORPUSSEITE:
                    retVal = GetLReiheTiefenbezugKorpusseiteTypeList();
                    break;
                case IMOSDATALIST_TYPE.LREIHEHOEHENBEZUG_KORPUSSEITE:
                    retVal = GetLReiheHoehenbezugKorpusseiteTypeList();
                    break;
                case IMOSDATALIST_TYPE.BEZUGSBAUTEIL_RUECKW:
                    retVal = GetBezugsbauteilRueckwTypeList();
                    break;
                case IMOSDATALIST_TYPE.BEZUG_EINRUECKUNG_RUECKW:
                    retVal = GetBezugEinrueckungRueckwTypeList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRTYP_RUECKW:
                    retVal = GetKonstrtypRueckwTypeList();
                    break;
                case IMOSDATALIST_TYPE.CONNECTIONTECHNOLOGIE:
                    retVal = GetConnectionTechnologieTypeList();
                    break;
                case IMOSDATALIST_TYPE.BOOL:
                    retVal = GetBoolTypeList();
                    break;
                case IMOSDATALIST_TYPE.FRONTDEFINITION_AUSRICHTUNGFUGE:
                    retVal = FrontdefinitionAusrichtungfugeList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_BAUTEIL_NUTERB:
                    retVal = BearbeitungBauteilNuterbList();
                    break;
                case IMOSDATALIST_TYPE.TUERAUSFUEHRUNG:
                    retVal = GetTuerAusfuehrungTypeList();
                    break;
                case IMOSDATALIST_TYPE.TUERART:
                    retVal = GetTuerArtTypeList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRART_TUER:
                    retVal = GetKonstrartTuerTypeList();
                    break;
                case IMOSDATALIST_TYPE.ANSCHLAG_TUER:
                    retVal = GetAnschlagTuerList();
                    break;
                case IMOSDATALIST_TYPE.ANSCHLAG_KLAPPE:
                    retVal = GetAnschlagKlappeList();
                    break;
                case IMOSDATALIST_TYPE.RECHTWBEZUG_TUER:
                    retVal = GetRechtwBezugTuerList();
                    break;
                case IMOSDATALIST_TYPE.POSBEZUG_TUER:
                    retVal = GetPosBezugTuerList();
                    break;
                case IMOSDATALIST_TYPE.ANORDNUNGFUGE_TUER:
                    retVal = GetAnordnungFugeTuerList();
                    break;
                case IMOSDATALIST_TYPE.POSVERBINDER_TUER:
                    retVal = GetPosVerbinderTuerList();
                    break;
                case IMOSDATALIST_TYPE.KRANZPROFILVERLAUF_LANGTEIL:
                    retVal = KranzprofilverlaufLangteilList();
                    break;
                case IMOSDATALIST_TYPE.VORNGLATT_LANGTEIL:
                    retVal = VornglattLangteilList();
                    break;
                case IMOSDATALIST_TYPE.WINKELUEBERGANGVORN_LANGTEIL:
                    retVal = WinkeluebergangvornLangteilList();
                    break;
                case IMOSDATALIST_TYPE.HINTENGLATT_LANGTEIL:
                    retVal = HintenglattLangteilList();
                    break;
                case IMOSDATALIST_TYPE.WINKELUEBERGANGHINTEN_LANGTEIL:
                    retVal = WinkelueberganghintenLangteilList();
                    break;
                case IMOSDATALIST_TYPE.LNGTEIL_FREIE_STUETZL:
                    retVal = LngteilFreieStuetzlList();
                    break;
                case IMOSDATALIST_TYPE.LINKS_RECHTS:
                    retVal = GetLinksRechtsList();
                    break;
                case IMOSDATALIST_TYPE.INNEN_AUSSEN:
                    retVal = GetInnenAussenList();
                    break;
                case IMOSDATALIST_TYPE.MVK_FORMAT:
                    retVal = MvkFormatList();
                    break;
                case IMOSDATALIST_TYPE.BODENAUSRICHTUNG:
                    retVal = BodenausrichtungList();
                    break;
                case IMOSDATALIST_TYPE.BODENAUSFUEHRUNG:
                    retVal = BodenausfuehrungList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRART_BODEN:
                    retVal = KonstrartBodenList();
                    break;
                case IMOSDATALIST_TYPE.AUSRICHTUNG_TRAVERSE:
                    retVal = AusrichtungTraverseList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRRICHTUNG:
                    retVal = KonstrrichtungList();
                    break;
                case IMOSDATALIST_TYPE.ANSCHLAG:
                    retVal = AnschlagList();
                    break;
                case IMOSDATALIST_TYPE.AUSFUHRUNG_FALT_SCHIEBETUEREN:
                    retVal = AusfuhrungFaltSchiebetuerenList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRART_FSTUER_MITBLENDE:
                    retVal = KonstrartFstuerMitBlendeList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRART_FSTUER_OHNEBLENDE:
                    retVal = KonstrartFstuerOhneblendeList();
                    break;
                case IMOSDATALIST_TYPE.ANZLAUFREIHEN_FSTUER:
                    retVal = AnzlaufreihenFstuerList();
                    break;
                case IMOSDATALIST_TYPE.REIHENFOLGE_FSTUER:
                    retVal = ReihenfolgeFstuerList();
                    break;
                case IMOSDATALIST_TYPE.UEBERLAPPUNG_FSTUER:
                    retVal = UeberlappungFstuerList();
                    break;
                case IMOSDATALIST_TYPE.BODENTIEFENBEZUG:
                    retVal = BodentiefenbezugList();
                    break;
                case IMOSDATALIST_TYPE.BODENRECHTWINKLIG:
                    retVal = BodenrechtwinkligList();
                    break;
                case IMOSDATALIST_TYPE.FSTUERSCHLIESSEND_V_ROLLLADEN:
                    retVal = FstuerschliessendVRollladenList();
                    break;
                case IMOSDATALIST_TYPE.FSTUERSCHLIESSEND_H_ROLLLADEN:
                    retVal = FstuerschliessendHRollladenList();
                    break;
                case IMOSDATALIST_TYPE.LNGTEIL_STUETZL_ANZ:
                    retVal = LngteilStuetzlAnzList();
                    break;
                case IMOSDATALIST_TYPE.WORKGROUP_MACHINING:
                    retVal = WorkgroupMachiningList();
                    break;
                case IMOSDATALIST_TYPE.WORKGROUP_ENDFORM:
                    retVal = WorkgroupEndformList();
                    break;
                case IMOSDATALIST_TYPE.FUNCELEMS:
                    retVal = FuncelemsList();
                    break;
                case IMOSDATALIST_TYPE.AUSRICHTUNG_BEARBEITUNGSGRUPPE:
                    retVal = AusrichtungBearbeitungsgruppeList();
                    break;
                case IMOSDATALIST_TYPE.FORMULA_ITEMS_LIST:
                    retVal = FormulaItemsList();
                    break;
                case IMOSDATALIST_TYPE.GRIFFTYP:
                    retVal = GetPullTypeList();
                    break;
                case IMOSDATALIST_TYPE.CONNSITU_CONNECTION_TYPE:
                    retVal = GetConnsituConnectionType();
                    break;
                case IMOSDATALIST_TYPE.CONNSITU_RELPART_DIVIDER_MODE_1:
                    retVal = GetConnsituRelpartDivider1();
                    break;
                case IMOSDATALIST_TYPE.CONNSITU_RELPART_DIVIDER_MODE_2:
                    retVal = GetConnsituRelpartDivider2();
                    break;
                case IMOSDATALIST_TYPE.CONNSITU_RELPART_THICKNESS:
                    retVal = GetConnsituRelpartThickness();
                    break;
                case IMOSDATALIST_TYPE.ABSREL_KONTUR_LIST:
                    retVal = GetAbsrelKonturList();
                    break;
                case IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_AUSSEN_LIST:
                    retVal = GetTypLinieKonturelemAussenList();
                    break;
                case IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_GRUNDFORMEN_LIST:
                    retVal = GetTypLinieKonturelemGrundformenList();
                    break;
                case IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_INNEN_LIST:
                    retVal = GetTypLinieKonturelemInnenList();
                    break;
                case IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_PROFILE_LIST:
                    retVal = GetTypLinieKonturelemProfileList();
                    break;
                case IMOSDATALIST_TYPE.TYP_LINIE_KONTURELEM_QUERSCHNITT_LIST:
                    retVal = GetTypLinieKonturelemQuerschnittList();
                    break;
                case IMOSDATALIST_TYPE.TYP_BOGEN_KONTURELEM_LIST:
                    retVal = GetTypBogenKonturelemList();
                    break;
                case IMOSDATALIST_TYPE.DREHRICHTUNG_KONTUR_LIST:
                    retVal = GetDrehrichtungKonturList();
                    break;
                case IMOSDATALIST_TYPE.BEZUG_KONTUR_LIST:
                    retVal = GetBezugKonturList();
                    break;
                case IMOSDATALIST_TYPE.TIEFENBEZUG_KONTUR_LIST:
                    retVal = GetTiefenbezugKonturList();
                    break;
                case IMOSDATALIST_TYPE.ORIENTIERUNG_IKONTUR_LIST:
                    retVal = GetOrientierungIkonturList();
                    break;
                case IMOSDATALIST_TYPE.RADIUSKORREKTUR_IKONTUR:
                    retVal = GetRadiuskorrekturIkonturList();
                    break;
                case IMOSDATALIST_TYPE.GROOVE_ENDFORM:
                    retVal = GetGrooveEndformList();
                    break;
                case IMOSDATALIST_TYPE.KONSTRART_BLENDE:
                    retVal = GetKonstrartBlendeList();
                    break;
                case IMOSDATALIST_TYPE.REPORT_TYPE:
                    retVal = GetReportTypeList();
                    break;
                case IMOSDATALIST_TYPE.REPORT_EXPORT_TYPE:
                    // REPORT_EXPORT_TYPE and REPORT_EXPORT_CRYSTAL_TYPE share one builder; true is
                    // passed here and false for the Crystal type below.
                    retVal = GetReportExportTypeList(true);
                    break;
                case IMOSDATALIST_TYPE.REPORT_EXPORT_CRYSTAL_TYPE:
                    retVal = GetReportExportTypeList(false);
                    break;
                case IMOSDATALIST_TYPE.REPORT_MODE:
                    retVal = GetReportModeList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG:
                    retVal = GetBearbeitungList();
                    break;
                case IMOSDATALIST_TYPE.ORIENTIERUNG:
                    retVal = GetOrientierungList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG:
                    retVal = GetBearbeitungOrientierungList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_RICHTUNG:
                    retVal = GetBearbeitungRichtungList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_NUTEN:
                    retVal = GetBearbeitungBearbeitungNutenList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG:
                    retVal = GetBearbeitungRasterbezugList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_ENDFORM:
                    retVal = GetBearbeitungEnformList();
                    break;
                case IMOSDATALIST_TYPE.VERBINDER_TYP_LIST:
                    retVal = FillVerbinderTypList();
                    break;
                case IMOSDATALIST_TYPE.USER_RIGHTS:
                    retVal = GetUserRightsList();
                    break;
                case IMOSDATALIST_TYPE.RANGENUMBER_DATE:
                    retVal = GeRangeNumberDateList();
                    break;
                case IMOSDATALIST_TYPE.KMS_KATEGORIE:
                    retVal = FillKmsKategorieList();
                    break;
                case IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_OBJECTLEVEL:
                    retVal = FillDocmanViewportsObjectLevelList();
                    break;
                case IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_ZOOMALL:
                    retVal = FillDocmanViewportsZoomallList();
                    break;
                case IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE_LEGACY:
                    // The legacy and current variable list types share one builder, selected by
                    // the boolean argument: true here, false in the next case.
                    retVal = FillImosvariablelistTypeList(true);
                    break;
                case IMOSDATALIST_TYPE.IMOSVARIABLELIST_TYPE:
                    retVal = FillImosvariablelistTypeList(false);
                    break;
                case IMOSDATALIST_TYPE.ALIGN_EDGE:
                    retVal = GetAlignEdgeList();
                    break;
                case IMOSDATALIST_TYPE.ALIGN_EDGE_EX:
                    retVal = GetAlignEdgeExList();
                    break;
                case IMOSDATALIST_TYPE.DESC_TYPE:
                    retVal = FillDescriptorTypeEList();
                    break;
                case IMOSDATALIST_TYPE.DESC_TYPE_GROUPED:
                    retVal = FillDescriptorTypeEGroupedList();
                    break;
                case IMOSDATALIST_TYPE.SOCKELUNTERKANTE_FSTUER:
                    retVal = FillSockelunterKanteList();
                    break;
                case IMOSDATALIST_TYPE.CALCSHEME_RNDPREC:
                    retVal = FillCalcRoundList();
                    break;
                case IMOSDATALIST_TYPE.LABELLING_OBJECTTYPE:
                    retVal = FillLabellingObjectTypeList();
                    break;
                case IMOSDATALIST_TYPE.LABELLING_POSITION_REFPOINT:
                    retVal = FillLabellingPositionRefPointList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_TYPE:
                    retVal = FillDrawerTypeList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_INNEN_POSITIONIERUNG:
                    retVal = FillDrawerInnenkastenPositionierungList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_TIEFENBEZUG:
                    retVal = FillDrawerTiefenbezugList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_FUEHRUNG:
                    retVal = FillDrawerFuehrungList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_BEZUGSCHIENE:
                    retVal = FillDrawerBezugSchieneList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_KASTENHOEHE:
                    retVal = FillDrawerKastenhoeheList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_KASTENTIEFE:
                    retVal = FillDrawerKastentiefeList();
                    break;
                case IMOSDATALIST_TYPE.DRAWER_KASTENVERSCHIEBUNG:
                    retVal = FillDrawerKastenverschiebungList();
                    break;
                case IMOSDATALIST_TYPE.BEARBEITUNG_TYPE:
                    retVal = FillBearbeitungsTypeList();
                    break;
                case IMOSDATALIST_TYPE.CONNTYPEATTR_SORTDIRECTION:
                    retVal = FillConnTypeAttrSortDirectionList();
                    break;
                case IMOSDATALIST_TYPE.LABELLING_FUNCTION:
                    retVal = FillLabellingFunctionList();
                    break;
                case IMOSDATALIST_TYPE.DOCMAN_VIEWPORTS_COMBINEWITHPREV:
                    retVal = FillDocmanViewportsCombineWithPrevList();
                    break;
                case IMOSDATALIST_TYPE.MVKBEARB_SENKUNG:
                    retVal = FillMvkbearbSenkungList();
                    break;
                case IMOSDATALIST_TYPE.MVKBEARB_PROFILSEITE:
                    retVal = FillMvkbearbProfilseiteList();
                    break;
                case IMOSDATALIST_TYPE.OUTPUTBATCH_MODE:
                    retVal = FillOutputbatchModeList();
                    break;
                case IMOSDATALIST_TYPE.REPORT_FILEOUTPUT_TYPE:
                    retVal = FillReportFileoutputtype();
                    break;
                case IMOSDATALIST_TYPE.MANUFACTORING_WORKGROUP_ACTION:
                    retVal = FillManufactoringWorkgroupAction();
                    break;
                case IMOSDATALIST_TYPE.CUTLIST_VIEW_TYPE:
                    retVal = FillCutlistViewType();
                    break;
                case IMOSDATALIST_TYPE.BARCODE_LAYOUTS_OBJECTLEVEL:
                    retVal = FillBarcodeLayoutsObjectLevelList();
                    break;
                case IMOSDATALIST_TYPE.BARCODE_TYPE:
                    retVal = FillBarcodeTypeList();
                    break;
                case IMOSDATALIST_TYPE.BARCODE_BITMAP_FORMAT:
                    retVal = FillBarcodeBitmapFormatList();
                    break;
                case IMOSDATALIST_TYPE.BARCODE_ERROR_CORRECTION:
                    retVal = FillBarcodeErrorCorrectionList();
                    break;
                case IMOSDATALIST_TYPE.BARCODE_OUTPUT_MODE:
                    retVal = FillBarcodeOutputFormatList();
                    break;
                case IMOSDATALIST_TYPE.DOCMAN_PDF_OUTPUT:
                    retVal = FillDocmanPdfOutput();
                    break;
                case IMOSDATALIST_TYPE.FLOOR_DIMINSIONING_DIMTYPE:
                    retVal = FillFloorDimensioningDimType();
                    break;
                case IMOSDATALIST_TYPE.MANUFACTORING_CONNECTOR_ACTION:
                    retVal = FillManufactoringConnectorAction();
                    break;
                case IMOSDATALIST_TYPE.ELEVATION_DIMINSIONING_DIMTYPE:
                    retVal = FillElevationDimensioningDimType();
                    break;
                case IMOSDATALIST_TYPE.ELEVATION_DIMINSIONING_POSITIONATTR:
                    retVal = GetDimensionAttributePosition();
                    break;
            }

            // Null when no case matched the requested type; GetList passes that null on to its
            // caller unchanged.
            return retVal;
        }

        /// <summary>
        /// Builds the category list of 24 entries where Key is the message number as text, so Key
        /// and the translation number always agree for each entry. Index runs 0 to 23 in insertion
        /// order, but the list is then re-sorted by translated Name, so an entry's position can
        /// differ from its Index once names are translated. Callers should identify entries by
        /// Index or Key rather than position.
        /// </summary>
        private ObservableCollection<DataListElement> FillKmsKategorieList()
        {
            ObservableCollection<DataListElement> retVal = new ObservableCollection<DataListElement>();

            // Key repeats the message number passed to Translate, e.g. Key "6022" with
            // Translate(6022, ...), giving a lookup value that does not change with the display
            // language.
            retVal.Add(new DataListElement { Index = 0, Key="6022", Name = Translate(6022, "Arbeitsplatte") });
            retVal.Add(new DataListElement { Index = 1, Key="6014", Name = Translate(6014, "Blende") });
            retVal.Add(new DataListElement { Index = 2, Key="6005", Name = Translate(6005, "Einlegboden") });
            retVal.Add(new DataListElement { Index = 3, Key="6012", Name = Translate(6012, "Konstr.-Boden") });
            retVal.Add(new DataListElement { Index = 4, Key="6003", Name = Translate(6003, "Korpusseite") });
            retVal.Add(new DataListElement { Index = 5, Key="6024", Name = Translate(6024, "Kranzleiste") });
            retVal.Add(new DataListElement { Index = 6, Key="6023", Name = Translate(6023, "Lichtleiste") });
            retVal.Add(new DataListElement { Index = 7, Key="6011", Name = Translate(6011, "Mittelanbauwand") });
            retVal.Add(new DataListElement { Index = 8, Key="6013", Name = Translate(6013, "Mittelseite") });
            retVal.Add(new DataListElement { Index = 9, Key="6004", Name = Translate(6004, "Oberboden") });
            retVal.Add(new DataListElement { Index = 10, Key="6008", Name = Translate(6008, "Platte") });
            retVal.Add(new DataListElement { Index = 11, Key="6007", Name = Translate(6007, "Rückwand") });
            retVal.Add(new DataListElement { Index = 12, Key="6017", Name = Translate(6017, "Schubk.-Blende") });
            retVal.Add(new DataListElement { Index = 13, Key="6015", Name = Translate(6015, "Schubk.-Boden") });
            retVal.Add(new DataListElement { Index = 14, Key="6016", Name = Translate(6016, "Schubk.-Seite") });
            // The numbers jump from the 60xx range to 9463 and 9464 here; Key follows the message
            // number, not Index, so Keys are not contiguous.
            retVal.Add(new DataListElement { Index = 15, Key="9463", Name = Translate(9463, "Sk-Rückwand") });
            retVal.Add(new DataListElement { Index = 16, Key="9464", Name = Translate(9464, "Sk-Vorderstück") });
            retVal.Add(new DataListElement { Index = 17, Key="6019", Name = Translate(6019, "Sockelblende") });
            retVal.Add(new DataListElement { Index = 18, Key="6021", Name = Translate(6021, "Sockelfront") });
            retVal.Add(new DataListElement { Index = 19, Key="6020", Name = Translate(6020, "Sockelrück") });
            retVal.Add(new DataListElement { Index = 20, Key="6018", Name = Translate(6018, "Sockelseite") });
            retVal.Add(new DataListElement { Index = 21, Key="6025", Name = Translate(6025, "Traverse") });
            retVal.Add(new DataListElement { Index = 22, Key="6009", Name = Translate(6009, "Tür") });
            retVal.Add(new DataListElement { Index = 23, Key="6006", Name = Translate(6006, "Unterboden") });

            // Sorts by the translated Name using the default string comparer, which compares by
            // the current culture. With untranslated German names the insertion order is already
            // alphabetical, for example "Schubk.-Seite" before "Sk-Rückwand" before
            // "Sockelblende", so Index still equals position. A translation can reorder the
            // entries while each keeps its Index and Key. The sort produces a new collection, so
            // the unsorted one built above is discarded.
            retVal = new ObservableCollection<DataListElement>(retVal.OrderBy(item => item.Name));
            // The sorted collection is the one cached, so every later GetList call for this type
            // returns the sorted order.
            _list.Add(IMOSDATALIST_TYPE.KMS_KATEGORIE, retVal);

            return retVal;
        }

        /// <summary>
        /// Builds the four connector types with Index 0 to 3 and no Key. The message numbers 7017
        /// to 7020 run in the same order as Index. The list is not sorted, so position in the
        /// collection always equals Index regardless of language.
        /// </summary>
        private ObservableCollection<DataListElement> FillVerbinderTypList()
        {
            ObservableCollection<DataListElement> retVal = new ObservableCollection<DataListElement>();

            retVal.Add(new DataListElement { Index = 0, Name = Translate(7017, "Dübel") });
            retVal.Add(new DataListElement { Index = 1, Name = Translate(7018, "Beschlag") });
            retVal.Add(new DataListElement { Index = 2, Name = Translate(7019, "Griff") });
            retVal.Add(new DataListElement { Index = 3, Name = Translate(7020, "Sonstiges") });

            // Cached in insertion order, unlike the category list above.
            _list.Add(IMOSDATALIST_TYPE.VERBINDER_TYP_LIST, retVal);

            return retVal;
        }

        /// <summary>
        /// Builds three end form choices, Index 0 to 2, in fixed order with no Key and no sorting,
        /// so Index matches position. Index 0 comes from message 9484, index 1 from 9485 and index
        /// 2 from 9486.
        /// </summary>
        private ObservableCollection<DataListElement> GetBearbeitungEnformList()
        {
            ObservableCollection<DataListElement> retVal = new ObservableCollection<DataListElement>();

            retVal.Add(new DataListElement { Index = 0, Name = Translate(9484, "Egal") });
            retVal.Add(new DataListElement { Index = 1, Name = Translate(9485, "Eckig") });
            retVal.Add(new DataListElement { Index = 2, Name = Translate(9486, "Rund") });

            // Stores the list under BEARBEITUNG_ENDFORM, the same type FillList dispatches here
            // from, so the next GetList finds it without a rebuild.
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_ENDFORM, retVal);
            return retVal;
        }

        /// <summary>
        /// Builds the two groove machining choices, Index 0 and 1, from messages 1604 and 1605.
        /// There is no Key, so Index is the only stable identifier; it also equals position because
        /// the list is not sorted.
        /// </summary>
        private ObservableCollection<DataListElement> GetBearbeitungBearbeitungNutenList()
        {
            ObservableCollection<DataListElement> retVal = new ObservableCollection<DataListElement>();

            retVal.Add(new DataListElement { Index = 0, Name = Translate(1604, "Sägen") });
            retVal.Add(new DataListElement { Index = 1, Name = Translate(1605, "Fräsen") });

            // Cached under BEARBEITUNG_NUTEN; Add would throw if this builder ran when an entry
            // already existed, which GetList's lookup prevents.
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_NUTEN, retVal);
            return retVal;
        }

        /// <summary>
        /// Builds three direction choices, Index 0 to 2, from messages 9481 to 9483 in order: Index
        /// 0 stands for both X and Y, Index 1 for X only and Index 2 for Y only. The order is
        /// fixed, so Index matches position.
        /// </summary>
        private ObservableCollection<DataListElement> GetBearbeitungRichtungList()
        {
            ObservableCollection<DataListElement> retVal = new ObservableCollection<DataListElement>();

            retVal.Add(new DataListElement { Index = 0, Name = Translate(9481, "in X und Y") });
            retVal.Add(new DataListElement { Index = 1, Name = Translate(9482, "in X") });
            retVal.Add(new DataListElement { Index = 2, Name = Translate(9483, "in Y") });

            // Cached under BEARBEITUNG_RICHTUNG, the type FillList uses to reach this builder.
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_RICHTUNG, retVal);
            return retVal;
        }

        /// <summary>
        /// Builds three grid reference choices, Index 0 to 2. The message numbers are not
        /// contiguous (4255, then 19288 and 19289), but Index is still 0, 1, 2 in insertion order
        /// because it is set explicitly and the list is not sorted.
        /// </summary>
        private ObservableCollection<DataListElement> GetBearbeitungRasterbezugList()
        {
            ObservableCollection<DataListElement> retVal = new ObservableCollection<DataListElement>();

            retVal.Add(new DataListElement { Index = 0, Name = Translate(4255, "Diagonal") });
            retVal.Add(new DataListElement { Index = 1, Name = Translate(19288, "X") });
            retVal.Add(new DataListElement { Index = 2, Name = Translate(19289, "Y") });

            // Cached under BEARBEITUNG_RASTERBEZUG, so repeated GetList calls for this type return
            // this same instance until DeleteList removes it.
            _list.Add(IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG, retVal);
            return retVal;
        }

    }
}
