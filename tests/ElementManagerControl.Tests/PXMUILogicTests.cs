/*
 * Writes a small PXMUILogic XML file to a temporary path, loads it and checks three lookups: the
 * machining type file for each machine class, the machine parameter file for a class, and the tool
 * type file. The file is deleted in finally.
 */
using System.IO;
using ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachining;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>PXMUILogic.xml tells the CAM pages which XML file describes a machine class's machining types, its parameters and the tool types.</summary>
    public class PXMUILogicTests
    {
        [Fact]
        public void MachiningTypes_AreLookedUpPerMachineClass()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file,
                "<PXMUILOGIC>" +
                "<MACHINE_CLASS name=\"CNC\"><MACHINING_TYPE name=\"Drill\" xmlfile=\"drill.xml\"/><MACHINE_PARAM xmlfile=\"cnc.xml\"/></MACHINE_CLASS>" +
                "<machine_class name=\"Saw\"/>" +
                "<TOOL_TYPE_PROPERTY XmlFile=\"tools.xml\"/>" +
                "</PXMUILOGIC>");
            try
            {
                var logic = new PXMUILogic();
                logic.LoadFromXml(file);

                // The machining type is matched without regard to case, so DRILL finds Drill,
                // while an unknown type yields an empty string rather than null.
                Assert.Equal("drill.xml", logic.GetXMlFileName("CNC", "DRILL"));
                Assert.Equal(string.Empty, logic.GetXMlFileName("CNC", "Mill"));
                // Saw has no MACHINING_TYPE children, so any type looked up under it gives an
                // empty string.
                Assert.Equal(string.Empty, logic.GetXMlFileName("Saw", "Drill"));
                Assert.Equal("cnc.xml", logic.GetMachienParamXMlFileName("CNC"));
                Assert.Equal("tools.xml", logic.GetToolTypeXMLFileName());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
