/*
 * Message describing a folder item to find: a name, one or more accepted item types, a nullable
 * DirId and two selection flags.
 */
using ElementManagerControl.ViewModel;
using imos.MVVMHelper;
using System.Windows;

namespace ElementManagerControl.Services.Message
{
    public class FindAndSelectFolderItemMessage : IFindAndSelectFolderItemMessage
    {
        public string Name { get; set; }
        public EnumShare.FolderItemType[] TypeIn { get; set; }
        /// <summary>
        /// Type is a single-value view over TypeIn: setting it replaces the array with one element,
        /// and reading it returns default when TypeIn is null or empty.
        /// </summary>
        public EnumShare.FolderItemType Type
        {
            get
            {
                if (TypeIn == null || TypeIn.Length == 0)
                    return default(EnumShare.FolderItemType);

                // Liefert immer den erste Element des Arrays
                return TypeIn[0];
            }
            set
            {
                TypeIn = new EnumShare.FolderItemType[] { value };
            }
        }
        public int? DirId { get; set; }
        /// <summary>
        /// Example: Name "$abc" gives true, while null or "abc" gives false.
        /// </summary>
        public bool IsVariable
        {
            get
            {
                return Name != null && Name.StartsWith("$");
            }
        }
        public bool SelModeVariable { get; set; }
        public bool SelModeFavorite { get; set; }
    }
}
