using System;
using System.Xml;
using System.Xml.Linq;

namespace HelperClassen.XML_Article
{
    /// <summary>
    /// Klasse für Texteinträge
    /// </summary>
    public class XMLArticleTextblockProperty : XMLArticleProperty
    {
       #region Constructors
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public XMLArticleTextblockProperty()
            : base()
        {
            // Marks the type; loading reads the value from the "value" attribute.
            Typ = PARAMETER_TYPE.PT_TEXTBLOCK;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Werte der Klasse aus dem XMLNode holen
        /// </summary>
        /// <param name="xmlNode">Aktueller Node</param>
        public override void LoadFromXML(XNode xmlNode)
        {
            // Basiswerte in die Klasse Laden
            base.LoadFromXML(xmlNode);
            // There is no null check, unlike in the base class; the base call is safe with null,
            // but this line throws on it.
            if (xmlNode.NodeType == XmlNodeType.Element)
            {
                // Diese Node JetztAuswerten
                if (((XElement)xmlNode).Attributes() != null)
                {
                    XElement elemeint = (XElement)xmlNode;
                    foreach (XAttribute xatrib in elemeint.Attributes())
                    {
                        // Ersten Attribute aus dem XML Laden
                        if (String.Compare(xatrib.Name.LocalName, XMLConstant.IMOS_VAR_VALUE, 
                            StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            // Hier wird die Variable Initialisiert
                            // Get the initial value
                            Value = xatrib.Value;
                        }
                    }
                }

            }
        }
        #endregion
    }
}
