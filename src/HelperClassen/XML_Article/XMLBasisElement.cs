using System;
using System.Xml;
using System.Xml.Linq;


namespace HelperClassen.XML_Article
{
    /// <summary>
    /// Basisklasse für COntour-Element und Variablen
    /// Dient nur zur typisierung 
    /// </summary>
    public class XMLBasisElement
    {

        /// <summary>
        /// Backing field for Value; only SetValue writes it, so derived classes can check or reject
        /// a value before it is stored.
        /// </summary>
        private string m_strValue;
        /// <summary>
        /// Wert des Objektes 
        /// </summary>
        public string Value
        {
            get { return m_strValue; }
            // The setter goes through the virtual SetValue, so assigning Value in a derived class
            // runs that class's change tracking and range check.
            set { SetValue(value); }
        }
        /// <summary>
        /// Name des Objektes
        /// </summary>
        private string m_strName;
        /// <summary>
        /// Virtual so derived classes can change how the name is read or stored.
        /// </summary>
        public virtual string Name
        {
            get { return m_strName; } 
            set { m_strName = value; } 
        }

        private string m_strTitle;
        /// <summary>
        /// Titel des Objektes
        /// </summary>
        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }
        BASIS_ELEMENT_TYPE m_enumType;
        /// <summary>
        /// Otjekttyp
        /// </summary>
        public BASIS_ELEMENT_TYPE Type
        {
            get { return m_enumType; }
            set { m_enumType = value; }
        }
        /// <summary>
        /// Einfacher Konstruktor
        /// </summary>
        public XMLBasisElement()
        {
            // The element type starts as BE_NONE until a caller assigns a type.
            m_enumType = BASIS_ELEMENT_TYPE.BE_NONE;
        }
        /// <summary>
        /// Unterelemente kopieren
        /// </summary>
        /// <param name="pSource">Quelle</param>
        public virtual void CopyFrom(XMLBasisElement pSource)
        {
            // A null source leaves every field unchanged, and no exception is thrown.
            if (pSource != null)
            {
                Name = pSource.Name;
                // Assigned through the property, so an override of SetValue runs during the copy.
                Value = pSource.Value;
                Title = pSource.Title;
                Type = pSource.Type;
            }
        } 
        /// <summary>
        /// Werte der Klasse aus dem XMLNode holen
        /// </summary>
        /// <param name="xmlNode">Aktueller Node</param>
        public virtual void LoadFromXML(XNode xmlNode)
        {
            if (xmlNode != null)
            {
                // Only element nodes carry attributes; text, comment and other nodes are ignored.
                if (xmlNode.NodeType == XmlNodeType.Element)
                {
                    // The cast cannot fail, because the node type was checked above.
                    XElement elemeint = (XElement)xmlNode;
                    foreach (XAttribute xatrib in elemeint.Attributes())
                    {
                        // The attribute name is matched without regard to case under the current
                        // culture, so "Name" and "NAME" also set the name.
                        if (String.Compare(xatrib.Name.LocalName.ToString(), XMLConstant.IMOS_VAR_NAME,
                            StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            // Hier wird der Name gesetzt
                            Name = xatrib.Value;
                        }
                        
                    }

                }

            }
        }
        /// <summary>
        /// Virtuelle Methode zum Setzen von Werten
        /// </summary>
        /// <param name="strValue">Wert</param>
        public virtual void SetValue(string strValue)
        {
            // No check here; derived classes add change tracking and validation before they call
            // this.
            m_strValue = strValue;
        }
    }
}
