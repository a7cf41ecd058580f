using System;

using System.IO;
namespace HelperClassen.XML_Article
{
    /// <summary>
    /// Helperklasse um Hard Codings zu vermeiden
    /// </summary>
    public class XMLConstant
    {
        /// <summary>
        /// XML - Dokument Begin
        /// </summary>
        public static string XML_ROOT = "XML";
        /// <summary>
        /// Article - Definition
        /// </summary>
        public static string XML_ARTICLE = "ARTICLE";
        /// <summary>
        /// Haupttyp: Variogruppe
        /// </summary>
        public static string IMOS_ARTICLE_VARIO = "VARIO";
        /// <summary>
        /// Haupttyp: Angolowand
        /// </summary>
        public static string IMOS_ARTICLE_ANGOLO = "ANGOLO";
        /// <summary>
        /// Haupttyp: Purchase
        /// </summary>
        public static string IMOS_ARTICLE_PURCHASE = "PURCHASE";
        /// <summary>
        /// Artikel - Name
        /// </summary>
        public static string XML_ART_NAME = "ART_NAME";
        /// <summary>
        /// Artikel - Typ : Produktiv, Test, Variante, Angowand
        /// </summary>
        public static string XML_ART_TYPE = "ART_TYPE";
        /// <summary>
        /// Artikel - Design : currentmodern, matrix usw.
        /// </summary>
        public static string XML_ART_DESIGN = "ART_DESIGN";
        /// <summary>
        /// Artikel - Info Langtext
        /// </summary>
        public static string XML_ART_LONG_INFO = "ART_INFO_LONG";
        /// <summary>
        /// Artikel - Stichwort
        /// </summary>
        public static string XML_ART_SHORT_INFO = "ART_INFO_SHORT";
        /// <summary>
        /// Artikel - Breitenwert der Zone
        /// </summary>
        public static string XML_ART_SIZEX = "ART_SIZEX";
        /// <summary>
        /// Artikel - Höhenwert der Zone
        /// </summary>
        public static string XML_ART_SIZEY = "ART_SIZEY";
        /// <summary>
        /// Artikel - Tiefenwert der Zone
        /// </summary>
        public static string XML_ART_SIZEZ = "ART_SIZEZ";
        /// <summary>
        /// Contour und  Variables
        /// </summary>
        public static string XML_ARTICLE_CON = "ARTICLE_CON";
        /// <summary>
        /// Contour
        /// </summary>
        public static string XML_CONTOUR = "CONTOUR";
        /// <summary>
        /// Construction Principle
        /// </summary>
        public static string XML_CONSTRUCTION_PRINCIPLE = "CONSTRUCTION_PRINCIPLE";
        /// <summary>
        /// Logic Definition
        /// </summary>
        public static string XML_LOGIC_DEFINITION = "LOGIC_DEFINITION";
        /// <summary>
        /// Optimized Logic Definition
        /// </summary>
        public static string XML_FINAL_LOGIC_DEFINITION = "FINAL_LOGIC_DEFINITION";
        /// <summary>
        /// Variables - Definition
        /// </summary>
        public static string XML_VARIABLES = "VARIABLES";
        /// <summary>
        /// Construction - Definition
        /// </summary>
        public static string XML_CONSTRUCTION = "CONSTRUCTION";
        /// <summary>
        /// Designparameter - Definition
        /// </summary>
        public static string DESIGN_PARAMETER = "DESIGN_PARAMETER";
        /// <summary>
        /// Definition - Def
        /// </summary>
        public static string XML_DEFINITION = "DEFINITION";
        /// <summary>
        /// PART - Definition
        /// </summary>
        public static string XML_PART_DEFINITION = "PART_DEFINITION";
        /// <summary>
        /// Construction Parameter - Konstanten definition
        /// </summary>
        public static string XML_CONST_DEFINE = "CONST_DEFINE";
        /// <summary>
        /// Item des Konstanten definition
        /// </summary>
        public static string XML_CONST_DEFINE_ITEM = "DEF";
        /// <summary>
        /// Variables Command - Def 
        /// </summary>
        public static string XML_COMMAND = "COMMAND";
        /// <summary>
        /// Variables Parafolder - Def 
        /// </summary>
        public static string XML_PARAFOLDER = "PARAFOLDER";
        /// <summary>
        /// Variables Parafolder - Variable Gruppe 
        /// </summary>
        public static string XML_GROUP = "GROUP";
        /// <summary>
        /// Variables Parafolder - Parameter - Def 
        /// </summary>
        public static string XML_PARAM = "PARAM";
        /// <summary>
        /// Variables Parafolder - Parameter - Def - Eingabe - Edit
        /// </summary>
        public static string XML_EDITBOX = "EDITBOX";
        /// <summary>
        /// Variables Parafolder - Parameter - Def - Eingabe - Combobox
        /// </summary>
        public static string XML_COMBOBOX = "COMBOBOX";
        /// <summary>
        /// Variables Parafolder - Parameter - Def - Eingabe - Checkbox
        /// </summary>
        public static string XML_CHECKBOX = "CHECKBOX";
        /// <summary>
        /// Variables Parafolder - Parameter - Def - Eingabe - Button (Bild)
        /// </summary>
        public static string XML_PARAMETER = "PARAMETER";
        /// <summary>
        /// Variables Command - Def 
        /// </summary>
        public static string XML_BUTTON = "BUTTON";
        /// <summary>
        /// Attribute: version
        /// </summary>
        public static string XML_VERSION = "version";
        /// <summary>
        /// Attribute: type
        /// </summary>
        public static string XML_TYPE = "type";
        /// <summary>
        /// Attribute: label
        /// </summary>
        public static string XML_LABEL = "label";
        /// <summary>
        /// Attribute: File
        /// </summary>
        public static string XML_FILE = "file";
        /// <summary>
        /// Attribute: Part
        /// </summary>
        public static string XML_PART = "part";
        /// <summary>
        /// Attribute: INSERT
        /// </summary>
        public static string XML_INSERT = "INSERT";
        /// <summary>
        /// Attribute: TEXT
        /// </summary>
        public static string XML_TEXTBOX = "TEXT";
        /// <summary>
        /// Snappoints im IMOS
        /// </summary>
        public static string XML_SNAPPOINTS = "SNAPPOINTS";
        /// <summary>
        /// The snap point tag, with its target and per-axis offset attribute names on the next
        /// lines.
        /// </summary>
        public static string XML_SNAPPOINT = "SNAPPOINT";
        /// <summary>
        /// The snap attribute names are lower case like the other attribute names, while tag names
        /// are upper case.
        /// </summary>
        public static string XML_SNAP_TO = "snapto";
        public static string XML_SNAP_OFFSET_X = "offsetx";
        public static string XML_SNAP_OFFSET_Y = "offsety";
        public static string XML_SNAP_OFFSET_Z = "offsetz";

        #region XML - KEYs
        /// <summary>
        /// Attribute: NAme
        /// </summary> 
        public static string IMOS_VAR_NAME = "name";
        /// <summary>
        /// Attribute: Value
        /// </summary> 
        public static string IMOS_VAR_VALUE = "value";
        /// <summary>
        /// Attribute: Label
        /// </summary> 
        public static string IMOS_VAR_LABEL = "label";
        /// <summary>
        /// Attribute: Min
        /// </summary> 
        public static string IMOS_VAR_MIN = "min";
        /// <summary>
        /// Attribute: Max
        /// </summary> 
        public static string IMOS_VAR_MAX = "max";
        /// <summary>
        /// Attribute: Default
        /// </summary> 
        public static string IMOS_VAR_DEFAULT = "default";
        /// <summary>
        /// Attribute: Position
        /// </summary> 
        public static string IMOS_VAR_POSITION = "position";
        /// <summary>
        /// Attribute: Group
        /// </summary> 
        public static string IMOS_VAR_GROUP = "group";
        /// <summary>
        /// Attribute: ITEM
        /// </summary> 
        public static string IMOS_VAR_COMBOBOX_ITEM = "ITEM";
        /// <summary>
        /// Attribute: Checked
        /// </summary> 
        public static string IMOS_VAR_CHECKED = "checked";
        /// <summary>
        /// Attribute: Unchecked
        /// </summary> 
        public static string IMOS_VAR_UNCHECKED = "unchecked";
        /// <summary>
        /// Attribute: Guilable
        /// </summary> 
        public static string IMOS_VAR_GUILABEL = "guilabel";
        /// <summary>
        /// Attribute: Value Type
        /// </summary> 
        public static string IMOS_VAR_VALUETYPE = "valuetype";
        /// <summary>
        /// Attribute: Info
        /// </summary> 
        public static string IMOS_VAR_INFO = "info";
        /// <summary>
        /// Attribute: Info Fix
        /// </summary> 
        public static string IMOS_VAR_INFOFIX = "infofix";
        /// <summary>
        /// Attribute: Activ 
        /// </summary> 
        public static string IMOS_VAR_ACTIVE = "active";
        /// <summary>
        /// Attribute: Visible
        /// </summary> 
        public static string IMOS_VAR_VISIBLE = "visible";
        /// <summary>
        /// Attribute: Locked
        /// </summary> 
        public static string IMOS_VAR_LOCKED = "locked";
        /// <summary>
        /// Attribute: Image1
        /// </summary> 
        public static string IMOS_VAR_IMAGE1 = "image1";
        /// <summary>
        /// Attribute: Image2
        /// </summary> 
        public static string IMOS_VAR_IMAGE2 = "image2";
        /// <summary>
        /// Attribute: Global
        /// </summary> 
        public static string IMOS_VAR_GLOBAL = "global";
        /// <summary>
        /// Attribute: MsgNum
        /// </summary> 
        public static string IMOS_VAR_MSGNUM = "msgnum";
        /// <summary>
        /// Attribute: GeoInfluencing
        /// </summary> 
        public static string IMOS_VAR_GEO_INFLUENCING = "geoInfluencing";

        /// <summary>
        /// Attribute: Info1
        /// </summary> 
        public static string IMOS_VAR_INFO1 = "info1";
        /// <summary>
        /// Attribute: Info2
        /// </summary> 
        public static string IMOS_VAR_INFO2 = "info2";
        /// <summary>
        /// Attribute: DIM
        /// </summary> 
        public static string IMOS_VAR_DIM = "dim";
        /// <summary>
        /// Attribute: DIM_ACTION
        /// </summary> 
        public static string IMOS_VAR_DIM_ACTION = "dim_action";
        /// <summary>
        /// Attribute: Tip 
        /// </summary> 
        public static string IMOS_VAR_TOOLTIP = "tooltip";
        /// <summary>
        /// Attribute: Nosave
        /// </summary> 
        public static string IMOS_VAR_NOSAVE = "nosave";
        /// <summary>
        /// Paramname
        /// </summary>
        public static string IMOS_VAR_PARANAME = "PARANAME";
        /// <summary>
        /// Paramvalue
        /// </summary>
        public static string IMOS_VAR_PARAVALUE = "PARAVALUE";
        /// <summary>
        /// Paran Steuerungstyp
        /// </summary>
        public static string IMOS_VAR_PARACTRLTYPE = "PARACTRLTYPE";
        /// <summary>
        /// Paran Regeln
        /// </summary>
        public static string IMOS_VAR_PARARULE = "PARARULE";
        #endregion
        #region XML_Keys
        /// <summary>
        /// Zone placeholders: a property value of "$" plus one of these names is replaced in
        /// XMLArticleProperty.GetValue, compared without regard to case.
        /// </summary>
        public static string IMOS_XML_ZONE_WIDTH = "ZONE_WIDTH";
        /// <summary>
        /// "$ZONE_HEIGHT" resolves to the zone height set through SetZoneDimension.
        /// </summary>
        public static string IMOS_XML_ZONE_HEIGHT = "ZONE_HEIGHT";
        /// <summary>
        /// "$ZONE_DEPTH" resolves to the zone depth set through SetZoneDimension.
        /// </summary>
        public static string IMOS_XML_ZONE_DEPTH = "ZONE_DEPTH";
        /// <summary>
        /// The text is PART_TOP, not ZONE_TOP_PART, so the placeholder written in the XML is
        /// "$PART_TOP".
        /// </summary>
        public static string IMOS_XML_ZONE_TOP_PART = "PART_TOP";
        /// <summary>
        /// The placeholder written in the XML is "$PART_BOTTOM"; it resolves to the part set
        /// through SetPartBottom.
        /// </summary>
        public static string IMOS_XML_ZONE_BOTTOM_PART = "PART_BOTTOM";
        #endregion
    }
}
