namespace HelperClassen.XML_Logic
{
    /// <summary>
    /// Helperklasse um Hard Codings zu vermeiden: die Tags, Attribute und Schlüsselwörter der Artikel-Logik
    /// </summary>
    public class XMLLogicConstant
    {
        /// <summary>
        /// Befehl: setzt einen Wert
        /// </summary>
        public static string IMOS_XML_LOGIC_COMMAND = "COMMAND";
        /// <summary>
        /// Bedingung
        /// </summary>
        public static string IMOS_XML_LOGIC_IF = "IF";
        /// <summary>
        /// Zweig, wenn die Bedingung erfüllt ist
        /// </summary>
        public static string IMOS_XML_LOGIC_THEN = "THEN";
        /// <summary>
        /// Zweig, wenn die Bedingung nicht erfüllt ist
        /// </summary>
        public static string IMOS_XML_LOGIC_ELSE = "ELSE";
        /// <summary>
        /// Logisches Und
        /// </summary>
        public static string IMOS_XML_LOGIC_AND = "AND";
        /// <summary>
        /// Logisches Oder
        /// </summary>
        public static string IMOS_XML_LOGIC_OR = "OR";
        /// <summary>
        /// Logisches Nicht
        /// </summary>
        public static string IMOS_XML_LOGIC_NOT = "NOT";
        /// <summary>
        /// Vergleich: gleich
        /// </summary>
        public static string IMOS_XML_LOGIC_EQ = "EQ";
        /// <summary>
        /// Vergleich: gleich (Langform)
        /// </summary>
        public static string IMOS_XML_LOGIC_EQUAL = "EQUAL";
        /// <summary>
        /// Vergleich: ungleich
        /// </summary>
        public static string IMOS_XML_LOGIC_NEQ = "NEQ";
        /// <summary>
        /// Vergleich: ungleich (Langform)
        /// </summary>
        public static string IMOS_XML_LOGIC_NOTEQUAL = "NOTEQUAL";
        /// <summary>
        /// Vergleich: kleiner
        /// </summary>
        public static string IMOS_XML_LOGIC_LT = "LT";
        /// <summary>
        /// Vergleich: größer
        /// </summary>
        public static string IMOS_XML_LOGIC_GT = "GT";
        /// <summary>
        /// Vergleich: kleiner oder gleich
        /// </summary>
        public static string IMOS_XML_LOGIC_LTEQ = "LTEQ";
        /// <summary>
        /// Vergleich: größer oder gleich
        /// </summary>
        public static string IMOS_XML_LOGIC_GTEQ = "GTEQ";
        /// <summary>
        /// Erster Ausdruck eines Vergleichs
        /// </summary>
        public static string IMOS_XML_LOGIC_PARAM_EXPR1 = "EXPR1";
        /// <summary>
        /// Zweiter Ausdruck eines Vergleichs
        /// </summary>
        public static string IMOS_XML_LOGIC_PARAM_EXPR2 = "EXPR2";
        /// <summary>
        /// Operator: Feld des Artikels
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD = "FIELD";
        /// <summary>
        /// Operator: Artikelvariable
        /// </summary>
        public static string IMOS_XML_LOGIC_ART_VAR = "ART_VAR";
        /// <summary>
        /// Operator: Eintrag
        /// </summary>
        public static string IMOS_XML_LOGIC_ITEM = "ITEM";
        /// <summary>
        /// Operator: Berechnung
        /// </summary>
        public static string IMOS_XML_LOGIC_CALC = "CALC";
        /// <summary>
        /// Operator: Schaltfläche
        /// </summary>
        public static string IMOS_XML_LOGIC_BUTTON = "BUTTON";
        /// <summary>
        /// Operator: lineare Teilung
        /// </summary>
        public static string IMOS_XML_LOGIC_LIN_DIV = "LIN_DIV";
        /// <summary>
        /// Meldungsfenster
        /// </summary>
        public static string IMOS_XML_LOGIC_MESSAGEBOX = "MESSAGEBOX";
        /// <summary>
        /// Bibliothek der Meldungsfenster
        /// </summary>
        public static string IMOS_XML_LOGIC_LIBRARY = "LIBRARY";
        /// <summary>
        /// Protokollausgabe
        /// </summary>
        public static string IMOS_XML_LOGIC_TRACE = "TRACE";
        /// <summary>
        /// Prüfung
        /// </summary>
        public static string IMOS_XML_LOGIC_VALIDATION = "VALIDATION";
        /// <summary>
        /// Meldungsfenster: Name
        /// </summary>
        public static string IMOS_XML_LOGIC_MB_NAME = "NAME";
        /// <summary>
        /// Meldungsfenster: Titel
        /// </summary>
        public static string IMOS_XML_LOGIC_MB_LABEL = "LABEL";
        /// <summary>
        /// Meldungsfenster: Text
        /// </summary>
        public static string IMOS_XML_LOGIC_MB_TEXT = "TEXT";
        /// <summary>
        /// Meldungsfenster: Typ
        /// </summary>
        public static string IMOS_XML_LOGIC_MB_TYPE = "TYPE";
        /// <summary>
        /// Meldungsfenster: Schaltfläche (mit Nummer 0..2)
        /// </summary>
        public static string IMOS_XML_LOGIC_MB_BUTTON = "BUTTON";
        /// <summary>
        /// Feldeigenschaft: Wert
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_VALUE = "VALUE";
        /// <summary>
        /// Feldeigenschaft: Minimum
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_MIN = "MIN";
        /// <summary>
        /// Feldeigenschaft: Maximum
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_MAX = "MAX";
        /// <summary>
        /// Feldeigenschaft: letzter Wert
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_LAST = "LAST";
        /// <summary>
        /// Feldeigenschaft: sichtbar
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_VISIBLE = "VISIBLE";
        /// <summary>
        /// Feldeigenschaft: aktiv
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_ACTIVE = "ACTIVE";
        /// <summary>
        /// Feldeigenschaft: gesperrt
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_LOCKED = "LOCKED";
        /// <summary>
        /// Feldeigenschaft: Bild 1
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_IMAGE1 = "IMAGE1";
        /// <summary>
        /// Feldeigenschaft: Bild 2
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_IMAGE2 = "IMAGE2";
        /// <summary>
        /// Feldeigenschaft: geändert
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_CHANGED = "CHANGED";
        /// <summary>
        /// Feldeigenschaft: Info
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_INFO = "INFO";
        /// <summary>
        /// Feldeigenschaft: global sichtbar
        /// </summary>
        public static string IMOS_XML_LOGIC_IS_GLOBAL_VISIBLE = "ISGLOBALVISIBLE";
        /// <summary>
        /// Feldeigenschaft: Liste der Einträge, z.B. FIELD(F).ItemList(A,B)
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_ITEM_LIST = "ITEMLIST";
        /// <summary>
        /// Feldeigenschaft: Liste der Info1-Texte
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_INFO1_LIST = "INFO1LIST";
        /// <summary>
        /// Feldeigenschaft: Liste der Info2-Texte
        /// </summary>
        public static string IMOS_XML_LOGIC_FIELD_INFO2_LIST = "INFO2LIST";
        /// <summary>
        /// Schaltflächeneigenschaft: geklickt
        /// </summary>
        public static string IMOS_XML_LOGIC_BUTTON_CLICKED = "CLICKED";
    }
}
