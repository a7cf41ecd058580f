/*
 * Edits one condition-principle record in a property grid, along with its declarations and its
 * list of following conditions. FillPropertyGrid reads the record by name through LoadData and
 * then calls CreateProperties to build the groups; CreateNewData instead prepares a blank record
 * of a given type. The record in _conditions, the filter group, the declaration group and the type
 * combo are held in fields, which the grid callbacks and Save, SaveAs and the type-change rebuild
 * all share. The generic Get/Set overrides check that the field key is a FIELD_ID and the data an
 * IConditionPrinciple, then hand off to private typed helpers. Choosing a new type in the combo
 * rebuilds the filter and declaration groups for that type.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using WPFFramework.ViewModel;
using ConditionPrinciple = imos.Data.Model.Conditions.ConditionPrinciple;
using imos.MVVMHelper;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{

    /// <summary>
    /// Datenmodell für die Properties von Bedingungs-Prinzipien
    /// </summary>
    public class ConditionsPrinciplePropertyGridViewModel : BasePropertyGridViewModel
    {
        #region VARS

        /// <summary>
        /// The record being edited. LoadData and GetMainDataBaseItem create it lazily, and
        /// CreateNewData replaces it. CreateProperties and GetImage dereference it without a null
        /// check, so it must be loaded or created before the grid is built.
        /// </summary>
        protected ConditionPrinciple _conditions;
        /// <summary>
        /// Group of following conditions. Its Save and SaveAs return the condition id that is
        /// written back to _conditions.ConditionId. Save and SaveAs do nothing while this is null.
        /// </summary>
        private ConditionsPrincipleBedingungen _dataFilter;
        /// <summary>
        /// Declaration group, created with the record's name at build time. BedingungenAnpassen
        /// rebuilds it when the type changes.
        /// </summary>
        private ConditionsPrincipleDeclarationCollectionGridViewModel _conditionDeclaration;
        /// <summary>
        /// Kept after FillDefaultSettings so the combo can be disabled there and so
        /// GetComboBoxValue can clear its image on every read.
        /// </summary>
        private ComboBoxPropertyViewModel _comboTyp;
        #endregion

        #region CONSTRUCTOR, INITIALIZER & CLEANUP STUFF

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public ConditionsPrinciplePropertyGridViewModel()
        {
        }

        /// <summary>
        /// Datenmodell initialisieren.
        /// </summary>
        protected override void Initialize()
        {
            // Only delegates to the base. This class sets up no fields of its own here.
            base.Initialize();
        }

        /// <summary>
        /// Aufräumen. Aller Speicher, der allozierbar ist, muss hier freigegeben werden, alle Ereignishandler müssen hier wieder abgerüstet sein.
        /// </summary>
        protected override void Deinitialize()
        {
            // This class attaches no event handlers in its own code, so cleanup is left entirely
            // to the base.
            base.Deinitialize();
        }

        #endregion

        #region PUBLIC MEMBER

        /// <summary>
        /// Refreshes the whole grid for the record with the given name. It clears both header
        /// icons, reads the record, copies its name into the header and rebuilds all property
        /// groups.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            // Altes Icon löschen
            Image1 = null;
            Image2 = null;

            // LoadData reuses an existing record object, so Read overwrites the previously shown
            // record in place rather than creating a second one.
            LoadData(name);

            // The header name is taken only when a record object exists. Otherwise Name keeps its
            // previous value.
            if (_conditions != null)
            {
                Name = _conditions.Name;
            }

            // Must come after LoadData, because every group built here reads _conditions.
            CreateProperties();
        }

        /// <summary>
        /// Builds the grid in a fixed order: default settings, declarations, following conditions,
        /// then the used-by group. The new list is assembled completely before it is swapped in and
        /// announced. _conditions must be non-null here or the declaration step fails.
        /// </summary>
        public void CreateProperties()
        {
            var propList = new ObservableCollection<BasePropertyViewModel>();

            //	Grundeinstellungen
            var defaultGroup = FillDefaultSettings();
            // Header icon for the default-settings group. The image set inside FillDefaultSettings
            // is a separate property.
            defaultGroup.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            propList.Add(defaultGroup);

            // Deklarationen
            _conditionDeclaration = new ConditionsPrincipleDeclarationCollectionGridViewModel(_conditions.Name);
            _conditionDeclaration.CreateDeclarationCollection(_conditions.CondType);
            propList.Add(_conditionDeclaration);

            // Folgende Bedingungen
            _dataFilter = new ConditionsPrincipleBedingungen(_conditions.ConditionId);
            // The filter is built for the current type, with a one-element name list holding only
            // this record's name.
            _dataFilter.CreateFilter(_conditions.CondType, new List<string> { _conditions.Name });
            // Shown expanded so the following conditions are visible without a click.
            _dataFilter.IsExpanded = true;
            propList.Add(_dataFilter);

            // Appends the group listing where this record is used, based on the loaded record.
            AddDbUsedByGroup(propList, _conditions);

            // The previous property set is released only now, right before the finished list
            // replaces it.
            DestroyProperties();

            Properties = propList;
            // PropertyGridVisible is raised as well, so bindings re-evaluate it together with the
            // new list.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }


        /// <summary>
        /// Builds the basic-settings group: the type combo, the comment text box and a trailing
        /// empty row. It also stores the combo in _comboTyp, which later reads of the combo value
        /// rely on.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            var group = new GroupPropertyViewModel
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS)
            };

            //	Typ
            _comboTyp = CreateComboBox(1040, "Typ", FIELD_ID.TYP, _conditions, GetTypeList());

            // Wenn Liste übergeben wird und Einträge enthält ist TYP readonly
            if (Data is List<int>)
            {
                // Only a List<int> in Data can lock the type. For example, Data = new List<int> {
                // 5 } disables the combo, while an empty list or any other object in Data leaves
                // it editable.
                List<int> argIntList = (List<int>)Data;

                if (argIntList.Count > 0)
                {
                    _comboTyp.Enabled = false;
                }
            }
            // The type combo is added first, so it heads the group.
            group.Properties.Add(_comboTyp);

            // Kommentar
            group.Properties.Add(CreateTextBox(1225, "Kommentar", FIELD_ID.COMMENT, _conditions));

            // Empty
            group.Properties.Add(new EmptyPropertyViewModel());

            // The group is returned unattached. The caller sets its icon and adds it to the list.
            return group;
        }

        /// <summary>
        /// Errechnen der Status-Flags
        /// </summary>
        /// <returns>die errechneten Status-Flags</returns>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            // Starts with no flags. Only a loaded record whose Sys is true adds
            // DATA_WRITE_PROTECTED, so a missing record or Sys false yields NONE.
            ContentBaseItemViewModel.StatusFlags newStatus = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_conditions != null)
            {
                if (_conditions.Sys)
                {
                    newStatus |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }

            return newStatus;
        }

        /// <summary>
        /// Writes the edited record back under its current name. The sequence is: drop the old
        /// filter rows, let the filter write new rows and return their id, point the record at that
        /// id and update it, then save the declarations. Nothing happens unless both the record and
        /// the filter group exist.
        /// </summary>
        public void Save()
        {
            if ((_conditions != null) && (_dataFilter != null))
            {
                // A new record has id 0 and nothing stored to remove, so the delete runs only for
                // positive ids. For example, an id of 42 deletes all rows for 42 before the filter
                // writes again.
                if (_conditions.ConditionId > 0)
                {
                    WPFFramework.ViewModel.ConditionsDataFilterViewModel.DeleteAll(_sqlConnect, _conditions.ConditionId);
                }

                // The id returned by the filter's Save can differ from the old one, so it must be
                // stored before Update writes the record.
                _conditions.ConditionId = _dataFilter.Save();
                _conditions.Update();

                if (_conditionDeclaration != null)
                {
                    // Declarations are optional. A missing group skips this step but still
                    // completes the save.
                    _conditionDeclaration.Save();
                }

                // Cleared only after every write above has run, and only when the guarded branch
                // ran.
                DataChanged = false;
            }
        }

        /// <summary>
        /// Stores a copy under a new name. The filter writes its rows through SaveAs and returns
        /// their id, the record takes the new name and is inserted as a new row, and the
        /// declarations are saved under the same name. Unlike Save, nothing is deleted first, so
        /// the rows of the source record remain.
        /// </summary>
        public void SaveAs(string name)
        {
            if ((_conditions != null) && (_dataFilter != null))
            {
                _conditions.ConditionId = _dataFilter.SaveAs();
                // The name must change before Insert, so the new row carries the new name.
                _conditions.Name = name;
                _conditions.Insert();

                if (_conditionDeclaration != null)
                {
                    // The declaration group was created with the old name, so the new name is
                    // passed here explicitly.
                    _conditionDeclaration.SaveAs(name);
                }

                DataChanged = false;
            }
        }

        /// <summary>
        /// ConditionPrinciple löschen
        /// </summary>
        /// <param name="temporary">false = endgülitges Löschen</param>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary = false)
        {
            // Static, so it works without a loaded view model. A null or empty name does nothing.
            // Otherwise the record is read by name, its filter rows are removed if it has an id,
            // and then the record, its declarations and any favourite entry are deleted.
            ConditionPrinciple conditionPrinciple = null;
            if (!string.IsNullOrEmpty(name))
            {
                conditionPrinciple = new ConditionPrinciple(sqlConnect);
                conditionPrinciple.Read(name);
                // A read that finds no stored filter leaves the id at 0, and in that case the
                // filter delete is skipped.
                if (conditionPrinciple.ConditionId != 0)
                {
                    WPFFramework.ViewModel.ConditionsDataFilterViewModel.DeleteAll(sqlConnect, conditionPrinciple.ConditionId);
                }
                // The record and its declarations are deleted by name regardless of whether a
                // filter id was found.
                conditionPrinciple.Delete();
                ConditionPrincipleDeclarationsCollection.Delete(sqlConnect, name);

                IimosFavoriteList service = null;
                // The favourite entry is removed only when a favourites service is registered.
                // Without one, this step is silently skipped.
                if (imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out service))
                {
                    service.RemoveFavourite(EnumShare.FavoriteListType.CONDITION_PRINCIPLE, name);
                }
            }
        }

        /// <summary>
        /// Gives the base class the record to bind against. If none has been loaded yet, an empty
        /// one is created and kept, so the result is never null.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            // Test ob _conditions schon initialisiert ist, wenn nicht leeren Datensatz anlegen
            if (_conditions == null)
            {
                _conditions = new ConditionPrinciple(_sqlConnect);
                // Fills the new record with empty field values, so property bindings have
                // something to read before any data is loaded.
                _conditions.ReadEmptyFields();
            }
            return _conditions;
        }

        /// <summary>
        /// Reads the named record into _conditions, creating the record object only on first use.
        /// Later calls overwrite the same object.
        /// </summary>
        public virtual void LoadData(string name)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionPrinciple(_sqlConnect);
            }
            _conditions.Read(name);
        }

        /// <summary>
        /// Prepares an unsaved record with the given name and type, together with a filter group
        /// that has no stored id. The grid itself is not built here.
        /// </summary>
        public void CreateNewData(string name, int type)
        {
            if (_conditions != null)
            {
                _conditions = null;
            }

            // A fresh record object is always used, so nothing carries over from a previously
            // loaded record.
            _conditions = new ConditionPrinciple(_sqlConnect);
            _conditions.ReadEmptyFields();
            _conditions.Name = name;
            _dataFilter = new ConditionsPrincipleBedingungen(0);
            // The type is set after ReadEmptyFields, so the empty-field read cannot overwrite it.
            _conditions.CondType = type;
        }

        #endregion

        #region PROTECTED/PRIVATE MEMBER

        /// <summary>
        /// Keys for the two editable fields. Each generic callback below accepts only these keys.
        /// </summary>
        private enum FIELD_ID { TYP, COMMENT }

        /// <summary>
        /// Each generic override follows this guard. The key must be a boxed FIELD_ID and the data
        /// must implement IConditionPrinciple, otherwise NotSupportedException is thrown. For
        /// example, passing the int 0 as the key makes the cast yield null, so the call throws.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? filterType = type as FIELD_ID?;
            if (!filterType.HasValue || !(fields is IConditionPrinciple))
            {
                throw new NotSupportedException();
            }

            return GetImage((IConditionPrinciple)fields, filterType.Value);
        }

        /// <summary>
        /// The icon for TYP depends on the CondType of _conditions, and COMMENT has a fixed icon.
        /// The case values match the Index values listed in GetTypeList.
        /// </summary>
        private ImageSource GetImage(IConditionPrinciple principle, FIELD_ID type)
        {
            ImageSource result = null;
            switch (type)
            {
                case FIELD_ID.TYP:
                    {
                        switch (_conditions.CondType)
                        {
                            case 100: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_MATERIAL); break;                                       //	FILTER_FOR_TYPE_material
                            case 20: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_ARTIKEL); break;                                        //	FILTER_FOR_TYPE_item
                            case 101: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PROFIL); break;                                       //	FILTER_FOR_TYPE_profile
                            case 102: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BESCHICHTUNG); break;                                  //	FILTER_FOR_TYPE_coating
                            case 36: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BLENDE); break;                                        //	FILTER_FOR_TYPE_blend
                            case 156: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_RUECKWAND); break;                                     //	FILTER_FOR_TYPE_backwall
                            case 157: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BODEN); break;                                         //	FILTER_FOR_TYPE_bottom
                            case 158: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_KONTUREN); break;                                      //	FILTER_FOR_TYPE_contour
                            case 159: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_ARBEITSPLATTEN); break;                                //	FILTER_FOR_TYPE_worktop
                            case 160: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_KRANZLEISTEN); break;                                  //	FILTER_FOR_TYPE_topping
                            case 161: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_LICHTLEISTEN); break;                                 //	FILTER_FOR_TYPE_lightmolding
                            case 162: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_KORPUSSEITE); break;                                  //	FILTER_FOR_TYPE_body_side
                            case 163: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_SICHTDATENPRINZIP); break;                             //	FILTER_FOR_TYPE_visible_principle
                            case 164: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_TRENNPRINZIPIEN); break;                               //	FILTER_FOR_TYPE_separation_principle
                            case 165: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_TUER); break;                                         //	FILTER_FOR_TYPE_door
                            case 168: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_MASSVARIABLE_KAUFTEILE); break;                       //	FILTER_FOR_TYPE_dimensioncoded_purchase
                            case 170: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_GRIFF); break;                                         //	FILTER_FOR_TYPE_and_choose
                            case 172: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_FERTIGUNGSINFORMATION); break;                         //	FILTER_FOR_TYPE_production_information
                            case 173: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_AUFTRAGSDATEN); break;                                 //	FILTER_FOR_TYPE_order_dates
                            // Types 174 and 466 share the same icon.
                            case 174: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BAUTEILAUSPRAEGUNG); break;                            //	FILTER_FOR_TYPE_template
                            case 178: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_KONSTRUKTIONSREGELN); break;                           //	FILTER_FOR_TYPE_construction_principle
                            case 181: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_SOCKELLEISTEN); break;                                 //	FILTER_FOR_TYPE_baselace
                            case 186: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_NUTVERERBUNG); break;                                  //	FILTER_FOR_TYPE_groove_inheritance
                            case 188: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_FARBPRINZIPIEN); break;                                //	FILTER_FOR_TYPE_color_principle
                            case 198: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BEARBEITUNGSGRUPPEN); break;                           //	FILTER_FOR_TYPE_machining_group
                            case 227: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_NEUE_SCHUBKÄSTEN); break;                             //	FILTER_FOR_TYPE_drawer_csystem
                            case 239: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_FALT_SCHIEBETUEREN); break;                           //	FILTER_FOR_TYPE_foldable_csystem
                            case 262: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_VERBINDER); break;                                    //	FILTER_FOR_TYPE_connector
                            case 263: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_VERBINDUNGSSITUATION); break;                          //	FILTER_FOR_TYPE_connection_situation
                            case 270: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BEARBEITUNGSGRUPPEN_ZUM_VERBINDER); break;           //	FILTER_FOR_TYPE_machining_group_to_connector
                            case 272: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_VERBINDERSET); break;                                 //	FILTER_FOR_TYPE_connector_set
                            case 283: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_GRIFFHOEHEN); break;                                  //	FILTER_FOR_TYPE_dr_high
                            case 466: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_BAUTEILAUSPRAEGUNG); break;                           //	FILTER_FOR_TYPE_cs_part
                            case 10100: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_DESCRIPTOREN); break;                              //	FILTER_FOR_TYPE_dentifier
                            case 10150: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_KONSTRUKTIONSPRINZIP_DESCRIPTOR); break;           //	FILTER_FOR_TYPE_cs_dentifier
                            case 10200: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_AUFTRAG); break;                                //	FILTER_FOR_TYPE_pxm_job
                            case 10250: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_GRUPPE); break;                                //	FILTER_FOR_TYPE_pxm_group
                            case 10300: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_BAUTEIL); break;                                //	FILTER_FOR_TYPE_pxm_part
                            case 10350: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_KANTEN); break;                                 //	FILTER_FOR_TYPE_pxm_edge
                            case 10400: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_PROGRAMM); break;                              //	FILTER_FOR_TYPE_pxm_program
                            case 10500: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_BOHRUNG); break;                                //	FILTER_FOR_TYPE_pxm_drilling
                            case 10520: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_LOCHREIHE); break;                              //	FILTER_FOR_TYPE_pxm_drilling_line
                            case 10540: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_NUT); break;                                   //	FILTER_FOR_TYPE_pxm_groove
                            case 10560: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_SAEGESCHNITT); break;                          //	FILTER_FOR_TYPE_pxm_saw
                            case 10580: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_KREISTASCHE); break;                          //	FILTER_FOR_TYPE_pxm_circular_cavity
                            case 10600: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_RECHTECKTASCHE); break;                       //	FILTER_FOR_TYPE_pxm_rectangular_cavity
                            case 10620: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_TEXT); break;                                 //	FILTER_FOR_TYPE_pxm_text
                            case 10640: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_FRAESUNG); break;                              //	FILTER_FOR_TYPE_pxm_milling
                            case 10660: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_VERLEIMEN); break;                             //	FILTER_FOR_TYPE_pxm_gluing
                            case 10680: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_KAPPEN); break;                               //	FILTER_FOR_TYPE_pxm_cutting
                            case 10700: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_PXM_MESSEN); break;                               //	FILTER_FOR_TYPE_pxm_measuring
                            case 10740: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_FUNKTIONSAUFRUF); break;                           //	FILTER_FOR_TYPE_functioncall

                            // Any CondType not listed above, for example a value not offered in
                            // GetTypeList, falls back to this icon.
                            default: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_MATCAT_DREHWINKEL); break;
                        }
                        break;
                    }
                case FIELD_ID.COMMENT: result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_COND_KOMMENTAR); break;

                // There is no other FIELD_ID, so this branch leaves the result null.
                default: break;
            }

            return result;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? filterType = type as FIELD_ID?;
            if (!filterType.HasValue || !(fields is IConditionPrinciple))
            {
                throw new NotSupportedException();
            }

            return GetStringLength((IConditionPrinciple)fields, filterType.Value);
        }

        /// <summary>
        /// Only COMMENT has a length limit, taken from the size of the Comment column. For any
        /// other key a fatal entry is logged and 0 is returned.
        /// </summary>
        private int GetStringLength(IConditionPrinciple condition, FIELD_ID type)
        {
            int result;
            if (type == FIELD_ID.COMMENT)
            {
                result = condition.GetFieldInfo("Comment").ColumnSize;
            }
            else
            {
                imosLogging.Log(CoderE.PPL_ConditionPrinciple, SeverityE.FATAL, string.Format("ConditionsPrinciplePropertyGridViewModel.GetStringLength(IConditionPrinciple, FIELD_ID): type {0} not implemented, res == 0", type));
                result = 0;
            }
            return result;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            FIELD_ID? filterType = type as FIELD_ID?;
            if (!filterType.HasValue || !(fields is IConditionPrinciple))
            {
                throw new NotSupportedException();
            }

            return GetStringValue((IConditionPrinciple)fields, filterType.Value);
        }

        /// <summary>
        /// Only COMMENT is a text field. Any other key yields an empty string, not null.
        /// </summary>
        private string GetStringValue(IConditionPrinciple condition, FIELD_ID type)
        {
            string result = String.Empty;
            if (type == FIELD_ID.COMMENT)
            {
                result = condition.Comment;
            }
            return result;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? filterType = type as FIELD_ID?;
            if (!filterType.HasValue || !(fields is IConditionPrinciple))
            {
                throw new NotSupportedException();
            }

            return GetComboBoxValue((IConditionPrinciple)fields, filterType.Value);
        }

        /// <summary>
        /// Returns the record's CondType as a boxed int, which the combo matches against each
        /// item's Index. The combo's image is cleared on every read, so _comboTyp must already
        /// exist from FillDefaultSettings.
        /// </summary>
        private object GetComboBoxValue(IConditionPrinciple condition, FIELD_ID type)
        {
            object result = null;
            if (type == FIELD_ID.TYP)
            {
                result = condition.CondType;
            }

            _comboTyp.Image = null;
            return result;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? filterType = type as FIELD_ID?;
            if (!filterType.HasValue || !(fields is IConditionPrinciple))
            {
                throw new NotSupportedException();
            }
            // Passes the new text to the typed setter, which only acts for the COMMENT key.
            if (fields is IConditionPrinciple)
            {
                SetStringValue((IConditionPrinciple)fields, filterType.Value, newValue);
            }
        }

        /// <summary>
        /// Only COMMENT is written. Any other key is ignored without an error.
        /// </summary>
        private void SetStringValue(IConditionPrinciple condition, FIELD_ID type, string newValue)
        {
            if (type == FIELD_ID.COMMENT)
            {
                condition.Comment = newValue;
            }
        }

        /// <summary>
        /// Stores the chosen item's Index as the new CondType and then rebuilds the dependent
        /// groups right away, so the filter and declarations always match the current type.
        /// </summary>
        private void SetComboBoxValue(IConditionPrinciple condition, FIELD_ID type, DataListElement newValue)
        {
            if (type == FIELD_ID.TYP)
            {
                condition.CondType = newValue.Index;
                BedingungenAnpassen();
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? filterType = type as FIELD_ID?;
            if (!filterType.HasValue || !(fields is IConditionPrinciple))
            {
                throw new NotSupportedException();
            }

            // A null selection is ignored, so clearing the combo never changes the type.
            if (newValue != null)
            {
                SetComboBoxValue((IConditionPrinciple)fields, filterType.Value, newValue);
            }
        }

        /// <summary>
        /// Rebuilds the type-dependent groups after a type change. The filter is detached from its
        /// stored id and rebuilt for the new type, and the declarations are rebuilt and then
        /// cleared. Both groups must already exist from CreateProperties.
        /// </summary>
        private void BedingungenAnpassen()
        {
            _dataFilter.ConditionID = 0;
            _dataFilter.CreateFilter(_conditions.CondType, new List<string> { _conditions.Name });
            _conditionDeclaration.CreateDeclarationCollection(_conditions.CondType);
            _conditionDeclaration.DeleteCollection();
        }

        /// <summary>
        /// Lists the selectable condition types. Each Index is the CondType value stored on the
        /// record and matched by GetImage.
        /// </summary>
        private ObservableCollection<DataListElement> GetTypeList()
        {
            var items = new ObservableCollection<DataListElement>
                {
                    new DataListElement() { Index = 20, Name = Translate(1060, "Artikel")},									//	FILTER_FOR_TYPE_item
                    new DataListElement() { Index = 100, Name = Translate(1207, "Material") },								//	FILTER_FOR_TYPE_material
                    new DataListElement() { Index = 101, Name = Translate(5044, "Profil")},							//	FILTER_FOR_TYPE_profile
                    new DataListElement() { Index = 102, Name = Translate(1206, "Beschichtung")},							//	FILTER_FOR_TYPE_coating
                    new DataListElement() { Index = 36, Name = Translate(5865, "Blende")},								//	FILTER_FOR_TYPE_blend
                    new DataListElement() { Index = 156, Name = Translate(461, "Rückwand") },						//	FILTER_FOR_TYPE_backwall
                    new DataListElement() { Index = 157, Name = Translate(5370, "Boden") },						//	FILTER_FOR_TYPE_bottom
                    new DataListElement() { Index = 158, Name = Translate(11530, "Konturen")},						//	FILTER_FOR_TYPE_contour
                    new DataListElement() { Index = 159, Name = Translate(11554, "Arbeitsplatten") },					//	FILTER_FOR_TYPE_worktop
                    new DataListElement() { Index = 160, Name = Translate(11555, "Kranzleisten") },							//	FILTER_FOR_TYPE_topping
                    new DataListElement() { Index = 161, Name = Translate(7471, "Lichtleisten") },						//	FILTER_FOR_TYPE_lightmolding
                    new DataListElement() { Index = 162, Name = Translate(5503, "Korpusseiten") },						//	FILTER_FOR_TYPE_body_side
                    new DataListElement() { Index = 163, Name = Translate(1078, "Sichtdatenprinzipien") },			//	FILTER_FOR_TYPE_visible_principle
                    new DataListElement() { Index = 164, Name = Translate(9279, "Trennprinzipien") },				//	FILTER_FOR_TYPE_separation_principle
                    new DataListElement() { Index = 165, Name = Translate(452, "Tür") },								//	FILTER_FOR_TYPE_door
                    new DataListElement() { Index = 168, Name = Translate(5226, "Massvariable Kaufteile") },	//	FILTER_FOR_TYPE_dimensioncoded_purchase
                    new DataListElement() { Index = 170, Name = Translate(1209, "Griff") },								//	FILTER_FOR_TYPE_and_choose
                    new DataListElement() { Index = 172, Name = Translate(7190, "Fertigungsinformation") },	//	FILTER_FOR_TYPE_production_information
                    new DataListElement() { Index = 173, Name = Translate(7517, "Auftragsdaten") },							//	FILTER_FOR_TYPE_order_dates
                    new DataListElement() { Index = 174, Name = Translate(791, "Bauteilausprägung")},							//	FILTER_FOR_TYPE_template
                    new DataListElement() { Index = 178, Name = Translate(7132, "Konstruktionsregeln")},						//	FILTER_FOR_TYPE_construction_principle
                    new DataListElement() { Index = 181, Name = Translate(19117, "Sockelleisten") },							//	FILTER_FOR_TYPE_baselace
                    new DataListElement() { Index = 186, Name = Translate(5336, "Nutvererbung") },					//	FILTER_FOR_TYPE_groove_inheritance
                    new DataListElement() { Index = 188, Name = Translate(1121, "Farbprinzipien")},						//	FILTER_FOR_TYPE_color_principle
                    new DataListElement() { Index = 198, Name = Translate(5050, "Bearbeitungsgruppen")}, 					//	FILTER_FOR_TYPE_machining_group
                    new DataListElement() { Index = 227, Name = Translate(7984, "Neue Schubkästen") },						//	FILTER_FOR_TYPE_drawer_csystem
                    new DataListElement() { Index = 239, Name = Translate(14055, "Falt-\\Schiebetuer") },						//	FILTER_FOR_TYPE_foldable_csystem
                    new DataListElement() { Index = 262, Name = Translate(1276, "Verbinder") },							//	FILTER_FOR_TYPE_connector
                    new DataListElement() { Index = 263, Name = Translate(5656, "Verbindungssituation") },		//	FILTER_FOR_TYPE_connection_situation
                    new DataListElement() { Index = 270, Name = Translate(10311, "Bearbeitungsgruppen zum Verbinder") },	//	FILTER_FOR_TYPE_machining_group_to_connector
                    new DataListElement() { Index = 272, Name = Translate(4929, "Verbinderset") },						//	FILTER_FOR_TYPE_connector_set
                    new DataListElement() { Index = 283, Name = Translate(5947, "Griffhöhen") },						//	FILTER_FOR_TYPE_dr_high
                    new DataListElement() { Index = 466, Name = Translate(19643, "Production Manager-Bauteil")},			//	FILTER_FOR_TYPE_cs_part
                    new DataListElement() { Index = 10100, Name = Translate(19647, "Descriptoren")},					//	FILTER_FOR_TYPE_dentifier
                    new DataListElement() { Index = 10150, Name = Translate(20028, "Konstruktionsprinzip Descriptoren")},	//	FILTER_FOR_TYPE_cs_dentifier
                    new DataListElement() { Index = 10200, Name = Translate(17509, "PXM-Auftrag")},					//	FILTER_FOR_TYPE_pxm_job
                    new DataListElement() { Index = 10250, Name = Translate(17523, "PXM-Gruppe") },					//	FILTER_FOR_TYPE_pxm_group
                    new DataListElement() { Index = 10300, Name = Translate(17510, "PXM-Bauteil") },					//	FILTER_FOR_TYPE_pxm_part
                    new DataListElement() { Index = 10350, Name = Translate(17528, "PXM-Kante") },					//	FILTER_FOR_TYPE_pxm_edge
                    new DataListElement() { Index = 10400, Name = Translate(17511, "PXM-Programm")},					//	FILTER_FOR_TYPE_pxm_program
                    new DataListElement() { Index = 10500, Name = Translate(17512, "PXM-Bohrung") },				//	FILTER_FOR_TYPE_pxm_drilling
                    new DataListElement() { Index = 10520, Name = Translate(17513, "PXM-Lochreihe") },			//	FILTER_FOR_TYPE_pxm_drilling_line
                    new DataListElement() { Index = 10540, Name = Translate(17514, "PXM-Nut") },						//	FILTER_FOR_TYPE_pxm_groove
                    new DataListElement() { Index = 10560, Name = Translate(17515, "PXM-Sägeschnitt") },					//	FILTER_FOR_TYPE_pxm_saw
                    new DataListElement() { Index = 10580, Name = Translate(17516, "PXM-Kreistasche") },			//	FILTER_FOR_TYPE_pxm_circular_cavity
                    new DataListElement() { Index = 10600, Name = Translate(17517, "PXM-Rechtecktasche") },			//	FILTER_FOR_TYPE_pxm_rectangular_cavity
                    new DataListElement() { Index = 10620, Name = Translate(17518, "PXM-Text") },						//	FILTER_FOR_TYPE_pxm_text
                    new DataListElement() { Index = 10640, Name = Translate(17519, "PXM-Fräsung") },					//	FILTER_FOR_TYPE_pxm_milling
                    new DataListElement() { Index = 10660, Name = Translate(17520, "PXM-Verleimen") },				//	FILTER_FOR_TYPE_pxm_gluing
                    new DataListElement() { Index = 10680, Name = Translate(17521, "PXM-Kappen") },						//	FILTER_FOR_TYPE_pxm_cutting
                    new DataListElement() { Index = 10700, Name = Translate(17522, "PXM-Messen") },					//	FILTER_FOR_TYPE_pxm_measuring
                    new DataListElement() { Index = 10740, Name = Translate(18508, "Funktionsaufruf") }					//	FILTER_FOR_TYPE_functioncall
                };

            // Items are sorted by their translated name, so the display order depends on the
            // language and not on Index.
            return new ObservableCollection<DataListElement>(items.OrderBy(item => item.Name));
        }

        #endregion

    }
}
