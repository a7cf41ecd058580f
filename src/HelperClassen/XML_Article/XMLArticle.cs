using System;
using System.Linq;
using System.Xml.Linq;
using HelperClassen.XML_Logic;

namespace HelperClassen.XML_Article
{
    /// <summary>
    /// An article of an XML layout file: its parameter tree (the PARAFOLDER nodes under VARIABLES,
    /// or under ARTICLE when there is no VARIABLES element) and the logic manager that runs the
    /// rules of LOGIC_DEFINITION on that tree.
    /// </summary>
    public class XMLArticle : XMLBasisElement
    {
        private XMLArticleFolderTree m_pArticleTree = new XMLArticleFolderTree();
        private XMLLogic_Manager m_pLogicManager = new XMLLogic_Manager();

        public XMLArticleFolderTree ArticleTree { get { return m_pArticleTree; } }

        public XMLLogic_Manager LogicManager { get { return m_pLogicManager; } }

        public XMLArticle(string strName)
        {
            Name = strName;
        }

        /// <summary>
        /// Reads the parameter tree and the logic of the file. Element names are matched
        /// case-insensitively, like the tree's own loading. A file that cannot be read leaves the
        /// tree and the logic empty, as PXMUILogic does with its file.
        /// </summary>
        public void LoadFromXML(string strFileName)
        {
            XElement pRoot;
            try
            {
                pRoot = XDocument.Load(strFileName).Root;
            }
            catch
            {
                return;
            }
            XElement pArticle = FindElement(pRoot, XMLConstant.XML_ARTICLE) ?? pRoot;

            m_pArticleTree.LoadFromXML(FindElement(pArticle, XMLConstant.XML_VARIABLES) ?? pArticle);

            XElement pLogic = FindElement(pArticle, XMLConstant.XML_LOGIC_DEFINITION);
            if (pLogic != null)
            {
                m_pLogicManager.ReadLogicFromXML(pLogic);
            }
        }

        /// <summary>
        /// Binds the rules to the parameters that the article tree holds now.
        /// </summary>
        public void InitialiseLogicManager()
        {
            m_pLogicManager.InitializeProperty(m_pArticleTree);
        }

        private static XElement FindElement(XElement pParent, string strName)
        {
            return pParent.DescendantsAndSelf().FirstOrDefault(e => String.Compare(e.Name.LocalName, strName, StringComparison.InvariantCultureIgnoreCase) == 0);
        }
    }
}
