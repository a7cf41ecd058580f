// Stand-in for WPFFramework.ViewModel.MerkmaleHelper: the separators between the several values of one connection attribute (Merkmal).
namespace WPFFramework.ViewModel
{
    public static class MerkmaleHelper
    {
        /// <summary>Separators of the values of a connection attribute, e.g. "1;2;3".</summary>
        public static readonly string[] ConnAttrMerkmaleValueSeparators = { ";" };

        /// <summary>Separators of the values of an extra connection attribute.</summary>
        public static readonly string[] ConnExtraAttrMerkmaleValueSeparators = { ";" };
    }
}
