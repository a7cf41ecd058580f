// Stand-in for imos.Types.ModifyStackDictionary: the names of the modify-stack files, kept in a dictionary.
using System;
using System.Collections.Generic;

namespace imos.Types
{
    public class ModifyStackDictionary : IModifyStackDictionary
    {
        private readonly Dictionary<string, string> _entries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void Add(string key, string value)
        {
            _entries[key] = value;
        }
    }
}
