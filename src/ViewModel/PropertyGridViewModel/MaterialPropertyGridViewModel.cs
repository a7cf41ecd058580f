/*
 * Shows one material record in a property grid, grouped into basic settings, commercial
 * information, dimensions, machine data, its carrier materials and a group added by
 * AddDbUsedByGroup. FillPropertyGrid reads the record into the shared _material, loads render data
 * for its colour principle and then builds the groups. Each editor is created with a FIELD_ID key
 * that comes back to the Get/Set overrides, which map that key to a Material field. Edits to
 * thickness, grain or colour principle also update the carrier-material group or the preview
 * image. SaveData, SaveAs and DeleteData handle the record and its carrier materials together.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// ViewModel for the PropertyGrid, which displays the data of a material and its carrier
    /// materials (raw materials).
    /// </summary>
    public class MaterialPropertyGridViewModel : RenderDataPropertyGridViewModel
    {
        /// <summary>
        /// Optional list provider from the service locator. It stays null when none is registered,
        /// and then the machine-data group gets no Zerspanbarkeit selector.
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// The record that every editor reads and writes. It is created on the first load or by
        /// GetMainDataBaseItem, and later loads reuse it, so a new name is read into the same
        /// instance.
        /// </summary>
        protected Material _material;
        /// <summary>
        /// Carrier-material group of the current grid. It is set only by CreateProperies when a
        /// material is loaded, and it is updated along with the material on save and on thickness
        /// and grain changes.
        /// </summary>
        private RawMatListPropertyGridExpanderViewModel _rawMatGroup;

        /// <summary>
        /// Types for initiating each field of a material
        /// </summary>
        private enum FIELD_ID
        {
            /// <summary>
            /// Keys handed to the Create* helpers and back to the Get/Set overrides. MASERUNG is
            /// used only by the checkbox methods and ZERSPANBARKEIT by the combo-box methods, so
            /// the string getter returns an empty string for both.
            /// </summary>
            DICKE,
            AUFMASS_X,
            AUFMASS_Y,
            FARBPRINZIP,
            KATEGORIE,
            MASERUNG,
            BEZEICHNUNG1,
            BEZEICHNUNG2,
            HERSTELLER,
            BESTELLNUMMER,
            KOMMENTAR,
            ZERSPANBARKEIT
        }

        public MaterialPropertyGridViewModel()
        {
            // TryResolve leaves _dataList null when no IimosDataList is registered; its only use
            // checks for that.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }

        /// <summary>
        /// Fill data in the propertygrid
        /// </summary>
        /// <param name="name">Name of Database item to be read</param>
        public override void FillPropertyGrid(string name)
        {
            // The record is read first, because the name, the preview image and every group below
            // are built from _material and the render data it loads.
            LoadMaterialData(name);

            if (_material != null)
            {
                Name = _material.Name;
                // The name's maximum length comes from the width of the NAME column.
                NameMaxLength = _material.GetFieldInfo("NAME").ColumnSize;
            }

            Image1 = GetRenderMatImage();
            // A material uses only one preview image; the second is cleared so nothing set before
            // stays visible.
            Image2 = null;

            CreateProperies();
        }

        /// <summary>
        /// Builds the grid as a fresh collection in a fixed order: basic settings, commercial
        /// information, dimensions, machine data, then the carrier materials and the
        /// AddDbUsedByGroup group. The four field groups are built even without a material, so
        /// their headers still show, only empty.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> collection = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel group1 = FillDefaultSettings();
            group1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            collection.Add(group1);

            GroupPropertyViewModel group2 = FillGroupProperty_CommercialInformation();
            group2.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_CALCULATION);
            collection.Add(group2);

            GroupPropertyViewModel group3 = FillGroupProperty_Size();
            group3.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSURFACEDIMENSION_16);
            collection.Add(group3);

            GroupPropertyViewModel group4 = FillGroupProperty_MachineData();
            group4.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMACHININGINFORMATION_16);
            collection.Add(group4);

            // The carrier materials of this material, one row per plate size.
            if (_material != null)
            {
                // A new group is built from the material's name and record on every call that has
                // a material, so the carrier rows belong to the material just loaded.
                _rawMatGroup = new RawMatListPropertyGridExpanderViewModel(_sqlConnect, _material.Name, _material);
                _rawMatGroup.Label = Translate(9373, "Trägermaterialien");
                collection.Add(_rawMatGroup);
            }

            AddDbUsedByGroup(collection, _material);

            // The old properties are torn down before the new collection is assigned. Both
            // Properties and PropertyGridVisible are then announced so the view rebinds.
            DestroyProperties();
            Properties = collection;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// The label and image are always set; the editors are added only when a material is
        /// loaded. Category and colour principle are editable combo boxes backed by favourite
        /// lists, and grain is a checkbox.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel content = new GroupPropertyViewModel();
            content.Label = Translate(19713, "Grundeinstellungen");
            content.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

            if (_material != null)
            {
                content.Properties.Add(CreateFavoriteEditableComboBox(6904, "Kategorie", FIELD_ID.KATEGORIE, _material, FavoriteListType.FAVLIST_MATCAT));
                content.Properties.Add(CreateFavoriteEditableComboBox(9358, "Farbprinzip", FIELD_ID.FARBPRINZIP, _material, FavoriteListType.COLORPRINCIPLES));
                content.Properties.Add(CreateCheckBox(9379, "Maserung", FIELD_ID.MASERUNG, _material));
                // Each group ends with an empty entry, which is added only together with its
                // editors.
                content.Properties.Add(new EmptyPropertyViewModel());
            }

            return content;
        }

        /// <summary>
        /// Adds five free-text fields of the record. The editor labelled Anbieter uses the
        /// HERSTELLER key, which maps to Producer.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_CommercialInformation()
        {
            GroupPropertyViewModel content = new GroupPropertyViewModel();
            content.Label = Translate(19714, "Kaufmännische Informationen");
            content.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_COMMERCIAL_INFORMATION);

            if (_material != null)
            {
                content.Properties.Add(CreateTextBox(9361, "Bestellnummer", FIELD_ID.BESTELLNUMMER, _material));
                content.Properties.Add(CreateTextBox(9359, "Bezeichnung 1", FIELD_ID.BEZEICHNUNG1, _material));
                content.Properties.Add(CreateTextBox(9360, "Bezeichnung 2", FIELD_ID.BEZEICHNUNG2, _material));
                content.Properties.Add(CreateTextBox(10281, "Anbieter", FIELD_ID.HERSTELLER, _material));
                content.Properties.Add(CreateTextBox(9362, "Kommentar", FIELD_ID.KOMMENTAR, _material));
                content.Properties.Add(new EmptyPropertyViewModel());
            }

            return content;
        }

        /// <summary>
        /// Thickness and the x/y allowances are numeric editors converted as lengths. They are read
        /// and written as floats through DataFieldConverter.
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_Size()
        {
            GroupPropertyViewModel content = new GroupPropertyViewModel();
            content.Label = Translate(7584, "Abmessungen");
            content.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KONTUR_VORG);

            if (_material != null)
            {
                content.Properties.Add(CreateNumTextBox(9368, "Dicke", FIELD_ID.DICKE, _material, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                content.Properties.Add(CreateNumTextBox(9375, "Aufmaß x", FIELD_ID.AUFMASS_X, _material, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                content.Properties.Add(CreateNumTextBox(9376, "Aufmaß y", FIELD_ID.AUFMASS_Y, _material, NumBasePropertyViewModel.CONV_TYPE.LENGTH));
                content.Properties.Add(new EmptyPropertyViewModel());
            }

            return content;
        }

        /// <summary>
        /// Needs both a material and the data list. The Zerspanbarkeit choices come from the data
        /// list, and the value stored is the selected element's Key (see SetComboBoxValue).
        /// </summary>
        public GroupPropertyViewModel FillGroupProperty_MachineData()
        {
            GroupPropertyViewModel content = new GroupPropertyViewModel();
            content.Label = Translate(9811, "Maschinendaten");
            content.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_MASCHINENDATEN);

            if (_material != null && _dataList != null)
            {
                content.Properties.Add(CreateComboBox(9370, "Zerspanbarkeit", FIELD_ID.ZERSPANBARKEIT, _material, _dataList.GetList(IMOSDATALIST_TYPE.ZERSPANBARKEIT)));
                content.Properties.Add(new EmptyPropertyViewModel());
            }

            return content;
        }

        /// <summary>
        /// System records (Sys) are reported as write protected.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Starts with no flags. A Sys record gets DATA_WRITE_PROTECTED and nothing else.
            ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_material != null && _material.Sys)
            {
                status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return status;
        }

        /// <summary>
        /// Writes the material in place, and its carrier materials with it.
        /// </summary>
        public void SaveData()
        {
            // Update writes the existing row. The carrier group is saved after the material, and
            // each step is skipped when its object is missing.
            if (_material != null)
            {
                _material.Update();
            }
            if (_rawMatGroup != null)
            {
                _rawMatGroup.Update();
            }
        }

        /// <summary>
        /// Renames the loaded material and inserts it as a new row; from then on this grid edits the
        /// copy.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_material != null)
            {
                // The name is changed before Insert, so the inserted row carries newname; the
                // carrier group is then saved under the same name.
                _material.Name = newname;
                _material.Insert();
            }
            if (_rawMatGroup != null)
            {
                _rawMatGroup.SaveAs(newname);
            }
        }

        /// <summary>
        /// Deletes a material with its carrier materials and removes it from the favourites.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            // With a null or empty name no database rows are deleted. Otherwise the material and
            // its carrier-material collection are removed under the same name, and temporary is
            // passed only to the material delete.
            if (!string.IsNullOrEmpty(name))
            {
                Material.Delete(sqlConnect, name, temporary);
                CMSRawMatCollection.Delete(sqlConnect, name);
            }

            // The favourite entry is removed whenever a favourite list is registered, even when
            // name was empty and nothing was deleted.
            if (ServiceLocator.TryResolve<IimosFavoriteList>(out IimosFavoriteList favoriteList))
            {
                favoriteList.RemoveFavourite(FavoriteListType.MATERIAL, name);
            }
        }

        /// <summary>
        /// The edited material; an empty record when nothing is loaded.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // Creates a record with empty fields on the first request. After that the field groups
            // see a non-null _material and add their editors.
            if (_material == null)
            {
                _material = new Material(_sqlConnect);
                _material.ReadEmptyFields();
            }
            return _material;
        }

        /// <summary>
        /// Read refills the same instance. LoadRenderData then loads the render data for the stored
        /// colour principle before FillPropertyGrid asks GetRenderMatImage for the preview.
        /// </summary>
        public virtual void LoadMaterialData(string name)
        {
            if (_material == null)
            {
                _material = new Material(_sqlConnect);
            }
            _material.Read(name);

            LoadRenderData(_material.Render_Prz);
        }

        #region Set/Get-Methods

        /// <summary>
        /// Shared guard for all Get/Set overrides: the key must be a FIELD_ID and the record a
        /// Material, or NotSupportedException is thrown. For example, a Profil record or an int key
        /// throws before any field is touched.
        /// </summary>
        private static Material CheckFields<T>(IimosData fields, T type, out FIELD_ID fieldId)
        {
            if (!(type is FIELD_ID id) || !(fields is Material))
            {
                throw new NotSupportedException();
            }
            fieldId = id;
            return (Material)fields;
        }

        /// <summary>
        /// Numeric fields are formatted by DataFieldConverter, and text fields are returned as
        /// stored. MASERUNG and ZERSPANBARKEIT have no text form and yield an empty string.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.DICKE:
                    return DataFieldConverter.ConvertToString(material.Thk);
                case FIELD_ID.AUFMASS_X:
                    return DataFieldConverter.ConvertToString(material.CPlusV);
                case FIELD_ID.AUFMASS_Y:
                    return DataFieldConverter.ConvertToString(material.CPlusV_Y);
                case FIELD_ID.FARBPRINZIP:
                    return material.Render_Prz;
                case FIELD_ID.KATEGORIE:
                    return material.MatCat;
                case FIELD_ID.BEZEICHNUNG1:
                    return material.Text;
                case FIELD_ID.BEZEICHNUNG2:
                    return material.OrderId;
                case FIELD_ID.HERSTELLER:
                    return material.Producer;
                case FIELD_ID.BESTELLNUMMER:
                    return material.Bestellung;
                case FIELD_ID.KOMMENTAR:
                    return material.Comment;
            }
            return string.Empty;
        }

        /// <summary>
        /// The maximum length is the width of the matching database column. The numeric, checkbox
        /// and combo-only keys (DICKE, AUFMASS_X/Y, MASERUNG, ZERSPANBARKEIT) return 0.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.FARBPRINZIP:
                    return material.GetFieldInfo("RENDER_PRZ").ColumnSize;
                case FIELD_ID.KATEGORIE:
                    return material.GetFieldInfo("MATCAT").ColumnSize;
                case FIELD_ID.BEZEICHNUNG1:
                    return material.GetFieldInfo("TEXT").ColumnSize;
                case FIELD_ID.BEZEICHNUNG2:
                    return material.GetFieldInfo("ORDERID").ColumnSize;
                case FIELD_ID.HERSTELLER:
                    return material.GetFieldInfo("PRODUCER").ColumnSize;
                case FIELD_ID.BESTELLNUMMER:
                    return material.GetFieldInfo("BESTELLUNG").ColumnSize;
                case FIELD_ID.KOMMENTAR:
                    return material.GetFieldInfo("COMMENT").ColumnSize;
            }
            return 0;
        }

        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            // True only for the MASERUNG key with a nonzero Grain; for example, Grain 0 gives
            // false, and Grain 1 or 2 gives true.
            return fieldId == FIELD_ID.MASERUNG && material.Grain != 0;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Colour principle and category return their stored strings. Zerspanbarkeit returns
            // Class_Cut, the Key stored by SetComboBoxValue.
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.ZERSPANBARKEIT:
                    return material.Class_Cut;
                case FIELD_ID.FARBPRINZIP:
                    return material.Render_Prz;
                case FIELD_ID.KATEGORIE:
                    return material.MatCat;
            }
            return null;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // Called only for its check, so a wrong key or record still throws. Fields without an
            // icon get null.
            CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.KATEGORIE:
                    return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MAT_KATEGORIE);
                case FIELD_ID.FARBPRINZIP:
                    return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_RENDER_FARBEN);
                case FIELD_ID.ZERSPANBARKEIT:
                    return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MASCHDATEN_ZERSP);
                case FIELD_ID.MASERUNG:
                    return ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_SURF_MASCHDATEN_MASERUNG);
            }
            return null;
        }

        /// <summary>
        /// A new thickness is taken over by the carrier materials, a new colour principle renews
        /// the preview image.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            switch (fieldId)
            {
                case FIELD_ID.DICKE:
                    // UpdateH runs after the converter call so the carrier group follows the new
                    // thickness; it is skipped when no carrier group exists.
                    DataFieldConverter.ConvertFloatFromString(newValue, f => material.Thk = f);
                    _rawMatGroup?.UpdateH();
                    break;
                case FIELD_ID.AUFMASS_X:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => material.CPlusV = f);
                    break;
                case FIELD_ID.AUFMASS_Y:
                    DataFieldConverter.ConvertFloatFromString(newValue, f => material.CPlusV_Y = f);
                    break;
                case FIELD_ID.FARBPRINZIP:
                    // The render data must be reloaded for the new principle before
                    // GetRenderMatImage is asked for the preview, the same order FillPropertyGrid
                    // uses.
                    material.Render_Prz = newValue;
                    LoadRenderData(newValue);
                    Image1 = GetRenderMatImage();
                    break;
                case FIELD_ID.KATEGORIE:
                    material.MatCat = newValue;
                    break;
                case FIELD_ID.BEZEICHNUNG1:
                    material.Text = newValue;
                    break;
                case FIELD_ID.BEZEICHNUNG2:
                    material.OrderId = newValue;
                    break;
                case FIELD_ID.HERSTELLER:
                    material.Producer = newValue;
                    break;
                case FIELD_ID.BESTELLNUMMER:
                    material.Bestellung = newValue;
                    break;
                case FIELD_ID.KOMMENTAR:
                    material.Comment = newValue;
                    break;
            }
        }

        /// <summary>
        /// The grain is handed on to the carrier materials.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            if (fieldId == FIELD_ID.MASERUNG)
            {
                // Grain is stored as 1 or 0, and the carrier group's grain column is shown or
                // hidden to match.
                material.Grain = newValue ? 1 : 0;
                if (_rawMatGroup != null)
                {
                    _rawMatGroup.IsGrainVisible = newValue;
                }
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            Material material = CheckFields(fields, type, out FIELD_ID fieldId);
            // A null selection leaves Class_Cut unchanged, and other keys are ignored here.
            if (newValue != null && fieldId == FIELD_ID.ZERSPANBARKEIT)
            {
                material.Class_Cut = newValue.Key;
            }
        }

        #endregion
    }
}
