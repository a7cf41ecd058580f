/*
 * Turns enum values into display text. Translate checks the runtime type of the value against six
 * supported enums and asks the matching GetMsgId overload for a message id. When that id is
 * usable, Translate looks it up in the message file. Each GetMsgId overload is a fixed switch from
 * enum member to id and returns 0 for null or unlisted members. Translate treats 0 as "no
 * translation" and returns the source text or the enum's own name instead. The message file is
 * resolved from the service locator on first use unless one was assigned beforehand.
 */
namespace ElementManagerControl.Services
{
    using System;
    using imos.Base;
    using Dialogs.Variable.Model;
    using EnumShare;
    using HelperClassen;
    using imosLibrary.imos.Translation.Constraints;
    using imos.MVVMHelper;
    using imos.Translation;
    using WPFFramework.Constraints;
    using WPFFramework.HelperClassen;

    public class EnumLocalizer : IEnumLocalizer
    {
        /// <summary>
        /// Backing field for MsgFile; stays null until the getter first runs or a caller assigns an
        /// instance.
        /// </summary>
        private IMSGFile _msgFile;

        /// <summary>
        /// Gets or sets the message file which was automatically resolved from the <see cref="imos.Translation.MsgFile"/>
        /// </summary>
        public IMSGFile MsgFile
        {
            // The first read resolves IMSGFile through ServiceLocator and caches it, so later
            // reads reuse that instance; assigning null through the setter makes the next read
            // resolve again. Translate reads this only when it has a usable id, so untranslated
            // values never trigger the resolution.
            get => this._msgFile ?? (this._msgFile = ServiceLocator.Resolve<IMSGFile>());
            set => this._msgFile = value;
        }

        /// <summary>
        /// Translates the value of the enum e to
        /// the equivalent translated string defined in the <see cref="imosLibrary.imos.Translation.MsgFile"/> 
        /// based on the MsgFile Id of the enum.
        /// </summary>
        /// <typeparam name="T">Enum type</typeparam>
        /// <param name="e">enum value to translate</param>
        /// <param name="strSourceText"></param>
        /// <returns>The name of the enum as a string which has been translated with the help of the MsgFile
        /// (if the enum type is not supported by this EnumLocalizer the name is returned as (equivalent) </returns>
        public string Translate<T>(T e, string strSourceText = null) where T : struct, IComparable, IFormattable, IConvertible
        {
            // the enum must be mapped with the correct id to the MsgFile if this is the case the enum name will be translated
            // into the the active Language in the MsgFile otherwise a fallback will be taken an the method return the enum as string casualy just as
            // the string value of the enum and no translation will take place.
            string retVal = string.Empty;
            // 0 means no id was found; it stays 0 when e's type matches none of the branches below
            // or when a GetMsgId call throws before assigning.
            int id = 0;
            // Any exception from the id lookup is logged and swallowed, so Translate still returns
            // a string by falling back to the source text or the enum name.
            try
            {
                // Each test checks the boxed runtime type of e, so at most one branch can match
                // for a given enum type, and the 'as X?' conversion that follows then yields a
                // non-null value for the overload of that enum.
                if (e is IMOSVARIABLELIST_TYPE)
                {
                    id = this.GetMsgId(e as IMOSVARIABLELIST_TYPE?);
                }
                else if (e is FavoriteListType)
                {
                    id = this.GetMsgId(e as FavoriteListType?);
                }
                else if (e is ConditionPrincipleCondType)
                {
                    id = this.GetMsgId(e as ConditionPrincipleCondType?);
                }
                else if (e is DescriptorTypeE)
                {
                    id = this.GetMsgId(e as DescriptorTypeE?);
                }
                else if (e is DescriptorTypeEGrouped)
                {
                    id = this.GetMsgId(e as DescriptorTypeEGrouped?);
                }
                else if (e is ESpecSource)
                {
                    id = this.GetMsgId(e as ESpecSource?);
                }
            }
            catch (Exception exception)
            {
                imosLogging.Log(CoderE.top100, exception);
            }

            
            // Ids 0 and 99999 both skip the message file. Example: an enum of any type not handled
            // above leaves id at 0, so with no strSourceText the result is Convert.ToString(e),
            // the member name, and with strSourceText given that text is returned unchanged.
            if (id == 0 || id == 99999)
            {
                retVal = strSourceText == null ? Convert.ToString(e) : strSourceText;
            }
            else
            {
                // A null strSourceText is passed on as an empty string. Example: ESpecSource.eUser
                // yields id 30115, so the result is whatever MsgFile.Translate returns for 30115
                // in the active language.
                retVal = this.MsgFile.Translate(id, strSourceText ?? "");
            }

            // Final fallback for both branches: an empty translation, or an empty strSourceText on
            // the untranslated path, is replaced by the enum's name or number, so the method never
            // returns an empty string.
            if (string.IsNullOrEmpty(retVal))
            {
                retVal = Convert.ToString(e);
            }

            return retVal;
        }

        /// <summary>
        /// Maps an IMOSVARIABLELIST_TYPE member to its message id; null and every member not listed
        /// (for instance SCSBenennung or GBViGruppe) return 0, which Translate turns into the plain
        /// member name. A member becomes translatable only by adding a case here.
        /// </summary>
        public int GetMsgId(IMOSVARIABLELIST_TYPE? e)
        {
            var result = 0;
            switch (e)
            {
                case null:
                    break;
                case IMOSVARIABLELIST_TYPE.TEXViStationsId:
                    result = 1205;
                    break;
                case IMOSVARIABLELIST_TYPE.TRDViSurface:
                    result = 1206;
                    break;
                case IMOSVARIABLELIST_TYPE.TRDViMaterials:
                    result = 1207;
                    break;
                case IMOSVARIABLELIST_TYPE.BAUViTabXX:
                    result = 1208;
                    break;
                case IMOSVARIABLELIST_TYPE.TVIVI_QRIDENT:
                    result = 1209;
                    break;
                case IMOSVARIABLELIST_TYPE.AufVersion:
                    result = 14000;
                    break;
                case IMOSVARIABLELIST_TYPE.EMValueNumber:
                    result = 1210;
                    break;
                case IMOSVARIABLELIST_TYPE.FCTBenennung:
                    result = 1211;
                    break;
                case IMOSVARIABLELIST_TYPE.FCSBenennung:
                    result = 1232;
                    break;
                case IMOSVARIABLELIST_TYPE.FCIBenennung:
                    result = 1233;
                    break;
                case IMOSVARIABLELIST_TYPE.TVIVI_VARIABLENFAMILIE:
                    result = 1235;
                    break;
                case IMOSVARIABLELIST_TYPE.INVSRechteck:
                    result = 5311;
                    break;
                case IMOSVARIABLELIST_TYPE.POSDesignManager_GraficContent:
                    result = 6238;
                    break;
                case IMOSVARIABLELIST_TYPE.EMDesignParameterList:
                    result = 1264;
                    break;
                case IMOSVARIABLELIST_TYPE.EMColorPrincipleList:
                    result = 1314;
                    break;
                case IMOSVARIABLELIST_TYPE.EMValueText:
                    result = 1315;
                    break;
                case IMOSVARIABLELIST_TYPE.SchuBenennung:
                    result = 1273;
                    break;
                case IMOSVARIABLELIST_TYPE.FCTVVIPulls:
                    result = 1274;
                    break;
                case IMOSVARIABLELIST_TYPE.VBViTabXX:
                    result = 1275;
                    break;
                case IMOSVARIABLELIST_TYPE.BAUSStecker:
                    result = 1276;
                    break;
                case IMOSVARIABLELIST_TYPE.BAUViKonSitu:
                    result = 5656;
                    break;
                case IMOSVARIABLELIST_TYPE.EMPart:
                    result = 5254;
                    break;
                case IMOSVARIABLELIST_TYPE.FCSViWorkSurface:
                    result = 11554;
                    break;
                case IMOSVARIABLELIST_TYPE.SCSViBase:
                    result = 7470;
                    break;
                case IMOSVARIABLELIST_TYPE.SCSViLightValance:
                    result = 11556;
                    break;
                case IMOSVARIABLELIST_TYPE.SCSViTopValance:
                    result = 11555;
                    break;
                case IMOSVARIABLELIST_TYPE.CMSCalculationPrinciple:
                    result = 19026;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Message ids for favorite list kinds; null or an unlisted member returns 0 and so stays
        /// untranslated in Translate.
        /// </summary>
        public int GetMsgId(FavoriteListType? e)
        {
            var result = 0;
            switch (e)
            {
                case null:
                    break;
                case FavoriteListType.COLOR:
                    result = 9142;
                    break;
                case FavoriteListType.EQUATION:
                    result = 9147;
                    break;
                case FavoriteListType.MHF:
                    result = 9144;
                    break;
                case FavoriteListType.IABBRUCH:
                    result = 9143;
                    break;
                case FavoriteListType.IABMARKE:
                    result = 9148;
                    break;
                case FavoriteListType.KANTE:
                    result = 9145;
                    break;
                case FavoriteListType.PROFIL:
                    result = 10338;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Message ids for condition principle types; only the five listed members translate,
        /// anything else yields 0.
        /// </summary>
        public int GetMsgId(ConditionPrincipleCondType? e)
        {
            var result = 0;
            switch (e)
            {
                case null:
                    break;
                case ConditionPrincipleCondType.PXM_PROGRAMM:
                    result = 17511;
                    break;
                case ConditionPrincipleCondType.PXM_KANTE:
                    result = 17528;
                    break;
                case ConditionPrincipleCondType.PXM_BAUTEIL:
                    result = 17510;
                    break;
                case ConditionPrincipleCondType.PXM_AUFTRAG:
                    result = 26034;
                    break;
                case ConditionPrincipleCondType.PXM_GRUPPE:
                    result = 17523;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Message ids for descriptor types. NUMBER shares id 26037 with
        /// DescriptorTypeEGrouped.Cat_Number, so both show the same text.
        /// </summary>
        public int GetMsgId(DescriptorTypeE? e)
        {
            var result = 0;
            switch (e)
            {
                case null:
                    break;
                case DescriptorTypeE.NUMBER:
                    result = 26037;
                    break;
                case DescriptorTypeE.DATE:
                    result = 26038;
                    break;
                case DescriptorTypeE.TIME:
                    result = 26039;
                    break;
                case DescriptorTypeE.SORT_TEXT:
                    result = 26040;
                    break;
                case DescriptorTypeE.BOOLEAN:
                    result = 26041;
                    break;
                case DescriptorTypeE.CUSTOM:
                    result = 26042;
                    break;
                case DescriptorTypeE.NONE:
                    result = 6013;
                    break;
                case DescriptorTypeE.COLOR:
                    result = 26044;
                    break;
                case DescriptorTypeE.IMAGE:
                    result = 26045;
                    break;
                case DescriptorTypeE.TEXT:
                    result = 26046;
                    break;
                case DescriptorTypeE.RICH_TEXT:
                    result = 26047;
                    break;
                case DescriptorTypeE.SOUND:
                    result = 26048;
                    break;
                case DescriptorTypeE.OTHER:
                    result = 26049;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Grouped descriptor categories; only Cat_Number and Cat_Text have ids, and every other
        /// member returns 0.
        /// </summary>
        public int GetMsgId(DescriptorTypeEGrouped? e)
        {
            var result = 0;
            switch (e)
            {
                case null:
                    break;
                case DescriptorTypeEGrouped.Cat_Number:
                    result = 26037;
                    break;
                case DescriptorTypeEGrouped.Cat_Text:
                    result = 5278;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// One message id per listed spec source, in the range 30110 to 30115; null or any other
        /// member returns 0.
        /// </summary>
        public int GetMsgId(ESpecSource? e)
        {
            var result = 0;
            switch (e)
            {
                case null:
                    break;
                case ESpecSource.eFromDefault:
                    result = 30110;
                    break;
                case ESpecSource.eFromDetailSpec:
                    result = 30111;
                    break;
                case ESpecSource.eFromGlobalSpec:
                    result = 30112;
                    break;
                case ESpecSource.eFromUnloadedDetailSpec:
                    result = 30113;
                    break;
                case ESpecSource.eFromUnloadedGlobalSpec:
                    result = 30114;
                    break;
                case ESpecSource.eUser:
                    result = 30115;
                    break;
                default:
                    break;
            }

            return result;
        }
    }
}
