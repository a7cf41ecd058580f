/*
 * Provides the content view model for condition principles, whose scope is a list of condition
 * type ids passed in Data. When Data holds such a list, the folder tree is built from the names of
 * all conditions of those types. If there are none, a default condition is created, filed in the
 * folder table and saved, so the tree has an entry. The same type list limits searches through a
 * CONDTYPE SQL clause. Save, status, rename and delete go to the single property grid created in
 * the constructor.
 */
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Model.Folder;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.ViewModel.FolderTree.Constraints;
using static imos.Data.Model.Folder.Folder;

namespace ElementManagerControl.ViewModel.Content.Basisdaten
{
    public class ContentConditionsPrinciple : ContentBaseItemViewModel
    {
        private ConditionsPrinciplePropertyGridViewModel _conditionsPrincipleProperty;

        public ContentConditionsPrinciple()
            : base()
        {
            HelpID = "30000";
            this.IsVariablesHidden = true;
            _conditionsPrincipleProperty = new ConditionsPrinciplePropertyGridViewModel();
            this.ContentViewModel = _conditionsPrincipleProperty;
            Type = EnumShare.SelectedObjItemType.OT_ConditionsPrinciple;
            this.FavouriteList = new FavouriteListViewModel(EnumShare.FavoriteListType.FF_TABVARS, WPFFramework.HelperClassen.ImageResources.EM_CONDITION_16);
        }

        /// <summary>
        /// Finds the first unused name in the sequence STANDARD, STANDARD_1, STANDARD_2 and so on,
        /// treating a Read result of -1 as not found. For example, if STANDARD and STANDARD_1
        /// exist, it returns STANDARD_2. The loop ends only when a free name is reached.
        /// </summary>
        private string GetNewConditionName()
        {
            string newName = "STANDARD";
            ConditionPrinciple conditionPrinciple = new ConditionPrinciple(_sqlConnect);
            int id = conditionPrinciple.Read(newName);
            int index = 1;
            while (id != -1)
            {
                newName = string.Format("STANDARD_{0}", index++);
                id = conditionPrinciple.Read(newName);
            }
            return newName;
        }

        /// <summary>
        /// Creates a condition under a generated name for the first type id in Data, adds it under
        /// the root directory of the condition principle folder table, then saves it via Save_As.
        /// Each step runs only if the step before succeeded: the list is non-empty, the directory
        /// id is above -1, and the insert result is above -1. The generated name is returned in
        /// every case.
        /// </summary>
        private string CreateNewConditionItem()
        {
            string newName = GetNewConditionName();
            if (!string.IsNullOrEmpty(newName))
            {
                if (this.Data != null && this.Data is List<int> && (this.Data as List<int>).Count > 0)
                {
                    int typeId = (this.Data as List<int>)[0];
                    _conditionsPrincipleProperty.CreateNewData(newName, typeId);
                    //Insert into folder tree
                    int dirId = Folder.GetRootDirId(_sqlConnect, Folder.GetFolderTableName(FolderTable.CONDITIONPRINCIPLE_TABLE), (EnumShare.FolderItemType)1000058);
                    if (dirId > -1)
                    {
                        int insert = Folder.Insert(_sqlConnect, Folder.GetFolderTableName(FolderTable.CONDITIONPRINCIPLE_TABLE), newName, (EnumShare.FolderItemType)309, dirId);
                        if (insert > -1)
                        {
                            Save_As(newName);
                        }
                    }
                }
            }
            return newName;
        }


        public override IFolderTreeViewModel LoadFolderTree()
        {
            if (this.Data != null && this.Data is List<int>)
            {
                IFolderItem item = null;
                // Records the table this tree is built from.
                this.CurrentFolderTable = Folder.FolderTable.CONDITIONPRINCIPLE_TABLE;
                List<string> tmpFolderItemNames = new List<string>();
                ConditionPrincipleCollection conditionPrincipleCollection = new ConditionPrincipleCollection(_sqlConnect);
                // Names are gathered across all type ids in list order, and names shared by
                // several types are not merged.
                foreach (int typeId in this.Data as List<int>)
                {
                    var tmp = conditionPrincipleCollection.GetConditionNameList(typeId);
                    if (tmp != null && tmp.Count > 0)
                    {
                        foreach (DataListElement el in tmp)
                        {
                            tmpFolderItemNames.Add(el.Name);
                        }
                    }
                }
                WPFFramework.ViewModel.FolderTree.FolderTreeViewModel treeViewModel = new WPFFramework.ViewModel.FolderTree.FolderTreeViewModel(FolderTable.CONDITIONPRINCIPLE_TABLE);
                WPFFramework.ViewModel.FolderTree.FolderItemCollection folderItemCollection = new WPFFramework.ViewModel.FolderTree.FolderItemCollection(this._sqlConnect, FolderTable.CONDITIONPRINCIPLE_TABLE);
                // An empty result triggers creation of a default condition, so the tree built
                // below receives at least one name.
                if (tmpFolderItemNames.Count == 0)
                    tmpFolderItemNames.Add(CreateNewConditionItem());
                if (tmpFolderItemNames.Count > 0)
                    item = folderItemCollection.BuildFolderItemTree(tmpFolderItemNames);
                else
                    item = folderItemCollection.BuildFolderItemTree();
                // The root item is expanded and the tree model is told that data was inserted,
                // after adding the item.
                if (item != null)
                {
                    treeViewModel.FolderData.Add(item);
                    item.IsExpanded = true;
                    treeViewModel.FolderDataInserted();
                }
                return treeViewModel;

            }
            // Without a type-id list in Data, the generic loader for the condition principle table
            // is used.
            return base.LoadAndGetFolderTree(FolderTable.CONDITIONPRINCIPLE_TABLE);
        }
        /// <summary>
        /// Builds an IN clause from the type ids. For Data [3, 7] the result is "CONDTYPE IN
        /// (3,7)". When Data is not a List&lt;int&gt;, null is returned.
        /// </summary>
        protected override string GetBaseSQLSearchConstraint()
        {
            List<int> typeIds = this.Data as List<int>;
            string sqlSearchConstraint = null;
            if (typeIds != null)
                sqlSearchConstraint = "CONDTYPE IN (" + string.Join(",", typeIds) + ")";
            return sqlSearchConstraint;
        }

        public override StatusFlags GetStatus()
        {
            StatusFlags status = StatusFlags.NONE;
            if (_conditionsPrincipleProperty != null)
                status |= _conditionsPrincipleProperty.GetStatus();
            return status;
        }
        /// <summary>
        /// If the grid's Name is null, Equals throws; the exception is logged and the result stays
        /// false.
        /// </summary>
        protected override bool IsNameChanged()
        {
            bool result = false;
            try
            {
                if (_conditionsPrincipleProperty != null)
                    result = !_conditionsPrincipleProperty.Name.Equals(this.ContentViewModel.SaveAsName);
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.FIRST_IMOS_MEMBER, ex, "Error in IsNameChanged()!");
            }
            return result;
        }
        /// <summary>
        /// Reports true even when no grid exists.
        /// </summary>
        public override bool Save()
        {
            bool result = true;
            if (_conditionsPrincipleProperty != null)
                _conditionsPrincipleProperty.Save();
            return result;
        }
        public override bool Save_As(string newName)
        {
            bool result = true;
            if (_conditionsPrincipleProperty != null)
                _conditionsPrincipleProperty.SaveAs(newName);

            return result;
        }
        /// <summary>
        /// Deletes by name through the grid type's static method and returns true in every case.
        /// </summary>
        protected override bool DeleteItem(string itemName)
        {
            ConditionsPrinciplePropertyGridViewModel.DeleteData(_sqlConnect, itemName);
            return true;
        }
    }
}
