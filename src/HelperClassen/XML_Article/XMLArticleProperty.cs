using System;

using System.Globalization;
using WPFFramework.HelperClassen;
using System.Xml;
using System.Xml.Linq;

namespace HelperClassen.XML_Article
{
    /// <summary>
    /// Eventdelegatestruktur für Eigenschaften
    /// </summary>
    /// <param name="source"></param>
    public delegate void EventValueChanged(XMLArticleProperty source);
    /// <summary>
    /// Basisklasse für einen XML Artikel
    /// </summary>
    public class XMLArticleProperty : XMLBasisElement
    {
        /// <summary>
        /// Laudausdruck
        /// </summary>
        private string m_strLabel = string.Empty; 
        /// <summary>
        /// Labelname
        /// </summary>
        public string Label
        {
            // Holds the label after ConvertXMLText has run, not the raw XML text.
            get { return m_strLabel; }
            set
            {
                // ConvertXMLText calls Replace on its argument, so assigning null throws here.
                string strLabel = ConvertXMLText(value);
                // Wenn der Name noch nicht gesetzt wurde, dann hier setzen
                if (m_strLabel == null)
                {
                    m_strLabel = strLabel;
                }
                // Changed is set only when the converted text differs, so assigning the same label
                // again does not mark the property as changed.
                if (m_strLabel.Equals(strLabel) == false)
                {
                    m_strLabel = strLabel;
                    Changed = true;
                }
            } 
        }


        /// <summary>
        /// Gruppe
        /// </summary>
        private string m_strGroup = string.Empty;
        /// <summary>
        /// Gruppenname
        /// </summary>
        public string Group
        {
            // The comparison in the setter is ordinal and case sensitive, unlike the comparison in
            // SetValue.
            get { return m_strGroup; }

            set
            {
                // Equals would throw on a null field, so a null group is treated as always
                // changed.
                if (m_strGroup != null)
                {
                    if (m_strGroup.Equals(value) == false)
                    {
                        m_strGroup = value;
                        Changed = true;
                    }
                }
                else
                {
                    m_strGroup = value;
                    Changed = true;
                }
            } 
        }
        /// <summary>
        /// Ankerpunkt in Imos
        /// </summary>
        private string m_strImosVar = string.Empty;
        /// <summary>
        /// Ankerpunkt in Imos
        /// </summary>
        public string ImosVar
        {
            // Not part of change tracking; assigning it never sets Changed.
            get { return m_strImosVar; }
            set { m_strImosVar = value; }
        }
        /// <summary>
        /// Letzter Wert
        /// </summary>
        private string m_strLastValue = string.Empty;
        /// <summary>
        /// Letzter Wert
        /// </summary>
        public string LastValue
        {
            // SetValue fills this with the previous Value before it stores the new one.
            get { return m_strLastValue; } 
            set { m_strLastValue = value; } 
        }
        /// <summary>
        /// Ermittelten Wert für Topteil
        /// </summary>
        private string m_strPartTop = string.Empty;
        /// <summary>
        /// Ermittelten Wert für Unterteil 
        /// </summary>
        private string m_strPartBottom = string.Empty;

        /// <summary>
        /// Globale zusätzliche Variable gesetzt oder nicht
        /// </summary>
        private bool m_bGlobalIgnore;
        /// <summary>
        /// globale zusätzliche Variable gesetzt oder nicht
        /// </summary>
        public bool GlobalIgnore
        {
            get { return m_bGlobalIgnore; }
            // Goes through the virtual SetGlobalIgnore, which sets Changed only when the flag
            // actually flips.
            set { SetGlobalIgnore(value); }
        }

        /// <summary>
        /// Element aktiv; Ja->Nein Probleme mit Globals
        /// </summary>
        private bool m_bActive = true;
        /// <summary>
        /// Element aktiv; Ja->Nein Probleme mit Globals
        /// </summary>
        public bool Active
        {
            get { return m_bActive; }
            set
            {
                // Assigning the current value again leaves Changed as it is.
                if (m_bActive != value)
                {
                    m_bActive = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// Element Sichbar Parameter :D
        /// </summary>
        private bool m_bVisible = true;
        /// <summary>
        /// Element Sichbar Parameter :D
        /// </summary>
        public bool Visible
        {
            get { return m_bVisible; } 
            // Goes through the virtual SetVisible so that derived classes can react; it only marks
            // a change when the flag flips.
            set { SetVisible ( value); } 
        }
        /// <summary>
        /// Typ des Variableneintrages
        /// -Combobox
        /// -Textbox ect.
        /// </summary>
        PARAMETER_TYPE m_Typ; 
        /// <summary>
        /// Typ des Variableneintrages
        /// </summary>
        public PARAMETER_TYPE Typ 
        {
            // Derived constructors set the type, for example PT_TEXTBLOCK or PT_NUM_PARAMETER.
            get { return m_Typ; } 
            set { m_Typ = value; }
        }
        /// <summary>
        /// gesperrt oder nicht
        /// </summary>
        private bool m_bLocked; 
        /// <summary>
        /// Gesperrt oder nicht
        /// </summary>
        public bool Locked
        {
            get { return m_bLocked; }
            set
            {
                // Changed is set only on a real transition.
                if (m_bLocked != value)
                {
                    m_bLocked = value;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// Soll für Article geändert wurde
        /// </summary>
        protected bool m_bChanged;
        /// <summary>
        /// Änderungsstatus
        /// </summary>
        public bool Changed
        {
            // Reads through the virtual GetChanged, so a derived class can report changes of its
            // own. The setter writes the field directly.
            get { return GetChanged(); }
            set { m_bChanged = value; }
        }
        /// <summary>
        /// Logikauswertung läuft gerade
        /// </summary>
        protected bool m_bLogicInProgress;
        /// <summary>
        /// Bereichsfehler nicht melden
        /// </summary>
        public bool m_RangeErrorHide;
        /// <summary>
        /// Event für Statusänderung
        /// </summary>
        public event EventValueChanged OnValueChanged;
        /// <summary>
        /// Parameter im Fokus oder nicht
        /// </summary>
        private bool m_bFocused;
        /// <summary>
        /// Parameter im Fokus oder nicht
        /// </summary>
        public bool Focused
        {
            // Not part of change tracking.
            get { return m_bFocused; }
            set { m_bFocused = value; }
        }
        /// <summary>
        /// Zonenbreite
        /// </summary>
        private double m_dZoneWidth;
        /// <summary>
        /// Zonenhöhe 
        /// </summary>
        private double m_dZoneHeght;
        /// <summary>
        /// Zonentiefe
        /// </summary>
        private double m_dZoneDepth;
        /// <summary>
        /// Gib im Standardmodus keine Informationen aus
        /// </summary>
        private bool m_bNoSave;
        /// <summary>
        /// Gib im Standardmodus keine Informationen aus
        /// </summary>
        public bool NoSave
        {
            // Set from the "nosave" attribute: TRUE in any case gives true, and any other value
            // gives false.
            get { return m_bNoSave; }
            set { m_bNoSave = value; }
        }
        /// <summary>
        /// ID für Bauteilerkennung
        /// </summary>
        private int m_ID;
        /// <summary>
        /// ID für Bauteilerkennung
        /// </summary>
        public int ID
        {
            // Not read from XML here and not copied by CopyFrom.
            get { return m_ID; } 
            set { m_ID = value; }
        }
        /// <summary>
        /// Pfad zum Image
        /// </summary>
        private string m_Image1 = string.Empty;
        /// <summary>
        /// Pfad zum Image
        /// </summary>
        public string Image1
        {
            get { return m_Image1; } 
            set { m_Image1 = value; } 
        }
        /// <summary>
        /// Pfad zum Image
        /// </summary>
        private string m_Image2 = string.Empty;
        /// <summary>
        /// Pfad zum Image
        /// </summary>
        public string Image2
        {
            get { return m_Image2; }
            set { m_Image2 = value; }
        }
        /// <summary>
        /// Dim Variable
        /// </summary>
        private string m_strDim = string.Empty;
        /// <summary>
        /// Dim Variable
        /// </summary>
        public string Dim
        {
            // Set from the "dim" attribute.
            get { return m_strDim; } 
            set { m_strDim = value; } 
        }
        /// <summary>
        /// Dim Action
        /// </summary>
        private int m_iDimAction;
        /// <summary>
        /// Dim Action
        /// </summary>
        public int DimAction 
        {
            // Set from "dim_action" with Convert.ToInt32, so a value that is not an integer throws
            // while loading.
            get { return m_iDimAction; } 
            set { m_iDimAction = value; }
        }
        /// <summary>
        /// Tiptext
        /// </summary>
        private string m_strToolTip = string.Empty;
        /// <summary>
        /// Tiptext
        /// </summary>
        public string ToolTip
        {
            get { return m_strToolTip; }
            set { m_strToolTip = value; }
        }
        /// <summary>
        /// Default in Schnittstelle
        /// </summary>
        private string m_strDefault = string.Empty;
        /// <summary>
        /// Default in Schnittstelle
        /// </summary>
        public string Default
        {
            // The "default" attribute sets this and Value at the same time.
            get { return m_strDefault; }
            set { m_strDefault = value; }
        }
        /// <summary>
        /// Kurze Info über die Variable
        /// </summary>
        private string m_strInfo = string.Empty;
        /// <summary>
        /// Kurze Info über die Variable
        /// </summary>
        public string Info
        {
            get { return m_strInfo; }
            set
            {
                // Same pattern as Label: the text is decoded and compared ordinally, and Changed
                // is set only when it differs.
                string strInfo = ConvertXMLText(value);
                // Wenn der Name noch nicht gesetzt wurde, dann hier setzen
                if (m_strInfo == null)
                {
                    m_strInfo = strInfo;
                }
                if (m_strInfo.Equals(strInfo) == false)
                {
                    m_strInfo = strInfo;
                    Changed = true;
                }
            } 
        }

        /// <summary>
        /// Kurze Info über die Variable
        /// </summary>
        private string m_strInfo1 = string.Empty;
        /// <summary>
        /// Kurze Info über die Variable
        /// </summary>
        public string Info1
        {
            get { return m_strInfo1; }
            set
            {
                // Same pattern as Label: null input throws inside ConvertXMLText.
                string strInfo1 = ConvertXMLText(value);
                // Wenn der Name noch nicht gesetzt wurde, dann hier setzen
                if (m_strInfo1 == null)
                {
                    m_strInfo1 = strInfo1;
                }
                if (m_strInfo1.Equals(strInfo1) == false)
                {
                    m_strInfo1 = strInfo1;
                    Changed = true;
                }
            }
        }
        /// <summary>
        /// Info über die Variable
        /// </summary>
        private string m_strInfoFix = string.Empty;
        /// <summary>
        /// Info über die Variable
        /// </summary>
        public string InfoFix
        {
            get { return m_strInfoFix; }
            set
            {
                // Same pattern as Label: the text is decoded before the comparison.
                string strInfoFix = ConvertXMLText(value);
                // Wenn der Name noch nicht gesetzt wurde, dann hier setzen
                if (m_strInfoFix == null)
                {
                    m_strInfoFix = strInfoFix;
                }
                if (m_strInfoFix.Equals(strInfoFix) == false)
                {
                    m_strInfoFix = strInfoFix;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Fehlerausgabe „Layoutänderung“ sonst Ausgabe ziel
        /// </summary>
        private string m_strError = string.Empty;
        /// <summary>
        /// Fehlerausgabe „Layoutänderung“ sonst Ausgabe ziel
        /// </summary>
        public string Error
        {
            // CheckNumParam writes the formatted range message here; UpdateValue passes it to
            // OnRangeError.
            get { return m_strError; }
            set { m_strError = value; }
        }
        /// <summary>
        /// Zu zeigender Fehler wenn Fehler in der Zeichnung auftritt
        /// </summary>
        private int _msgNum; 
        /// <summary>
        /// Zu zeigender Fehler wenn Fehler in der Zeichnung auftritt
        /// </summary>
        public int MsgNum
        {
            get
            {
                // Set from the "msgnum" attribute only when it parses as an integer; otherwise it
                // stays unchanged.
                return _msgNum;
            }
            set
            {
                _msgNum = value;
            }
        }
        /// <summary>
        /// Ebene des Parameters 
        /// -1 normal
        /// -2 Reverse
        /// Status für ebenenverdrehung
        /// </summary>
        private int m_Ebene = -1; // -2 für Reverse
        /// <summary>
        /// Ebene des Parameters
        /// </summary>
        public int Ebene
        {
            // -1 means normal and -2 means reverse; no other values are used in the code shown.
            get { return m_Ebene; }
            set { m_Ebene = value; }
        }
        /// <summary>
        /// geometrisch influenzierende paras
        /// </summary>
        private bool _geoInfluencing;
        /// <summary>
        /// geometrisch influenzierende paras
        /// </summary>
        public bool GeoInfluencing
        {
            get
            {
                // Set from "geoInfluencing": TRUE in any case gives true, and any other value
                // gives false.
                return _geoInfluencing;
            }
            set
            {
                _geoInfluencing = value;
            }
        }
        #region Constructors
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public XMLArticleProperty()
            : base()
        {

        }
        #endregion
        #region Methods
        /// <summary>
        /// Werte Änderung
        /// </summary>
        public void FireOnValueChanged()
        {
            // Raises the event even when nothing changed, and ignores m_bLogicInProgress, unlike
            // SetValue.
            if (OnValueChanged != null)
            {
                OnValueChanged(this); // Ereigniss auslösen
            }
        }
        /// <summary>
        /// Konvertierung von XML Zeichenkette in eine brauchbare
        /// </summary>
        /// <param name="xml_text">xml Text</param>
        /// <returns>umgerechnetter text</returns>
        public string ConvertXMLText(string xml_text)
        {
            // Entities are replaced one after another. "&amp;" is replaced last, so "&amp;lt;"
            // becomes "&lt;" and is not decoded a second time. Example: "Gr&#246;&#223;e" becomes
            // "Größe".
            xml_text = xml_text.Replace("&#196;", "Ä");
            xml_text = xml_text.Replace("&Auml;", "Ä");
            xml_text = xml_text.Replace("&#228;", "ä");
            xml_text = xml_text.Replace("&auml;", "ä");
            xml_text = xml_text.Replace("&#214;", "Ö");
            xml_text = xml_text.Replace("&Ouml;", "Ö");
            xml_text = xml_text.Replace("&#246;", "ö");
            xml_text = xml_text.Replace("&ouml;", "ö");
            xml_text = xml_text.Replace("&#220;", "Ü");
            xml_text = xml_text.Replace("&Uuml;", "Ü");
            xml_text = xml_text.Replace("&#252;", "ü");
            xml_text = xml_text.Replace("&uuml;", "ü");
            xml_text = xml_text.Replace("&#223;", "ß");
            // "%20" becomes a space, but no other percent encodings are decoded.
            xml_text = xml_text.Replace("%20", " ");
            xml_text = xml_text.Replace("&#60;", "<");
            xml_text = xml_text.Replace("&lt;", "<");
            xml_text = xml_text.Replace("&gt;", ">");
            xml_text = xml_text.Replace("&#62;", ">");
            // This must stay last; moving it earlier would decode double-escaped entities twice.
            xml_text = xml_text.Replace("&amp;", "&");
            return xml_text;
        }
        /// <summary>
        /// Änderungsstatus des ARtikelelemtens
        /// </summary>
        /// <returns>Gibt an ob Objekt geändert wurde</returns>
        public virtual bool GetChanged()
        {
            // The base class reports only its own flag; overrides may add state of their own.
            return m_bChanged;
        }
        /// <summary>
        /// Werte aus einem anderen Artikelelement kopieren
        /// </summary>
        /// <param name="pSource">Quellklasse</param>
        public virtual void CopyFrom(XMLArticleProperty pSource)
        {
            // Most fields are copied directly, so neither Changed nor any event is raised for
            // them.
            if (pSource != null)
            {
                m_Typ = pSource.m_Typ;
                Name = pSource.Name;
                m_strLabel = pSource.m_strLabel;
                _msgNum = pSource._msgNum;
                m_bActive = pSource.m_bActive;
                m_bVisible = pSource.m_bVisible;
                m_bLocked = pSource.m_bLocked;
                // The changed flag is copied as it is, so a copy of a changed property also counts
                // as changed.
                m_bChanged = pSource.m_bChanged;
                m_bFocused = pSource.m_bFocused;
                m_dZoneWidth = pSource.m_dZoneWidth;
                m_dZoneHeght = pSource.m_dZoneHeght;
                m_dZoneDepth = pSource.m_dZoneDepth;
                m_bNoSave = pSource.m_bNoSave;
                m_Image1 = pSource.m_Image1;
                m_Image2 = pSource.m_Image2;
                // LastValue is copied before Value is assigned. The assignment below goes through
                // SetValue, which overwrites LastValue with this object's old value.
                m_strLastValue = pSource.LastValue;
                m_strInfo = pSource.m_strInfo;
                m_strInfo1 = pSource.m_strInfo1;
                m_strInfoFix = pSource.m_strInfoFix;
                // Assigned through SetValue, so a derived class's check runs and OnValueChanged
                // can fire during the copy.
                Value = pSource.Value;
                m_strImosVar = pSource.m_strImosVar;
                m_strGroup = pSource.m_strGroup;
                m_strToolTip = pSource.m_strToolTip;
                m_strPartTop = pSource.m_strPartTop;
                m_strPartBottom = pSource.m_strPartBottom;
                m_strDefault = pSource.m_strDefault;
                m_strDim = pSource.m_strDim;
                m_iDimAction = pSource.m_iDimAction;
                m_bGlobalIgnore = pSource.m_bGlobalIgnore;
                // Not copied: ID, MsgNum is copied above, Error and Ebene are not copied.
                GeoInfluencing = pSource.GeoInfluencing;
            }
        }
        /// <summary>
        /// Dimension der Zone
        /// </summary>
        /// <param name="dWidth">Breite</param>
        /// <param name="dHeight">Höhe</param>
        /// <param name="dDepth">Tiefe</param>
        public void SetZoneDimension(double dWidth, double dHeight, double dDepth)
        {
            // The dimensions are stored as given, with no check for negative or zero sizes.
            m_dZoneWidth = dWidth;
            m_dZoneHeght = dHeight;
            m_dZoneDepth = dDepth;
            // Always marks the property as changed, even when the sizes are the same, because
            // GetValue may now resolve zone placeholders to new numbers.
            m_bChanged = true;
        }
        /// <summary>
        /// Oben liegendes Bauteil in ZOne
        /// </summary>
        /// <param name="strPart">Bauteilnamen</param>
        public void SetPartTop(string strPart)
        {
            // Compared without regard to case, so a change in case only does not count as a new
            // part.
            if (string.Compare(strPart, m_strPartTop, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                m_strPartTop = strPart;
                m_bChanged = true;
            }
        }
        /// <summary>
        /// Unten liegendes Bauteil in Zone
        /// </summary>
        /// <param name="strPart">Bauteil</param>
        public void SetPartBottom(string strPart)
        {
            if (string.Compare(strPart, m_strPartBottom, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                m_strPartBottom = strPart;
                m_bChanged = true;
            }
        }
        /// <summary>
        /// Wert Setzen
        /// </summary>
        /// <param name="strValue">Wert</param>
        public override void SetValue(string strValue)
        {
            // Aktuellen Wert setzen
            LastValue = Value;
            // The comparison ignores case, so "abc" to "ABC" is not a change, yet the new spelling
            // is still stored.
            if (string.Compare(strValue, Value, StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                // Variable geändert
                m_bChanged = true;
            }
            // The value is stored before the event fires, so handlers read the new Value and the
            // previous LastValue.
            base.SetValue(strValue);
            // Logik aktiv ?
            if (m_bChanged == true && m_bLogicInProgress == false)
            {
                // No event while logic evaluation runs (SetLogicInProgress), and none when
                // m_bChanged is false. Because the flag stays set until ResetChanged, every later
                // set fires again, even with an equal value.
                if (OnValueChanged != null)
                {
                    OnValueChanged(this); // Ereigniss auslösen
                }
            }
        }
        /// <summary>
        /// Wert aus klasse holen
        /// andere ersetzungs ausgabe außer Value
        /// </summary>
        /// <returns>Wert</returns>
        public virtual string GetValue()
        {
            // Values that are not placeholders are returned unchanged; Value itself is never
            // overwritten by the resolution.
            string strValue = Value;
            // Für Zonengröße muss hier eine Sonderbehandlung
            // eingefügt werden
            if (String.Compare(Value, "$" + XMLConstant.IMOS_XML_ZONE_WIDTH, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // Convert.ToString uses the current culture, so the decimal separator may be a
                // comma. It writes no trailing zeros after the separator, so 600 stays "600".
                strValue = Convert.ToString(m_dZoneWidth); 
            }
            // Für Zonengröße muss hier eine Sonderbehandlung
            // eingefügt werden
            if (String.Compare(Value, "$" + XMLConstant.IMOS_XML_ZONE_HEIGHT, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                strValue = Convert.ToString(m_dZoneHeght);
            }
            // Für Zonengröße muss hier eine Sonderbehandlung
            // eingefügt werden
            if (String.Compare(Value, "$" + XMLConstant.IMOS_XML_ZONE_DEPTH, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                strValue = Convert.ToString(m_dZoneDepth);
            }
            // Für Zonengröße muss hier eine Sonderbehandlung
            // eingefügt werden
            if (String.Compare(Value, "$" + XMLConstant.IMOS_XML_ZONE_TOP_PART, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // Resolves to the part set through SetPartTop; this is empty until that is called.
                strValue = m_strPartTop;
            }
            // Für Zonengröße muss hier eine Sonderbehandlung
            // eingefügt werden
            if (String.Compare(Value, "$" + XMLConstant.IMOS_XML_ZONE_BOTTOM_PART, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                strValue = m_strPartBottom;
            }
            return strValue;
        }
        /// <summary>
        /// Wert auf Gültigkeit ermitteln
        /// </summary>
        /// <returns>True Gültig; false ungültig</returns>
        public virtual bool CheckValue()
        {
            // The base class accepts every value; XMLArticleNumProperty overrides this.
            return true;
        }
        /// <summary>
        /// Prüft numerischen Parameter
        /// -Grenzen sind hier schon beachtet
        /// </summary>
        /// <param name="strParam">Wert</param>
        /// <param name="strMin">Minimun</param>
        /// <param name="strMax">Maximum</param>
        /// <returns>true = ok; false = nicht ok</returns>
        protected bool CheckNumParam(string strParam, string strMin, string strMax)
        {
            try
            {
                // Wert erden
                double dValue = Convert.ToDouble(strParam, System.Globalization.NumberFormatInfo.InvariantInfo);
                // Min und Max Werte prüfen
                if (strMin != null)
                {
                    // A null or empty minimum means there is no lower bound.
                    if (strMin.Length > 0)
                    {
                        // Equal to the minimum passes. Example: min "10", value "10" is valid and
                        // "9.5" is not.
                        if (Convert.ToDouble(strMin, System.Globalization.NumberFormatInfo.InvariantInfo) > dValue)
                        {
                            string strTranslation = "Feld : {0}; Wertebereich : {1} <= {2} <= {3}; Fehler : {4}";
                            string strTranslation1 = "Minimum Grenze ist unterschritten !!";
                            // The fixed message numbers give the translated text; the German
                            // string is used when no translation is found.
                            strTranslation = Translation.Translate(20000, strTranslation);
                            strTranslation1 = Translation.Translate(20001, strTranslation1);
                            // m_strError is written directly and is reported through the Error
                            // property.
                            m_strError = string.Format(strTranslation, Label, strMin, strParam, strMax, strTranslation1);
                            return false;
                        }
                    }
                }
                // Ist der wert zu groß
                if (strMax != null)
                {
                    // A null or empty maximum means there is no upper bound.
                    if (strMax.Length > 0)
                    {
                        if (Convert.ToDouble(strMax, System.Globalization.NumberFormatInfo.InvariantInfo) < dValue)
                        {
                            string strTranslation = "Feld : {0}; Wertebereich : {1} <= {2} <= {3}; Fehler : {4}";
                            string strTranslation1 = "Maximum Grenze ist überschritten !";
                            strTranslation = Translation.Translate(20000, strTranslation);
                            strTranslation1 = Translation.Translate(20002, strTranslation1);
                            m_strError = string.Format(strTranslation, Label, strMin, strParam, strMax, strTranslation1);
                            return false;
                        }
                    }
                }
            }
            catch
            {

                string strTranslation = "Feld : {0}; Wertebereich : {1} <= {2} <= {3}; Fehler : {4}";
                string strTranslation1 = "Als Wert sind NUR Zahlen zugelassen !";
                strTranslation = Translation.Translate(20000, strTranslation);
                strTranslation1 = Translation.Translate(20003, strTranslation1);
                m_strError = string.Format(strTranslation, Label, strMin, strParam, strMax, strTranslation1);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Setzt den Änderungsstatus wieder zurück
        /// </summary>
        public virtual void ResetChanged()
        {
            // Only the flag is cleared; LastValue and Value keep their contents.
            m_bChanged = false;
        }
        /// <summary>
        /// Wert aktualisieren
        /// </summary>
        public virtual bool UpdateValue()
        {
            // The base class does nothing; the numeric subclass has UpdateValue(string), which is
            // an overload and not an override.
            return true; 
        }
        /// <summary>
        /// Setzt den Status dieses Elementes auf sichtbar
        /// </summary>
        /// <param name="bVisible">True = Sichtbar</param>
        public virtual void SetVisible(bool bVisible)
        {
            // Changed is set only on a real transition.
            if (m_bVisible != bVisible)
            {
                m_bVisible = bVisible;
                Changed = true; 
            }
        }
        /// <summary>
        /// Setzt den Status der globalen Zusatzvariable ob bei einer
        /// liste genutzt werden soll
        /// </summary>
        /// <param name="bGlobalIgnore">True = Globalen Wert umgehen</param>
        public virtual void SetGlobalIgnore(bool bGlobalIgnore)
        {
            // Changed is set only on a real transition.
            if (m_bGlobalIgnore != bGlobalIgnore)
            {
                m_bGlobalIgnore = bGlobalIgnore;
                Changed = true; 
            }
        }
        /// <summary>
        /// Setzt Wert das keine Logikauswertung gemacht wird
        /// </summary>
        /// <param name="bValue">Ja/Nein</param>
        public virtual void SetLogicInProgress(bool bValue)
        {
            // While this is true, SetValue still stores and flags a value but does not raise
            // OnValueChanged.
            m_bLogicInProgress = bValue; 
        }
        /// <summary>
        /// Holt den Wert für eine Verso String
        /// </summary>
        /// <returns>Wert</returns>
        public string GetVersoString()
        {
            string strValue = "";
            string strName = Name;
            // GetValue resolves zone placeholders, so the written value is the actual size or part
            // name.
            string strInValue = this.GetValue();
            // if is a valid value, append it to the template string
            if (strName != null)
            {
                // if is a valid value, append it to the template string
                if (strName.Length > 0)
                {
                    // Artikelproperty
                    // -Wert
                    // -Name
                    if (Active == true)
                    {
                        // Format is "name:=value|". Example: a property named WIDTH in a 600 zone
                        // gives "WIDTH:=6|" because of the zero trim. Inactive or unnamed
                        // properties give "".
                        strValue = string.Format("{0}:={1}|", strName, strInValue);
                    }
                }
            }
            return strValue;
        }
        /// <summary>
        /// XML Tag für diesen Eintrag
        /// </summary>
        /// <param name="strEinrueckung">String für Einrückung</param>
        /// <returns>Zeichenkette</returns>
        public virtual string GetXMLTag(string strEinrueckung)
        {
            // Returns empty here; XML output is up to derived classes.
            return string.Empty;
        }
        /// <summary>
        /// Werte der Klasse aus dem XMLNode holen
        /// </summary>
        /// <param name="xmlNode">Aktueller Node</param>
        public override void LoadFromXML(XNode xmlNode)
        {
            if (xmlNode != null)
            {
                // Basiswerte in die Klasse Laden
                base.LoadFromXML(xmlNode);
                if (xmlNode.NodeType == XmlNodeType.Element)
                {
                    XElement elemeint = (XElement)xmlNode;
                    foreach (XAttribute xatrib in elemeint.Attributes())
                    {
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_DEFAULT, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Default also becomes the current value, so SetValue and its event
                            // and check run while the property is loading.
                            Default = xatrib.Value;
                            // Variable neu idianlisieren
                            Value = xatrib.Value;
                        }
                        // Soll der Parameter ignoriert werden
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_NOSAVE,
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            if (xatrib.Value != null)
                            {
                                if (string.Compare(xatrib.Value, "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    NoSave = true;
                                }
                                else
                                {
                                    NoSave = false; 
                                }
                            }
                        }
                        // Dim Variable
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_DIM, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            Dim = xatrib.Value; 
                        }
                        // DIM Action
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_DIM_ACTION, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Convert.ToInt32 throws on text that is not a number and aborts the
                            // rest of the load.
                            DimAction = Convert.ToInt32(xatrib.Value);
                        }
                        // Tooltiptext
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_TOOLTIP,
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            ToolTip = xatrib.Value;
                        }
                        // Hier wird der Label - Wert geholt
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_LABEL, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // The attribute value is decoded through ConvertXMLText in the Label
                            // setter.
                            Label = xatrib.Value;
                        }
                        // Hier wird der Info - Wert geholt
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_INFO, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            Info = xatrib.Value;
                        }
                        // Erste Info für Angebotserstellung
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_INFO1, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            Info1 = xatrib.Value;
                        }
                        // Info fix
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_INFOFIX, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            InfoFix = xatrib.Value;
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_ACTIVE, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            if (xatrib.Value != null)
                            {
                                // Active, Visible and Locked default differently: Active and
                                // Visible are false only on "FALSE", and Locked is true only on
                                // "TRUE".
                                if (string.Compare(xatrib.Value, "FALSE", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    Active = false;
                                }
                                else
                                {
                                    Active = true; 
                                }
                            }
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_VISIBLE, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            if (xatrib.Value != null)
                            {
                                if (string.Compare(xatrib.Value, "FALSE", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    Visible = false;
                                }
                                else
                                {
                                    Visible = true; 
                                }
                            }
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_LOCKED, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            if (xatrib.Value != null)
                            {
                                if (string.Compare(xatrib.Value, "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    Locked = true;
                                }
                                else
                                {
                                    Locked = false; 
                                }
                            }
                        }
                        // Bild holen
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_IMAGE1, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            Image1 = xatrib.Value; 
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_IMAGE2, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            Image2 = xatrib.Value;
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_MSGNUM, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            int iNum = 0;
                            // A missing or non-numeric msgnum keeps the earlier MsgNum.
                            if ((!string.IsNullOrEmpty(xatrib.Value)) && int.TryParse(xatrib.Value, out iNum))
                            {
                                MsgNum = iNum;
                            }
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_GLOBAL, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            if (xatrib.Value != null)
                            {
                                // The meaning is inverted: global="FALSE" sets GlobalIgnore to
                                // true, and any other value clears it.
                                if (string.Compare(xatrib.Value, "FALSE", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    GlobalIgnore = true;
                                }
                                else
                                {
                                    GlobalIgnore = false; 
                                }
                            }
                        }
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_GEO_INFLUENCING, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            if (xatrib.Value != null)
                            {
                                if (string.Compare(xatrib.Value, "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    GeoInfluencing = true;
                                }
                                else
                                {
                                    GeoInfluencing = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
