/*
 * Runs article logic read from XML against a parameter tree built from the same XML and checks the
 * field values the logic writes. Each test loads the PARAFOLDER element into an
 * XMLArticleFolderTree and reads the LOGIC element into the manager. InitializeProperty then binds
 * the two before Run, so field references in commands resolve to the tree's properties.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using HelperClassen.XML_Article;
using HelperClassen.XML_Logic;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class XMLLogicManagerTests
    {
        /// <summary>
        /// The IF rule sets DEPTH to half of WIDTH when WIDTH is above 800 and to 350 otherwise.
        /// </summary>
        private const string Article =
            "<ARTICLE>\n" +
            " <PARAFOLDER name=\"ROOT\">\n" +
            "  <EDITBOX name=\"WIDTH\" default=\"600\" />\n" +
            "  <EDITBOX name=\"DEPTH\" default=\"300\" />\n" +
            " </PARAFOLDER>\n" +
            " <LOGIC>\n" +
            "  <IF>\n" +
            "   <GT EXPR1=\"FIELD(WIDTH).VALUE\" EXPR2=\"800\" />\n" +
            "   <THEN><COMMAND>\"FIELD(DEPTH).VALUE=CALC(FIELD(WIDTH).VALUE/2)\"</COMMAND></THEN>\n" +
            "   <ELSE><COMMAND>\"FIELD(DEPTH).VALUE=350\"</COMMAND></ELSE>\n" +
            "  </IF>\n" +
            " </LOGIC>\n" +
            "</ARTICLE>\n";

        [Fact]
        public void Run_SetsTheFieldsTheRulesName()
        {
            // The article is written to a temp file and loaded with XDocument.Load. The file is
            // deleted straight away because only the parsed root is used after that.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Article);
            XElement root = XDocument.Load(path).Root;
            File.Delete(path);

            var tree = new XMLArticleFolderTree();
            tree.LoadFromXML(root.Element("PARAFOLDER"));
            var manager = new XMLLogic_Manager { ShowError = false };
            Assert.True(manager.ReadLogicFromXML(root.Element("LOGIC")));
            manager.InitializeProperty(tree);

            tree.FindProperty("WIDTH").Value = "1000";
            // WIDTH 1000 is above 800, so the THEN branch sets DEPTH to 1000/2 = 500.
            manager.Run(true);
            Assert.Equal("500", tree.FindProperty("DEPTH").Value);

            tree.FindProperty("WIDTH").Value = "700";
            // WIDTH 700 is not above 800, so the ELSE branch sets 350.
            manager.Run(true);
            Assert.Equal("350", tree.FindProperty("DEPTH").Value);
        }

        [Fact]
        public void Run_AddsElevenFields()
        {
            // Eleven fields P0 to P10, each defaulting to 1, are added in one CALC into SUM, so
            // the result is 11.
            string fields = string.Concat(Enumerable.Range(0, 11).Select(i => "<EDITBOX name=\"P" + i + "\" default=\"1\" />"));
            string sum = string.Join("+", Enumerable.Range(0, 11).Select(i => "FIELD(P" + i + ").VALUE"));
            XElement root = XDocument.Parse("<ARTICLE><PARAFOLDER name=\"ROOT\">" + fields + "<EDITBOX name=\"SUM\" default=\"0\" /></PARAFOLDER>"
                + "<LOGIC><COMMAND>\"FIELD(SUM).VALUE=CALC(" + sum + ")\"</COMMAND></LOGIC></ARTICLE>").Root;

            var tree = new XMLArticleFolderTree();
            tree.LoadFromXML(root.Element("PARAFOLDER"));
            var manager = new XMLLogic_Manager { ShowError = false };
            Assert.True(manager.ReadLogicFromXML(root.Element("LOGIC")));
            manager.InitializeProperty(tree);

            manager.Run(true);
            Assert.Equal("11", tree.FindProperty("SUM").Value);
        }

        [Fact]
        public void Run_FillsALinearDivisionWithFieldsWhoseNamesStartAlike()
        {
            // W and W2 start with the same letters. The result 100:200 shows that $W2 is read as
            // W2's own 200, not as $W followed by 2.
            XElement root = XDocument.Parse("<ARTICLE><PARAFOLDER name=\"ROOT\">"
                + "<EDITBOX name=\"W\" default=\"100\" /><EDITBOX name=\"W2\" default=\"200\" /><EDITBOX name=\"DIV\" default=\"\" />"
                + "</PARAFOLDER><LOGIC><COMMAND>\"FIELD(DIV).VALUE=LIN_DIV($W:$W2)\"</COMMAND></LOGIC></ARTICLE>").Root;

            var tree = new XMLArticleFolderTree();
            tree.LoadFromXML(root.Element("PARAFOLDER"));
            var manager = new XMLLogic_Manager { ShowError = false };
            Assert.True(manager.ReadLogicFromXML(root.Element("LOGIC")));
            manager.InitializeProperty(tree);

            manager.Run(true);
            // LIN_DIV joins the two resolved values with a colon, giving 100:200.
            Assert.Equal("100:200", tree.FindProperty("DIV").Value);
        }
    }
}
