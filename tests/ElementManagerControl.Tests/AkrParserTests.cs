/*
 * Checks AkrParser against small .akr files written to the temp folder. ParseValues must return
 * the values of one key from one named section only, and must throw two separate exceptions: one
 * for a file that isn't there, another for a section the file lacks.
 */
using System.IO;
using ElementManagerControl.HelperClassen;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class AkrParserTests
    {
        private static string WriteAkr(string text)
        {
            // A random file name gives each test its own file, so tests never read one another's
            // text; each caller deletes the file after its asserts.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".akr");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ParseValues_ReadsTheKeyValuesOfTheSection()
        {
            // A section runs from its SECTION line to EOS. SECT_OTHER, which comes first, also
            // holds a NAME, so this checks that only the requested section is read. It also checks
            // that the TYPE line is skipped and that "Front,X" yields just "Front", cut at its
            // first comma.
            string path = WriteAkr("SECTION SECT_OTHER,\nNAME Other,\nEOS,\nSECTION SECT_BT_DIM,\nNAME Front,X,\nTYPE 3,\nNAME Back,\nEOS,\n");
            var parser = new AkrParser { FilePath = path };

            Assert.Equal(new[] { "Front", "Back" }, parser.ParseValues("SECT_BT_DIM", "NAME"));
            File.Delete(path);
        }

        [Fact]
        public void ParseValues_StopsAtTheSectionsOwnEnd()
        {
            // Here the requested section comes first, so reading on past its EOS would also return
            // "Other".
            string path = WriteAkr("SECTION SECT_BT_DIM,\nNAME Front,\nEOS,\nSECTION SECT_OTHER,\nNAME Other,\nEOS,\n");
            var parser = new AkrParser { FilePath = path };

            Assert.Equal(new[] { "Front" }, parser.ParseValues("SECT_BT_DIM", "NAME"));
            File.Delete(path);
        }

        [Fact]
        public void MissingFileAndMissingSection_Throw()
        {
            // This path is never written, and the call without arguments must then throw
            // AkrNotFoundException.
            Assert.Throws<AkrNotFoundException>(() => new AkrParser { FilePath = Path.Combine(Path.GetTempPath(), "none.akr") }.ParseValues());

            string path = WriteAkr("SECTION SECT_OTHER,\nNAME Other,\nEOS,\n");
            // The file exists but has no SECT_BT_DIM, which must give AkrSectionNotFoundException
            // instead.
            Assert.Throws<AkrSectionNotFoundException>(() => new AkrParser { FilePath = path }.ParseValues("SECT_BT_DIM"));
            File.Delete(path);
        }
    }
}
