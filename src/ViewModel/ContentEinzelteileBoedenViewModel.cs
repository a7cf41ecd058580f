using imos.Data;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using System;
using System.Linq;
using System.Windows.Controls;
using WPFFramework.ViewModel;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Shared base for shelf and part content. It also rejects save names that are already used as
    /// shelves in the folder table.
    /// </summary>
    public abstract class ContentEinzelteileBoedenViewModel : ContentBaseItemViewModel
    {
        public ContentEinzelteileBoedenViewModel()
        {
        }

        #region New

        /// <summary>
        /// checks if the name in saveAs convention allowed, specific to Designer
        /// </summary>
        /// <param name="name">the with saveAs defined name.</param>
        /// <param name="errorTitle">title of the MessageBox</param>
        /// <param name="errorMessage">, returns the errorMessage</param>
        /// <returns>true if name is allowed.</returns>
        protected override bool IsSaveNameValid(string name, ref string errorTitle, ref string errorMessage, IFolderItem exceptMe = null)
        {
            bool retval = false;

            // The shelf check runs before the base check, so a name used by a shelf fails even if
            // the base would accept it.
            if (Folder.HasShelfInFolderTable(_sqlConnect, name))
            {
                errorTitle = Translate(9322, "Speichern unter...");
                errorMessage = Translate(10379, "Der Name wurde schon vergeben");
                retval = false;

                return retval;
            }
            else
            {
                retval = base.IsSaveNameValid(name, ref errorTitle, ref errorMessage, exceptMe);
            }

            return retval;
        }

        /// <summary>
        /// Searches the passed item and its subItems for an element with the passed name.
        /// </summary>
        /// <param name="name">Element name to search</param>
        /// <param name="item">The item to search in</param>
        /// <returns>The found element.</returns>
        private IFolderItem FindElement(string name, IFolderItem item)
        {
            IFolderItem res = null;

            if (item != null)
            {
                if (item.IsDirectory)
                {
                    if (item.SubItems != null)
                    {
                        // Any stops at the first subtree that returns a non-null result, and that
                        // result is left in res.
                        item.SubItems.Any(x => (res = FindElement(name, x)) != null);
                    }
                }
                else
                {
                    switch (item.Type)
                    {
                        case EnumShare.FolderItemType.SHELF:
                        case EnumShare.FolderItemType.BASEPART:
                        case EnumShare.FolderItemType.PART:
                        case EnumShare.FolderItemType.HEIGHTPROFILE:
                        case EnumShare.FolderItemType.LABELLING:
                            if (item.Name == name)
                            {
                                res = item;
                            }
                            break;
                    }
                }
            }

            return res;
        }
        #endregion

    }
}
