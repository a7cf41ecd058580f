/*
 * Reads Cabin records for a value string and maps each record's Konsttyp to a SelectedObjItemType.
 * The TRAVERSE kind is resolved further by looking up the record's name in a folder collection
 * that is created on first use.
 */
using ElementManagerControl.HelperClassen;
using imos.Data;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.Variables
{
    public class BodenVariableHandler : AVariableHandler
    {
        private KpFolderCollection _kpFolderColl;
        public KpFolderCollection KpFolderColl
        {
            get
            {
                return _kpFolderColl ?? (_kpFolderColl = new KpFolderCollection(SqlConnect));
            }
        }

        public override EnumShare.SelectedObjItemType GetSelectedItemType(string wert)
        {
            // A null value is classified as Transbase without any database read.
            if (wert == null)
                return EnumShare.SelectedObjItemType.Transbase;

            // GetData always returns a Cabin, filled with empty fields when Read returns -1, so
            // the cast and the switch below get a non-null record even for an unknown value.
            Cabin cabinData = GetData(wert) as Cabin;
            // Several kinds share Midfloor: MITTELBODEN, KONSTRUKTIONSBODEN, BODEN_KONST_ERROR and
            // any unmatched value.
            switch ((BODEN_KONST_TYPE)cabinData.Konsttyp)
            {
                case BODEN_KONST_TYPE.OBERBODEN:
                    return EnumShare.SelectedObjItemType.Deckfloor;
                case BODEN_KONST_TYPE.UNTERBODEN:
                    return EnumShare.SelectedObjItemType.Cabinbottom;
                case BODEN_KONST_TYPE.EINLEGEBODEN:
                    return EnumShare.SelectedObjItemType.Insertbottom;
                case BODEN_KONST_TYPE.MITTELBODEN:
                    return EnumShare.SelectedObjItemType.Midfloor;
                case BODEN_KONST_TYPE.MITTELSEITE:
                    return EnumShare.SelectedObjItemType.Midside;
                case BODEN_KONST_TYPE.KONSTRUKTIONSBODEN:
                    return EnumShare.SelectedObjItemType.Midfloor;
                case BODEN_KONST_TYPE.TRAVERSE:
                    // The name is looked up only among these five folder item kinds, and the kind
                    // found is then converted to its dialog item type.
                    int[] traverseKps = new int[] { (int)EnumShare.FolderItemType.CONST_TRAVERSE_EXTERN, (int)EnumShare.FolderItemType.CONST_TRAVERSE_INTERN, (int)EnumShare.FolderItemType.CONST_TRAVERSE_POSITION, (int)EnumShare.FolderItemType.CONST_TRANSPORTATION_FRAMES_DESIGN, (int)EnumShare.FolderItemType.CONST_TRANSPORTATION_FRAMES_POSITION };
                    EnumShare.FolderItemType type = (EnumShare.FolderItemType)KpFolderColl.GetTypeByName(cabinData.Name, traverseKps);
                    return EnumConverter.SelectedItemTypeByFolderItemType(type);
                case BODEN_KONST_TYPE.BODEN_KONST_ERROR:
                    return EnumShare.SelectedObjItemType.Midfloor;
                default:
                    // Unknown kinds are logged as errors but still fall back to Midfloor, so the
                    // method returns a value instead of throwing.
                    imos.Base.imosLogging.Log(imos.Base.CoderE.ELMGR, imos.Base.SeverityE.ERROR, "BodenVariableHandler.GetSelectedItemType(): Der Typ kann keinem Dialog (SelectedObjItemType) zugeordnet werden");
                    return EnumShare.SelectedObjItemType.Midfloor;
            }
        }

        public override IimosData GetData(string wert)
        {
            Cabin bodenDat = new Cabin(SqlConnect);
            if (bodenDat.Read(wert) == -1)
            {
                ((ImosDataBase)bodenDat).ReadEmptyFields();
            }
            return bodenDat;
        }
    }
}
