// Stand-in for WPFFramework.Services.InformImosService: tells the host program that data it keeps in memory changed; the host is not here, so the stand-in logs the request.
using imos.Base;

namespace WPFFramework.Services
{
    public class InformImosService
    {
        /// <summary>Makes the host read the global variables anew from the database once they changed.</summary>
        public void UpdateGlobalVariablesFromDbIfRequired()
        {
            imosLogging.Log(CoderE.CONTROLS_GENERAL, SeverityE.INF, "InformImosService.UpdateGlobalVariablesFromDbIfRequired");
        }
    }
}
