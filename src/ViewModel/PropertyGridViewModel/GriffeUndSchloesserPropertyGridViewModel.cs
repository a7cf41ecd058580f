/*
 * Shows and edits one pull or lock record through a single settings group. LoadData reads the
 * named record into the reused _griff. FillPropertyGrid takes the record's name and the NAME
 * column width, then builds the group, whose text boxes read and write through the FIELD_ID-keyed
 * overrides at the end. SaveData, SaveAs and the static DeleteData write that record back or
 * remove it by name.
 */
using System;
using System.Collections.ObjectModel;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Property grid of a pull or lock (Griff record): its description and comment; the
    /// parameters of the hardware are its variables, which the editor lists beside the grid.
    /// </summary>
    public class GriffeUndSchloesserPropertyGridViewModel : BasePropertyGridViewModel
    {
        protected Griff _griff;

        /// <summary>
        /// Keys of the two editable text fields; each maps to one record property and one database
        /// column in the overrides below.
        /// </summary>
        private enum FIELD_ID
        {
            BEZEICHNUNG,
            KOMMENTAR
        }

        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;

            LoadData(name);

            if (_griff != null)
            {
                Name = _griff.Name;
                // The name's maximum length is taken from the database column size of NAME.
                NameMaxLength = _griff.GetFieldInfo("NAME").ColumnSize;
            }
            CreateProperies();
        }

        public virtual void LoadData(string name)
        {
            // The record object is created once and then re-read for each name, so every later
            // load reuses the same instance.
            if (_griff == null)
            {
                _griff = new Griff(_sqlConnect);
            }
            _griff.Read(name);
        }

        public void CreateProperies()
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PULLLOCK_16);
            // Without a loaded record the settings group is still added, but it stays empty.
            if (_griff != null)
            {
                group.Properties.Add(CreateTextBox(9359, "Bezeichnung 1", FIELD_ID.BEZEICHNUNG, _griff));
                group.Properties.Add(CreateCommentTextBox(9362, "Kommentar", FIELD_ID.KOMMENTAR, _griff));
            }
            properties.Add(group);

            // The used-by group follows the settings group; DestroyProperties runs only after the
            // new collection is built.
            AddDbUsedByGroup(properties, _griff);

            DestroyProperties();
            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// A system record is reported as write-protected.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            var status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_griff != null && _griff.Sys)
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        public void SaveData()
        {
            if (_griff != null)
            {
                _griff.Update();
            }
        }

        /// <summary>
        /// Renames the loaded record and inserts it as a new row.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_griff != null)
            {
                // The in-memory record keeps the new name afterwards, so later edits on this page
                // work on the copy.
                _griff.Name = newname;
                _griff.Insert();
            }
        }

        /// <summary>
        /// Deletes the record and its favourite.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Griff.Delete(sqlConnect, name, temporary);
            }

            // The favourite is removed whenever the favourite list service resolves, independent
            // of the database delete above.
            if (ServiceLocator.TryResolve(out IimosFavoriteList favourites))
            {
                favourites.RemoveFavourite(EnumShare.FavoriteListType.PullLockFavorites, name);
            }
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_griff == null)
            {
                _griff = new Griff(_sqlConnect);
                _griff.ReadEmptyFields();
            }
            return _griff;
        }

        private static Griff CheckFields<T>(IimosData fields, T type, out FIELD_ID fieldId)
        {
            // Both the key type and the record type are checked: any other key, or a record that
            // isn't a Griff, throws NotSupportedException.
            if (!(type is FIELD_ID id) || !(fields is Griff))
            {
                throw new NotSupportedException();
            }
            fieldId = id;
            return (Griff)fields;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            Griff griff = CheckFields(fields, type, out FIELD_ID fieldId);
            // Only two keys exist, so anything but BEZEICHNUNG reads the comment; the same split
            // drives the setter and the column lookup below.
            return fieldId == FIELD_ID.BEZEICHNUNG ? griff.Text : griff.Comment;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            Griff griff = CheckFields(fields, type, out FIELD_ID fieldId);
            if (fieldId == FIELD_ID.BEZEICHNUNG)
            {
                griff.Text = newValue;
            }
            else
            {
                griff.Comment = newValue;
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            Griff griff = CheckFields(fields, type, out FIELD_ID fieldId);
            // Example: BEZEICHNUNG gives the size of column TEXT, and KOMMENTAR gives that of
            // COMMENT.
            return griff.GetFieldInfo(fieldId == FIELD_ID.BEZEICHNUNG ? "TEXT" : "COMMENT").ColumnSize;
        }
    }
}
