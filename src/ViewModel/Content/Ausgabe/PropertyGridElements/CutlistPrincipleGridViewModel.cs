/*
 * Builds the property grid page of one cut-list principle and maps its single field, the
 * description, between the grid and a CutlistPrinciple record. FillPropertyGrid reads the record
 * by name and replaces the grid's properties with one group holding the comment box. The string
 * accessors bind that box to the record's Comment and report edits through UpdateDataChanged.
 * SaveData updates the loaded record, SaveAs inserts it under a new name, and GetMainDataBaseItem
 * supplies an empty record when none is loaded.
 */
using System;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Organizer;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    /// <summary>
    /// The page of a cut-list principle (CUTLISTPRINCIPLE): its description.
    /// </summary>
    public class CutlistPrincipleGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// The accessors below check only that the id is a FIELD_ID, not which member it is.
        /// </summary>
        private enum FIELD_ID
        {
            COMMENT
        }

        private CutlistPrinciple _principle;

        public override void FillPropertyGrid(string name)
        {
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.TRANSFERPROCESSDATA_16);
            Image2 = null;

            // The new record is assigned before the read, so after a failed read GetStatus,
            // SaveData and GetMainDataBaseItem work on this unread record, not the one shown
            // before.
            _principle = new CutlistPrinciple(_sqlConnect);
            // Without a record of that name the grid keeps what it showed before.
            if (_principle.Read(name) < 0)
                return;
            Name = _principle.Name;

            var group = new GroupPropertyViewModel
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA)
            };
            group.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.COMMENT, _principle));

            var items = new ObservableCollection<BasePropertyViewModel> { group };
            // The old properties are destroyed only after the new group is built. The
            // notifications that follow make the view pick up the new list and its visibility.
            DestroyProperties();
            Properties = items;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// A system record (SYS) may not be overwritten.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            return _principle != null && _principle.Sys ? ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED : ContentBaseItemViewModel.StatusFlags.NONE;
        }

        public void SaveData()
        {
            if (_principle != null)
            {
                _principle.Update();
                SetChange(false);
            }
        }

        /// <summary>
        /// Inserts a copy under newname; it is no system record.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_principle != null)
            {
                _principle.Name = newname;
                // With Sys cleared, GetStatus returns NONE for the copy instead of
                // DATA_WRITE_PROTECTED. Name is set so the grid shows the copy's name.
                _principle.Sys = false;
                _principle.Insert();
                Name = newname;
                SetChange(false);
            }
        }

        public void DeleteData(string name)
        {
            // A null or empty name deletes nothing. Otherwise the delete matches records whose
            // NAME equals name, through a fresh record object, so the loaded _principle is left
            // untouched.
            if (!string.IsNullOrEmpty(name))
                new CutlistPrinciple(_sqlConnect).Delete(new WhereTemplate { ID = "NAME", condition = WhereCondition.Equal, Value = name });
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_principle == null)
            {
                _principle = new CutlistPrinciple(_sqlConnect);
                _principle.ReadEmptyFields();
            }
            return _principle;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // These checks guard the casts below; any other id type or record type throws
            // NotSupportedException.
            if (!(type is FIELD_ID) || !(fields is CutlistPrinciple))
                throw new NotSupportedException();
            return ((CutlistPrinciple)fields).Comment;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if (!(type is FIELD_ID) || !(fields is CutlistPrinciple))
                throw new NotSupportedException();
            var principle = (CutlistPrinciple)fields;
            // The old value is passed before the assignment so UpdateDataChanged can compare it
            // with the new one.
            UpdateDataChanged(principle.Comment, newValue);
            principle.Comment = newValue;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // The maximum length always comes from the COMMENT column's size, whatever the field
            // id, and the cast throws for a record that is not an ImosDataBase.
            return ((ImosDataBase)fields).GetFieldInfo("COMMENT").ColumnSize;
        }
    }
}
