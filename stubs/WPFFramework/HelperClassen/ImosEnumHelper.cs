// Stand-in for WPFFramework.HelperClassen.ImosEnumHelper: the host's enum lists as combo-box items; the host's lists are not available here, so each list is empty.
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;
using WPFFramework.Services;

namespace WPFFramework.HelperClassen
{
    public static class ImosEnumHelper
    {
        /// <summary>The values of the list, in the host's order (none without the host).</summary>
        public static ObservableCollection<DataListElement> GetEnumList(EnumListType type)
        {
            return new ObservableCollection<DataListElement>();
        }

        /// <summary>The values of the list, sorted by name.</summary>
        public static ObservableCollection<DataListElement> GetSortedEnumList(EnumListType type)
        {
            return new ObservableCollection<DataListElement>(GetEnumList(type).OrderBy(item => item.Name));
        }
    }
}
