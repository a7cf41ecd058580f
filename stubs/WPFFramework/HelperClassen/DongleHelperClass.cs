// Stand-in for WPFFramework.HelperClassen.DongleHelperClass, the licence (dongle) check: it always refuses. No key, no bypass.
using System;
using WPFFramework.Services;

namespace WPFFramework.HelperClassen
{
    public static class DongleHelperClass
    {
        /// <summary>Whether the licence holds the feature: never, there is no dongle.</summary>
        public static bool FeatureIdExistsEx(HardlockFeatureId featureId, HardLockCheckFags flags = default)
        {
            return false;
        }

        /// <summary>Whether the licence holds the feature, asked without the cache: never.</summary>
        public static bool FeatureIdExistsWithoutCache(HardlockFeatureId featureId)
        {
            return false;
        }

        /// <summary>The name of a licence feature by its number.</summary>
        public static string GetFeatureName(int featureNumber)
        {
            return Enum.IsDefined(typeof(HardlockFeatureId), featureNumber) ? ((HardlockFeatureId)featureNumber).ToString() : featureNumber.ToString();
        }

        /// <summary>Gives the expiry date of a feature; returns true when the date is invalid, which it always is without a licence.</summary>
        public static bool GetFeatureExpireDate(int featureNumber, out DateTime expireDate)
        {
            expireDate = DateTime.MinValue;
            return true;
        }

        /// <summary>The number of licences for a CAM machine class: none.</summary>
        public static int GetPxmMachClassLicense(string machineClass)
        {
            return 0;
        }
    }
}
