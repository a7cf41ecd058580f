// Stand-in for imos.Data.Services.IncUniqueNameService: finds a free name by counting up.
using System;

namespace imos.Data.Services
{
    public class IncUniqueNameService
    {
        /// <summary>
        /// <paramref name="baseName"/> when it is free, else "baseName (1)", "baseName (2)" ... the first
        /// that <paramref name="isFree"/> accepts; the base is shortened so that the name keeps to
        /// <paramref name="maxLen"/> characters.
        /// </summary>
        public string Find(string baseName, int maxLen, Func<string, bool> isFree)
        {
            baseName = baseName ?? string.Empty;
            string name = baseName.Length > maxLen ? baseName.Substring(0, maxLen) : baseName;
            for (int i = 1; !isFree(name); i++)
            {
                string suffix = string.Format(" ({0})", i);
                name = (baseName.Length + suffix.Length > maxLen ? baseName.Substring(0, Math.Max(0, maxLen - suffix.Length)) : baseName) + suffix;
            }
            return name;
        }
    }
}
