// Stand-in for WPFFramework.ViewModel.FolderTree.ImosFolderItem: a node of the variables tree; a family (type FAMILY) holds variables.
using imos.Data.Model.Variables;

namespace WPFFramework.ViewModel.FolderTree
{
    public class ImosFolderItem : AFolderItem
    {
        /// <summary>The variable the node shows.</summary>
        public Imos BindData => Data as Imos;

        public override bool IsContainer => BindData != null && BindData.Typ == (int)Imos.EType.FAMILY;

        /// <summary>Makes the tree show the icon again after the variable changed.</summary>
        public void RefreshIcon()
        {
            OnPropertyChanged(() => Icon);
        }
    }
}
