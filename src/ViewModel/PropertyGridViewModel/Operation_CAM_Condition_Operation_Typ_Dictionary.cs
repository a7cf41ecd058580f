/*
 * Maps lowercase operation type keywords to integer codes in a public, writable static dictionary.
 * Lookups are case-sensitive, and a duplicate key in the initializer would throw when the class is
 * first used.
 */
using imos.MVVMHelper;
using System.Collections.Generic;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public static class Operation_CAM_Condition_Operation_Typ_Dictionary
    {
        public static Dictionary<string, int> CondTypeDictionary = new Dictionary<string, int>
        {
            { "drill", 10500 },
            { "lineboring", 10520 },
            { "groove", 10540 },
            { "cut", 10560 },
            { "pocket circ", 10580 },
            { "pocket rect", 10600 },
            { "text", 10620 },
            { "mill", 10640 },
            { "glue", 10660 },
            { "glue edgecut", 10680 },
            { "measure", 10700 },
            { "functioncall", 10740 },
        };
    }
}
