// Stand-in for WPFFramework.Services.HardlockFeatureId: the licence features that the code asks the dongle about.
namespace WPFFramework.Services
{
    public enum HardlockFeatureId
    {
        ARTIKELXML_TAB,
        ART_FEATURE_ARTICLE_XML_ITEM_DSIGNER,
        ArticleXml,
        ArticleXmlFeature,
        CAMMAX_FEATURE_ID,
        CloudWriterSupport,
        EM_DORRONO_Materialliste_Plus_Konfiguration,
        FEATURE_IMOSWEB_MULTITENANCY,
        GUI_DETAILSPEC,
        IMOS_FEATURE_ARTICLE_XML,
        MAN_CAL,
        OPENOFFICENEST,
        PP_VERSION,
        TEURE_WBR_IN_EINZELTURELEMENTE_NUTZEN,
        XML_INTERFACES,
    }
}
