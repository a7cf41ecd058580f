/*
 * Represents an OT_ART_VAR operator that only records a field name, taken by CreateFromText from
 * the bracketed text, for callers to read through GetFieldName.
 */
using HelperClassen.XML_Article;


namespace HelperClassen.XML_Logic
{
    public class XMLLogic_ArtVarOperator : XMLLogic_BasisOperator
    {
        string m_strFieldName;

        public XMLLogic_ArtVarOperator()
        {
            OperatorType = OPERATOR_TYPE.OT_ART_VAR;
        }

        ~XMLLogic_ArtVarOperator()
        {
        }

        public string GetFieldName()
        {
            return m_strFieldName;
        }

        public override void CreateFromText(string strText)
        {
            m_strFieldName = strText.GibTextInDerKlammern(0, false);
        }

        /// <summary>
        /// Left empty, so this operator never looks up a property in the tree.
        /// </summary>
        public override void InitializeProperty(ref XMLArticleFolderTree pTree)
        {
        }
    }
}
