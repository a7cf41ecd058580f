/*
 * Supplies the icons shown for folder tree items. The object overload unwraps a folder item down
 * to its numeric type and passes it to the int overload. The int overload casts that number to
 * IMOSVARIABLELIST_TYPE and picks an image resource through ResourceHelper. Root folder items and
 * type numbers without a case get null, while several listed types are explicitly mapped to the
 * NO_IMAGE resource.
 */
namespace ElementManagerControl.Services
{
    using System.Windows.Media;
    using WPFFramework.HelperClassen;
    using imos.Data.Model.Variables;
    using WPFFramework.ViewModel.FolderTree;
    using WPFFramework.ViewModel.FolderTree.Constraints;
    
    /// <summary>
    /// Holds no state, so one instance can serve any number of calls.
    /// </summary>
    public class ImosFolderTreeImageLibrary : IImosFolderTreeImageLibrary
    {

        #region IImageLibrary methods

        /// <summary>
        /// Gets the Image to the defined folder item type.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>An <see cref="Image"/> of the differnt folder type.</returns>
        public ImageSource GetImage(object item)
        {
            // Stays null for root items, so root folder items get no image from this method.
            ImageSource retVal = null;

            // Every non-root item must be an ImosFolderItem whose Data implements IImos: the item
            // is cast through AFolderItem to reach Data, and Typ is then read from the IImos cast,
            // dereferencing both results directly.
            if (!(item is ImosRootFolderItem))
            {
                // The icon depends only on the numeric Typ of the item's data, not on its name or
                // position in the tree.
                retVal = this.GetImage((((AFolderItem) (item as ImosFolderItem)).Data as IImos).Typ);
            }

            return retVal;
        }

        /// <summary>
        /// Casts typ to IMOSVARIABLELIST_TYPE without a range check. A number matching no case
        /// below returns null, as does any member without a case, such as AufVersion.
        /// </summary>
        public ImageSource GetImage(int typ)
        {
            ImageSource retVal = null;
            // Several members share one image: SCSBenennung and SCSViBase both get EM_CPBASE_16,
            // BAUSStecker and BAUSBuchse both get EM_CONNECTOR_16, and FCIBenennung and
            // FCRetourView both get EM_CABINSIDE_16.
            switch ((IMOSVARIABLELIST_TYPE)typ)
            {
                case IMOSVARIABLELIST_TYPE.TEXViStationsId:
                    // Example: an item whose Data.Typ converts to TEXViStationsId reaches this
                    // case and receives the EM_PROFILE_16 image.
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PROFILE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.TRDViSurface:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_SURFACE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.TRDViMaterials:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_MATERIAL_16);
                    break;
                case IMOSVARIABLELIST_TYPE.BAUViTabXX:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
                    break;
                case IMOSVARIABLELIST_TYPE.TVIVI_QRIDENT:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PULLLOCK_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FCSBenennung:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CABINPARTITIONSIDE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FCIBenennung:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CABINSIDE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SCSBenennung:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CPBASE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SchuBenennung:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_DRAWER40_16);
                    break;
                case IMOSVARIABLELIST_TYPE.GBViGruppe:
                    // Mapping to NO_IMAGE returns that resource rather than null, so these types
                    // differ from unlisted ones, which get null.
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.INVSRechteck:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CABINBACKPANEL_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FCTBenennung:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CABINDOOR_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SOSBenennung:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.VBViTabXX:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTION_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FSSViArtikel:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                // FCRetourView reuses the cabin side image, while FCRetourView2 below gets
                // NO_IMAGE.
                case IMOSVARIABLELIST_TYPE.FCRetourView:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CABINSIDE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FCRetourView2:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.BAUViContiguosPart:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONTIGUOUSPART_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SOIViDictionaryAdressen:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.TVIVI_DisplayingElementFieldsName:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.DVIViName:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.POSDesignManager_GraficContent:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.POSDESIGNMANAGER_16);
                    break;
                case IMOSVARIABLELIST_TYPE.POSDesignManager_Content:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case IMOSVARIABLELIST_TYPE.EMDesignParameterList:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_DESIGNPARAMETER_16);
                    break;
                case IMOSVARIABLELIST_TYPE.EMColorPrincipleList:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_COLORPRINCIPLE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.TVIVI_VARIABLENFAMILIE:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.VARIABLEFAMILY_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FCTVVIPulls:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_DRAWER_16);
                    break;
                case IMOSVARIABLELIST_TYPE.BAUSStecker:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTOR_16);
                    break;
                case IMOSVARIABLELIST_TYPE.BAUViKonSitu:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                    break;
                case IMOSVARIABLELIST_TYPE.BAUSBuchse:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTOR_16);
                    break;
                case IMOSVARIABLELIST_TYPE.EMPart:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_SPP_16);
                    break;
                case IMOSVARIABLELIST_TYPE.FCSViWorkSurface:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CPWORKSURFACE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SCSViBase:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CPBASE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SCSViLightValance:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CPLIGHTVALANCE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.SCSViTopValance:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CPTOPVALANCE_16);
                    break;
                case IMOSVARIABLELIST_TYPE.EMValueNumber:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_NUMBER_16);
                    break;
                case IMOSVARIABLELIST_TYPE.EMValueText:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_TEXT_16);
                    break;
                // Cases have no fall-through and no default, so their order does not affect the
                // result, and a new member needs its own case to get an icon.
                case IMOSVARIABLELIST_TYPE.CMSCalculationPrinciple:
                    retVal = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CMSCALCULATIONPRINCIPLE_16);
                    break;
            }

            // Null when typ matched no case; otherwise the ImageSource that ResourceHelper
            // produced for the chosen constant.
            return retVal;
        }

        #endregion
    }
}
