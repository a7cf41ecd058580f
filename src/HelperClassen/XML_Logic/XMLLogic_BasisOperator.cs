/*
 * Base type for logic operators: it holds an operator type, which the constructor sets to
 * OT_BASIS, and a raw text value. Value reads through the virtual GetValue and writes through the
 * virtual SetValue, which does nothing here, so assigning Value has no effect unless a subclass
 * overrides it. CreateFromText is the path that fills the stored text.
 */
namespace HelperClassen.XML_Logic
{
    public class XMLLogic_BasisOperator
    {
        private OPERATOR_TYPE m_OperatorType;
        protected string m_strValue;

        public OPERATOR_TYPE OperatorType
        {
            get { return m_OperatorType; }
            set { m_OperatorType = value; }
        }

        public string Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }

        protected virtual string GetValue()
        {
            return m_strValue;
        }

        protected virtual void SetValue(string strValue)
        {
        }

        public XMLLogic_BasisOperator()
        {
            m_OperatorType = OPERATOR_TYPE.OT_BASIS;
        }

        ~XMLLogic_BasisOperator()
        {
        }

        public virtual string GetName()
        {
            return string.Empty;
        }

        public virtual void CreateFromText(string strText)
        {
            // Entfernen der hohen Kommas links und rechts
            strText = strText.HochKommasLoeschen();
            m_strValue = strText;
        }

        public virtual void InitializeProperty(ref HelperClassen.XML_Article.XMLArticleFolderTree pTree)
        {
        }

        /// <summary>
        /// The base produces an empty string, so a plain basis operator adds no XML output.
        /// </summary>
        public virtual string GetLogicAsXML(string strVersatz)
        {
            return "";
        }

     }
}
