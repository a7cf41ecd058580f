// Stand-in for imos.LicenseManager.LicenseManagerController: the licence manager. There is no licence server here, so it always refuses.
using System;

namespace imos.LicenseManager
{
    public static class LicenseManagerController
    {
        /// <summary>Starts the licence services; refused, since no licence can be had.</summary>
        public static void InitBaseServices()
        {
            throw new UnauthorizedAccessException("imos.LicenseManager: no licence.");
        }
    }
}
