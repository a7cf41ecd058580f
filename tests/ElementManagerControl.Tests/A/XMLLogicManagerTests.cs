using System.IO;
using System.Xml.Linq;
using HelperClassen.XML_Article;
using HelperClassen.XML_Logic;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class XMLLogicManagerTests
    {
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
            manager.Run(true);
            Assert.Equal("500", tree.FindProperty("DEPTH").Value);

            tree.FindProperty("WIDTH").Value = "700";
            manager.Run(true);
            Assert.Equal("350", tree.FindProperty("DEPTH").Value);
        }
    }
}
