// Stand-in for WPFFramework.HelperClassen.InterfaceHelp: opens a topic of the host's help, which is not part of this repository; the stand-in logs the request.
using imos.Base;

namespace WPFFramework.HelperClassen
{
    public class InterfaceHelp
    {
        public void StartHelp(string helpId)
        {
            imosLogging.Log(CoderE.CONTROLS_GENERAL, SeverityE.INF, "InterfaceHelp.StartHelp: " + helpId);
        }
    }
}
