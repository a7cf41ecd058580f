using System;
using System.Xml;
using System.Xml.Linq;


namespace HelperClassen.XML_Article
{
    /// <summary>
    /// Delegatestruktur für Fehlerhandling
    /// </summary>
    /// <param name="strError"></param>
    public delegate void ArticlePropertyRangeErrorEvent(string strError); 
    /// <summary>
    /// Artikeleigenschaft für numerischen Typ 
    /// </summary>
    public class XMLArticleNumProperty : XMLArticleProperty
    {
        /// <summary>
        /// Typ der Eingabemaske
        /// </summary>
        private string m_strValueType = XMLConstant.XML_TEXTBOX;
        /// <summary>
        /// Typ des Eingabefeldes
        /// </summary>
        public string ValueType
        {
            // Only "NUM" turns on range checking. The default is "TEXT".
            get { return m_strValueType; }
            set { m_strValueType = value; }
        }
        /// <summary>
        /// Minmalwert
        /// </summary>
        private string m_strMin;
        /// <summary>
        /// Minimalwert
        /// </summary>
        public string Min
        {
            get { return m_strMin; }
            set
            {
                // A comma becomes a point so that the invariant parse accepts it. A null value
                // throws. The current value is checked again straight away.
                m_strMin = value.Replace(",", "."); 
                // Re-checking may raise OnRangeError and may undo the value when it lies outside
                // the new range.
                UpdateValue(Value);
            }
        }
        /// <summary>
        /// Maximalwert
        /// </summary>
        private string m_strMax;
        /// <summary>
        /// Maximalwert
        /// </summary>
        public string Max
        {
            get { return m_strMax; }
            set
            {
                // Same as Min: it normalizes the separator and checks the current value again.
                m_strMax = value.Replace(",", "."); 
                UpdateValue(Value);
            }
        }
        /// <summary>
        /// Event für Rangefehler
        /// </summary>
        public event ArticlePropertyRangeErrorEvent OnRangeError;
        #region Constructors
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public XMLArticleNumProperty()
            : base()
        {
            Typ = PARAMETER_TYPE.PT_NUM_PARAMETER;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Werte aus einem anderen Artikelelement kopieren
        /// </summary>
        /// <param name="pSource">Quellklasse</param>
        public override void CopyFrom(XMLArticleProperty pSource)
        {
            // The cast throws InvalidCastException when the source is not an
            // XMLArticleNumProperty.
            if (pSource != null)
            {
                // The base copy assigns Value before Min and Max are copied, so the copied value
                // is checked against this object's old range.
                base.CopyFrom(pSource);
                // Weitere Werte kopieren
                m_strMin = ((XMLArticleNumProperty)pSource).m_strMin;
                m_strMax = ((XMLArticleNumProperty)pSource).m_strMax;
                m_strValueType = ((XMLArticleNumProperty)pSource).m_strValueType;
            }
        }
        /// <summary>
        /// Werte setzen
        /// </summary>
        public override void SetValue(string strValue)
        {
            // The comparison ignores case here, but CheckValue compares "NUM" case sensitively, so
            // a value type of "num" takes this path but skips the range check.
            if (String.Compare(ValueType, "NUM", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                UpdateValue(strValue);
            }
            else
            {
                // Wie Bisher
                base.SetValue(strValue);
            }

        }
        /// <summary>
        /// Bereichsangabe setzen
        /// </summary>
        /// <param name="strMin">Min Wert</param>
        /// <param name="strMax">Max Wert</param>
        public void SetRange(string strMin, string strMax)
        {
            // Stored as given, without replacing commas and without checking the current value
            // again, unlike the Min and Max setters.
            m_strMin = strMin;
            m_strMax = strMax;
        }
        /// <summary>
        /// XML Tag für diesen Eintrag
        /// </summary>
        /// <param name="strEinrueckung">String für Einrückung</param>
        /// <returns>Zeichenkette</returns>
        public override string GetXMLTag(string strEinrueckung)
        {
            // Returns empty, like the base class; nothing is written as XML.
            return string.Empty;
        }
        /// <summary>
        /// Wert aktualisieren
        /// </summary>
        public bool UpdateValue(string strValue)
        {

            if (strValue != null)
            {
                // base.GetValue resolves placeholders, so a restore after a rejected value may
                // store the resolved text instead of a "$" placeholder.
                string strOldValue = base.GetValue();
                // Geänderter wert
                strValue =strValue.Replace(",", ".");
                if (CheckValue(strValue) == false)
                {
                    // When range errors are hidden, an invalid value is still stored below and the
                    // method returns true.
                    if (m_RangeErrorHide == false)
                    {
                        if (OnRangeError != null)
                        {
                            // Ereigniss auslösen
                            // Get the error text and save it
                            var strError = Error;
                            // The handler receives the message that CheckNumParam just wrote to
                            // Error.
                            OnRangeError(strError);
                        }

                        // Stores the old value again. This call sets LastValue to the rejected
                        // value's predecessor and may raise OnValueChanged.
                        base.SetValue(strOldValue);
                        return false;  
                    }
                }

                // Jetzt den Wert setzen
                base.SetValue(strValue);
                return true;
            }
            // Null input is rejected with no event and no change.
            return false;
        }

        /// <summary>
        /// Bereinigt den Wert von den hinteren nullen
        /// </summary>
        /// <returns></returns>
        public string GetValueClean()
        {
            // Throws on a null Value. Trims trailing zeros only when a point is present, so "600"
            // stays "600" and "12.50" becomes "12.5".
            string strValue = Value;
            if (strValue.Contains("."))
            {
                // Nullen am Stringende löschen
                strValue = strValue.TrimEnd(new char[] { '0' }); 
                
                // komma löschen wenn am Ende
                strValue = strValue.TrimEnd(new char[] { '.' });
            }

            return strValue;
        }

        /// <summary>
        /// Prüft Wert auf gültigkeit
        /// </summary>
        /// <param name="strValue">Wert</param>
        /// <returns>Gültigkeit</returns>
        public bool CheckValue(string strValue)
        {
            // Ordinal and case sensitive; only exactly "NUM" is checked.
            if (String.Compare(ValueType, "NUM") == 0)
            {
                string strTransferValue = strValue;
                // Muss numerisch gecheckt werden
                // Wert prüfen
                if (CheckNumParam(strTransferValue, m_strMin, m_strMax) == false)
                {

                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Wert auf Gültigkeit ermitteln
        /// </summary>
        /// <returns>True Gültig; false ungültig</returns>
        public override bool CheckValue()
        {
            // Den numerischen Wert holen und mit den Angaben Min und Max abgleichen
            if (String.Compare(ValueType, "NUM") == 0)
            {
                // The raw Value is checked, so a "$ZONE_WIDTH" placeholder fails the numeric
                // parse.
                string strTransferValue = Value;
                // Muss numerisch gecheckt werden
                // Wert prüfen
                return CheckNumParam(strTransferValue, m_strMin, m_strMax);
            }

            return true;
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
                    // Diese Node JetztAuswerten
                    if (((XElement)xmlNode).Attributes() != null)
                    {
                        XElement elemeint = (XElement)xmlNode;
                        foreach (XAttribute xatrib in elemeint.Attributes())
                        {
                            // Typ der Eingabemaske holen
                            if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_VALUETYPE, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                // Typmäßig sichern
                                ValueType = xatrib.Value;
                            }
                            // Minimalwert
                            if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_MIN, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                // An empty min or max attribute keeps the earlier bound. The field
                                // is set directly here, so the value is not checked again until
                                // the end of the loop.
                                if (xatrib.Value.Length > 0)
                                {
                                    m_strMin = xatrib.Value.Replace(",", "."); 
                                }
                            }
                            // maximalwert
                            if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_MAX, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                if (xatrib.Value.Length > 0)
                                {
                                    m_strMax = xatrib.Value.Replace(",", "."); 
                                }
                            }
                        }
                        // Zahl in Wertebereich um Formatierung zu gewährleisten
                        if (string.Compare(ValueType.Trim(), "NUM", StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            // Calls the base UpdateValue(), which does nothing and returns true.
                            // The value that "default" set earlier was checked before Min and Max
                            // were loaded.
                            UpdateValue();
                        }
                    }

                }
            }   
        }

        #endregion
    }
}
