/*
 * Tests the XML article helpers: a layout file with variables and one logic command whose rule
 * runs on freshly registered parameters, a missing layout file, and combobox items read from and
 * written back to XML. The rule test writes the layout to a temporary file, loads it, rebuilds the
 * article tree from a copy of the loaded one, and only after that calls InitialiseLogicManager
 * before Run.
 */
using System.IO;
using System.Xml.Linq;
using HelperClassen.XML_Article;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class XMLArticleTests
    {
        /// <summary>
        /// Two edit boxes in a ROOT folder and one command that sets DEPTH to half of WIDTH; with
        /// WIDTH set to 1000, the command yields DEPTH 500.
        /// </summary>
        private const string Layout =
            "<XML><ARTICLE>\n" +
            " <VARIABLES>\n" +
            "  <PARAFOLDER name=\"ROOT\">\n" +
            "   <EDITBOX name=\"WIDTH\" default=\"600\" />\n" +
            "   <EDITBOX name=\"DEPTH\" default=\"300\" />\n" +
            "  </PARAFOLDER>\n" +
            " </VARIABLES>\n" +
            " <LOGIC_DEFINITION>\n" +
            "  <COMMAND>\"FIELD(DEPTH).VALUE=CALC(FIELD(WIDTH).VALUE/2)\"</COMMAND>\n" +
            " </LOGIC_DEFINITION>\n" +
            "</ARTICLE></XML>\n";

        [Fact]
        public void LoadedRules_RunOnTheParametersThePageRegisters()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Layout);
            var article = new XMLArticle(string.Empty);
            // Turns off error display on the logic manager while the test runs.
            article.LogicManager.ShowError = false;
            article.LoadFromXML(path);
            File.Delete(path);

            // as the CAM pages do: copy the layout, empty the article tree, register the shown fields
            var layout = new XMLArticleFolderTree();
            layout.CopyFrom(article.ArticleTree, string.Empty);
            article.ArticleTree.AllDelete();
            var root = (XMLArticleFolderTree)layout.TreeList.NodeList[0];
            article.ArticleTree.TreeList.AddParam(root.FindProperty("WIDTH"));
            article.ArticleTree.TreeList.AddParam(root.FindProperty("DEPTH"));
            article.InitialiseLogicManager();

            article.ArticleTree.FindProperty("WIDTH").Value = "1000";
            // Marks the tree as changed by hand after writing WIDTH, before the rules run.
            article.ArticleTree.Changed = true;
            article.LogicManager.Run();

            Assert.Equal("500", article.ArticleTree.FindProperty("DEPTH").Value);
        }

        [Fact]
        public void MissingLayoutFile_LeavesTheTreeEmpty()
        {
            var article = new XMLArticle(string.Empty);
            article.LoadFromXML(Path.Combine(Path.GetTempPath(), "no such layout " + System.Guid.NewGuid() + ".xml"));

            Assert.Empty(article.ArticleTree.TreeList.NodeList);
        }

        [Fact]
        public void ComboboxItem_MissingAttributes_StayEmpty()
        {
            var combo = new XMLArticleComboboxProperty();
            combo.LoadFromXML(XElement.Parse("<COMBOBOX name=\"DOOR\"><ITEM name=\"L\" label=\"Left\" image1=\"l.png\" info=\"hinge left\" /><ITEM name=\"R\" /></COMBOBOX>"));

            // The second item has only a name, so its label, image and info read back as empty
            // strings rather than null.
            Assert.Equal("", combo.GuiLabelList[1]);
            Assert.Equal("", combo.GetImage1(1));
            Assert.Equal("", combo.GetInfoFromValue("R"));
        }

        [Fact]
        public void Combobox_WrittenXml_ReadsBackWithAmpersandAndQuote()
        {
            var combo = new XMLArticleComboboxProperty();
            combo.LoadFromXML(XElement.Parse("<COMBOBOX name=\"EDGE\"><ITEM name=\"A&amp;B\" label=\"2&quot; &lt;thin&gt;\" /></COMBOBOX>"));

            var read = new XMLArticleComboboxProperty();
            // The XML from GetXMLTag is parsed again, so the ampersand, quote and angle brackets
            // must come back decoded after a full write and read.
            read.LoadFromXML(XElement.Parse(combo.GetXMLTag(string.Empty)));

            Assert.Equal("A&B", read.ComboList[0]);
            Assert.Equal("2\" <thin>", read.GuiLabelList[0]);
        }
    }
}
