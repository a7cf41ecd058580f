using imos.Base;
using imos.Data;
using imos.Data.Model.Bauteile;
using ElementManagerControl.HelperClassen;
using imos.MVVMHelper;
using WPFFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using EnumShare;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using WPFFramework.Services.Message;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Page of a dimension-variable bought-in part: one group (IctSectionPropertyGridViewModel) per
    /// section, the rows of table EXTRUPAR of that name in the order of their section number.
    /// </summary>
    public class Massvariable_KaufteilePropertyGridViewModel : BasePropertyGridViewModel
    {
        private List<IctSectionPropertyGridViewModel> _sections = new List<IctSectionPropertyGridViewModel>();
        private BaseInteracviteControlViewModel _interactiveControlTop;
        private BaseInteracviteControlViewModel _interactiveControlBottom;
        private MaserungswinkelMVKControlViewModel _maserungswinkelControl;
        /// <summary>The grain angle field whose image was looked up last; null for any other field.</summary>
        private NumVarTextBoxPropertyViewModel _maserungswinkelField;

        /// <summary>The parameters of the part's ICT sections (IctWpfControlViewModel); null without one.</summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get { return _interactiveControlTop; }
            set { SetProperty(ref _interactiveControlTop, value, () => InteractiveControlTop); }
        }

        /// <summary>The image of the focused field, or the grain angle control for a grain angle field.</summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set { SetProperty(ref _interactiveControlBottom, value, () => InteractiveControlBottom); }
        }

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
            // An ICT section takes the parameters stored for the part.
            InteractiveControlTop = _sections.Any(s => s.Extrupar.IsICT) ? new IctWpfControlViewModel(null, new KeyValuePairsCollection(_sqlConnect).GetimosDataCollection(name).ToList()) : null;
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
        /// The focused field's image is shown below; looking it up, its section raises
        /// OnMaserungswinkelClick, and a grain angle field gets the grain angle control instead.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            var message = selected as PropertyItemFocusedMessage;
            _maserungswinkelField = null;
            var image = message.FocusedItem.Image;
            if (_maserungswinkelField == null)
            {
                InteractiveControlBottom = new ImageControlViewModel();
                InteractiveControlBottom.Refresh(new InteractiveControlProperty { Key = "IMAGE", Value = image });
            }
        }

        /// <summary>
        /// A section raises this on every image lookup of its fields, with the grain angle field
        /// as sender, else null: the grain angle control shows that field's angle.
        /// </summary>
        private void section_OnMaserungswinkelClick(object sender, EventArgs e)
        {
            _maserungswinkelField = sender as NumVarTextBoxPropertyViewModel;
            if (_maserungswinkelField != null)
            {
                if (_maserungswinkelControl == null)
                {
                    _maserungswinkelControl = new MaserungswinkelMVKControlViewModel();
                    _maserungswinkelControl.OnControlPropertyChanged += maserungswinkelControl_OnControlPropertyChanged;
                }
                double angle;
                double.TryParse(_maserungswinkelField.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out angle);
                // TYPE only comes back with the angle; the page writes to the field it keeps.
                _maserungswinkelControl.Refresh(new InteractiveControlProperty { Key = "TYPE", Value = false }, new InteractiveControlProperty { Key = "ANGLE", Value = angle });
                InteractiveControlBottom = _maserungswinkelControl;
            }
        }

        /// <summary>A click on the grain angle control writes its next angle (ANGLE) to the field.</summary>
        private void maserungswinkelControl_OnControlPropertyChanged(params InteractiveControlProperty[] properties)
        {
            if (_maserungswinkelField != null)
            {
                _maserungswinkelField.Value = Convert.ToString(properties[1].Value, CultureInfo.InvariantCulture);
            }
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
