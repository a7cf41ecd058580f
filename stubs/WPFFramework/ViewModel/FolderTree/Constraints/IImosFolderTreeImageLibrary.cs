// Stand-in for WPFFramework.ViewModel.FolderTree.Constraints.IImosFolderTreeImageLibrary: the icons of the nodes of a variables tree.
using System.Windows.Media;

namespace WPFFramework.ViewModel.FolderTree.Constraints
{
    public interface IImosFolderTreeImageLibrary
    {
        ImageSource GetImage(object item);
    }
}
