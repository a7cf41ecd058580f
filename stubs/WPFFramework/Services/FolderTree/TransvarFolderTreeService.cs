// Stand-in for WPFFramework.Services.FolderTree.TransvarFolderTreeService: reads the values (Transvar rows) of the variables that folder items show.
using System.Collections.Generic;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.Services.FolderTree
{
    public class TransvarFolderTreeService
    {
        /// <summary>The Transvar rows of every variable among <paramref name="folderItems"/>, in the order of the items.</summary>
        public IEnumerable<Transvar> GetCollectionByFolderItems(IEnumerable<IFolderItem> folderItems)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            foreach (var item in folderItems ?? new IFolderItem[0])
            {
                var variable = item?.Data as Imos;
                if (variable == null)
                    continue;
                foreach (var value in new TransvarCollection(sqlConnect).GetimosDataCollection(new WhereTemplate { ID = "FUER_VAR", Value = variable.Name }))
                    yield return (Transvar)value;
            }
        }
    }
}
