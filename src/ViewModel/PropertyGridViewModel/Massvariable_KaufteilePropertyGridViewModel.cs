using imos.Base;
using imos.Data;
using imos.Data.Model.Bauteile;
using ElementManagerControl.HelperClassen;
using imos.MVVMHelper;
using WPFFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EnumShare;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Page of a dimension-variable bought-in part: one group (IctSectionPropertyGridViewModel) per
    /// section, the rows of table EXTRUPAR of that name in the order of their section number.
    /// </summary>
    public class Massvariable_KaufteilePropertyGridViewModel : BasePropertyGridViewModel
    {
        private List<IctSectionPropertyGridViewModel> _sections = new List<IctSectionPropertyGridViewModel>();

        /// <summary>
        /// The own-production flag of the first section; null while no section is loaded.
        /// </summary>
        public bool? IsEigenfertigungsMvk
        {
            get { return _sections.Count > 0 && _sections[0].Extrupar != null ? _sections[0].Extrupar.Eigenfertigung : (bool?)null; }
        }

        /// <summary>
        /// Fill data in the propertygrid
        /// </summary>
        /// <param name="name">Name of Database item to be read</param>
        public override void FillPropertyGrid(string name)
        {
            DestroySections();

            int sectionNumber = 1;
            foreach (IExtrupar extrupar in new ExtruparCollection(_sqlConnect).GetimosDataCollection(name))
            {
                IctSectionPropertyGridViewModel section = new IctSectionPropertyGridViewModel(extrupar, _sqlConnect, sectionNumber++, false);
                section.OnFavouriteClick += comboBoxPropertyViewModel_OnButtonClick;
                section.OnMaserungswinkelClick += section_OnMaserungswinkelClick;
                _sections.Add(section);
            }

            Name = name;
            Properties = new ObservableCollection<BasePropertyViewModel>(_sections);
        }

        public override void EmptyPropertyGrid()
        {
            DestroySections();
            base.EmptyPropertyGrid();
        }

        /// <summary>
        /// Determines wether the data has been changed
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            return ContentBaseItemViewModel.StatusFlags.NONE;
        }

        /// <summary>
        /// Writes every section; the machinings of the part are deleted and written again in list
        /// order with consecutive numbers.
        /// </summary>
        public void SaveData()
        {
            if (_sections.Count == 0)
                return;

            MvkbearbCollection.Delete(_sqlConnect, Name);
            var count = 0;
            foreach (var section in _sections)
            {
                section.Extrupar.Update();
                foreach (var bearbeitungPropertyGridViewModel in section.ListBearbeitungVM)
                {
                    bearbeitungPropertyGridViewModel.Update(count);
                    count += bearbeitungPropertyGridViewModel.Nr;
                }
            }
            SetChange(false);
        }

        /// <summary>
        /// Save the data with a new name; from then on the page edits the copy.
        /// </summary>
        public void SaveAs(string newname)
        {
            MvkbearbCollection.Delete(_sqlConnect, newname);
            var count = 0;
            foreach (var section in _sections)
            {
                section.Extrupar.Name = newname;
                section.Extrupar.Insert();
                foreach (var bearbeitungPropertyGridViewModel in section.ListBearbeitungVM)
                {
                    bearbeitungPropertyGridViewModel.SaveAs(newname, section.Extrupar.Childnum, count);
                    count += bearbeitungPropertyGridViewModel.Nr;
                }
            }
            Name = newname;
            SetChange(false);
        }

        /// <summary>
        /// Deletes the sections and machinings of a part from the database and from the favourites
        /// </summary>
        /// <param name="sqlConnect">database connection</param>
        /// <param name="name">Name of the item deleted from the database</param>
        /// <param name="temporary">deletes from the database or only favorite list</param>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                Extrupar.Delete(sqlConnect, name, temporary);
                MvkbearbCollection.Delete(sqlConnect, name);
            }

            if (ServiceLocator.TryResolve<IimosFavoriteList>(out IimosFavoriteList favoriteList))
            {
                favoriteList.RemoveFavourite(FavoriteListType.Extrupar, name);
            }
        }

        /// <summary>
        /// Returns the first section, used for showing dependencies
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            return _sections.Count > 0 ? _sections[0].Extrupar as ImosDataBase : null;
        }

        private void DestroySections()
        {
            foreach (var section in _sections)
            {
                section.OnFavouriteClick -= comboBoxPropertyViewModel_OnButtonClick;
                section.OnMaserungswinkelClick -= section_OnMaserungswinkelClick;
            }
            _sections.Clear();
            DestroyProperties();
        }

        /// <summary>
        /// A section raises this on every image lookup of its fields (with the grain angle field
        /// as sender, else null); the page shows no image of its own for it.
        /// </summary>
        private void section_OnMaserungswinkelClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The favourite button of a section's combo box opens the referenced item through the
        /// message broker.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            if (sender is FavoriteComboBoxPropertyViewModel favoriteCombo &&
               ElementManagerControl.HelperClassen.HistoryTranslation.GetRight(favoriteCombo.FavoriteType) is SelectedObjItemType selTyp &&
               _messageBroker != null)
            {
                string selName = favoriteCombo.Value ?? string.Empty;
                if ((selName.Length > 1) && (selName[0] == '#'))
                {
                    selName = selName.Substring(1);
                }
                _messageBroker.TryReceive(new NavigateItemMessage
                {
                    HistoryTreeCallbackHandler = favoriteCombo,
                    CurrentType = selTyp,
                    FieldId = favoriteCombo.FieldId,
                    FolderItem = selName,
                    NewOne = true
                });
            }
        }
    }
}
