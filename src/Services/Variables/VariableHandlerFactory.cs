/*
 * Maps an IMOSVARIABLELIST_TYPE to a new handler instance on every call, so handlers never share
 * their cached fields. Any type without a case gets a NullVariableHandler, so Create never returns
 * null.
 */
using WPFFramework.HelperClassen;

namespace ElementManagerControl.Services.Variables
{
    public class VariableHandlerFactory
    {
        /// <summary>
        /// Of the handlers created here, only BodenVariableHandler and TuerVariableHandler override
        /// the string GetSelectedItemType; on the others it throws NotImplementedException, so
        /// callers that classify items need one of those two.
        /// </summary>
        public IVariableHandler Create(IMOSVARIABLELIST_TYPE type)
        {
            IVariableHandler handler = null;
            switch (type)
            {
                case IMOSVARIABLELIST_TYPE.BODEN:
                    handler = new BodenVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.PROFIL:
                    handler = new ProfilVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.BLENDE:
                    handler = new BlendeVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.KMS:
                    handler = new KmsVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.VERBIND_SIT:
                    handler = new ConnSitVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.MVK:
                    handler = new MvkVariableHandler();
                    break;                
                // Each of the four LNG_ types gets its own handler, which calls Read through Lng.
                case IMOSVARIABLELIST_TYPE.LNG_ARBPL:
                    handler = new LngArbplVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.LNG_SOCKL:
                    handler = new LngSocklVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.LNG_LICHL:
                    handler = new LngLichlVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.LNG_KRANL:
                    handler = new LngKranlVariableHandler();
                    break;                
                case IMOSVARIABLELIST_TYPE.RUECKW:
                    handler = new RueckwVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.CSIDE:
                    handler = new SeiteVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.TUER:
                    handler = new TuerVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.OFSURF:
                    handler = new SurfVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.FARBPRINZIP:
                    handler = new FarbprinzipVariableHandler();
                    break;
                case IMOSVARIABLELIST_TYPE.MATERIAL:
                    handler = new MatVariableHandler();
                    break;
                // CONNDESCVERB is served by Verbind80VariableHandler, which reads ConnDesc
                // records.
                case IMOSVARIABLELIST_TYPE.CONNDESCVERB:
                    handler = new Verbind80VariableHandler();
                    break;
                // Unlisted types get a handler whose GetData returns null, so callers must handle
                // a null record.
                default:
                    handler = new NullVariableHandler();
                    break;
            }
            return handler;
        }
    }
}
