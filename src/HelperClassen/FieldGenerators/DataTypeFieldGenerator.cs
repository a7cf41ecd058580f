/*
 * Turns a connection-attribute data type code into a property-grid view model, and handles the
 * button on the condition fields it builds. GenerateField first turns an int code into the enum,
 * then switches on it. For most types it calls the ForGrid builder when no name is given and the
 * named builder otherwise. Condition fields get their list from GetObjectFilter, plus a button
 * handler that sends a NavigateItemMessage carrying a HistoryTreeCallbackHandler. The callbacks of
 * that handler later reload the field's list and accept or reject the returned name.
 * Value-translation fields are left to derived classes through three abstract members.
 */
using ElementManagerControl.Services.HistoryTree;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Conditions;
using imos.Data.Services.Data;
using imos.MVVMHelper;

using imosLibrary.imos.Translation.Constraints;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using WPFFramework.HelperClassen;
using System.IO;
using System.Windows.Controls.Primitives;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    /// <summary>
    /// Each derived generator supplies its own value-translation source through the abstract
    /// members at the end. The condition lookup helpers below are created lazily and cached per
    /// instance.
    /// </summary>
    public abstract class DataTypeFieldGenerator : FieldGenerator
    {
        public BasePropertyViewModel GenerateField(string name, int type, imos.Data.IimosData data)
        {
            // Codes that are not defined members of the enum fall back to STRING, so an unknown
            // stored code is still shown as a plain text field.
            CONNEXTRAATTR_DATATYPE_ENUM castedType = Enum.IsDefined(typeof(CONNEXTRAATTR_DATATYPE_ENUM), type) ? (CONNEXTRAATTR_DATATYPE_ENUM)Enum.ToObject(typeof(CONNEXTRAATTR_DATATYPE_ENUM), type) : CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_STRING;
            return GenerateField(name, castedType, data);
        }

        /// <summary>
        /// Backing store for ValueTranslationsKey. Derived generators read it while building
        /// value-translation fields, so it has to be set before GenerateField runs for that type;
        /// the docman generator passes it on as the function name.
        /// </summary>
        string _valueTranslationsKey;

        public string ValueTranslationsKey
        {
            get { return _valueTranslationsKey; }
            set { _valueTranslationsKey = value; }
        }

        /// <summary>
        /// A null name selects the ForGrid variant and a non-null name the named variant.
        /// VALUETRANSLATIONS is the exception, since it passes the name straight through. The types
        /// grouped just above the default label return null, and every other type returns the
        /// builder's result.
        /// </summary>
        public virtual BasePropertyViewModel GenerateField(string name, CONNEXTRAATTR_DATATYPE_ENUM type, imos.Data.IimosData data)
        {
            BasePropertyViewModel BasePropertyViewModel = null;

            switch (type)
            {
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_STRING:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS_FREETEXT:
                    // Free-text value translations are shown like ordinary strings, with no list
                    // of options.
                    BasePropertyViewModel = (name == null) ? GenerateFieldStringForGrid(name, data) : GenerateFieldString(name, data);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_BOOL:
                    BasePropertyViewModel = (name == null) ? GenerateFieldBoolForGrid(name, data) : GenerateFieldBool(name, data);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_INT:
                    BasePropertyViewModel = (name == null) ? GenerateFieldIntForGrid(name, data) : GenerateFieldInt(name, data);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFloatForGrid(name, data) : GenerateFieldFloat(name, data);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VALUETRANSLATIONS:
                    BasePropertyViewModel = GenerateFieldValuetranslations(name, data);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FLOAT_MM2INCH2MM:
                    BasePropertyViewModel = (name == null) ? GenerateFieldNumForGrid(name, data, conversion: NumBasePropertyViewModel.CONV_TYPE.InchMm) : GenerateFieldNum(name, data, conversion: NumBasePropertyViewModel.CONV_TYPE.InchMm);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LINDIV:
                    BasePropertyViewModel = (name == null) ? GenerateFieldLinDivStringForGrid(name, data) : GenerateFieldLinDivString(name, data);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DIM:
                    // The DIM list holds the NAME values from section SECT_BT_DIM of the file
                    // named by the IMOSPATH_DIM_DATEI setting. Each value is used as both Name and
                    // Key, so the stored value is the displayed name.
                    IApplicationSettings  appSettings;
                    ServiceLocator.TryResolve(out appSettings);
                    var listToShow = new ObservableCollection<DataListElement>();
                    try
                    {
                        string dimFile = (string)appSettings.GetSetting("IMOSPATH_DIM_DATEI");
                        AkrParser akrParser = new AkrParser();
                        akrParser.FilePath = dimFile;
                        List<string> BTlist = new List<string>(akrParser.ParseValues("SECT_BT_DIM", "NAME"));
                        foreach (var dim in BTlist)
                        {
                            listToShow.Add(new DataListElement() { Name = dim, Key = dim });
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // A failure while resolving the setting, reading the file or parsing it is
                        // only logged. The field below is still built with whatever entries were
                        // added before the failure, possibly none.
                        imosLogging.Log(CoderE.CONTROLS_GENERAL, ex);
                    }
                    BasePropertyViewModel = (name == null) ? GenerateFieldListWithButtonForGrid(name, data, listToShow) : GenerateFieldListWithButton(name, data, listToShow);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_AUTODRAWDIM:
                    // Each favorite type here builds the same editable favorite combo box and
                    // differs only in the FavoriteListType passed. BASE uses the LGTSocket list,
                    // the same list as LGT_SOCKEL further down.
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Dim) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Dim);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LABELLING:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Labelling) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Labelling);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_SIDE:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Side) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Side);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_BOTTOMSHELF:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.BottomShelf) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.BottomShelf);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_TOPSHELF:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.TopShelf) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.TopShelf);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FIXEDSHELF:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.FixedShelf) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.FixedShelf);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_ADJUSTABLESHELF:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.AdjustableShelf) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.AdjustableShelf);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_PARTITION:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Partition) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Partition);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DOOR:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Door) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Door);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_BACKPANEL:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.BackPanel) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.BackPanel);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_FACEFRAME:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.FaceFrame) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.FaceFrame);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DRAWER:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Drawer) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Drawer);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_ARTICLE:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.Article) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.Article);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_BASE:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.LGTSocket) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.LGTSocket);
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_COND:
                    {
                        // Plain conditions fill the list with GetObjectFilter(0). The button
                        // reloads them through FieldTmp_OnButtonClick0.
                        ComboBoxAndButtonPropertyViewModel fieldTmp = (name == null) ? GenerateFieldListWithButtonForGrid(name, data, GetObjectFilter(0)) : GenerateFieldListWithButton(name, data, GetObjectFilter(0));

                        // Registering ties this field's button to a handler that receives the
                        // field as sender, which FieldTmp_OnButtonClick relies on.
                        ButtonClickableEventTracker.Register(fieldTmp,
                            new EventHandler(FieldTmp_OnButtonClick0));
                        BasePropertyViewModel = fieldTmp;
                    }
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_ATTDWG:
                    {
                        // The ATTDWG field is a text box with a file dialog, configured below for
                        // DWG files.
                        TextBoxWithOpenFiledialogPropertyViewModel fieldTmp = (name == null) ? GenerateFieldFileDialogForGrid(name, data) : GenerateFieldFileDialog(name, data);

                        IimosAPIInterface imosService;
                        string initialDir = string.Empty;
                        string attdwgPath;
                        // The initial folder is the AttDWG subfolder of the SYS environment path;
                        // for a SYS value P it becomes Path.Combine(P, "AttDWG"). It stays an
                        // empty string when the service cannot be resolved, the lookup returns a
                        // negative result or the path is blank.
                        if (ServiceLocator.TryResolve(out imosService) && imosService != null && imosService.GetImosEnvSetting("SYS", out attdwgPath) >= 0 && !String.IsNullOrWhiteSpace(attdwgPath))
                        {
                            initialDir = Path.Combine(attdwgPath, "AttDWG");
                        }

                        fieldTmp.InitialDir = initialDir;
                        fieldTmp.MakePathRelative = true;
                        fieldTmp.ExtensionToBeHidden = ".dwg";
                        fieldTmp.Filter = "DWG files (*.dwg)|*.dwg";

                        BasePropertyViewModel = fieldTmp;
                    }
                    break;

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_COND_PART:
                    {
                        // Partial conditions list only principles of the partial type. The handler
                        // passes the same type, so the accept check compares chosen principles
                        // against it.
                        ComboBoxAndButtonPropertyViewModel fieldTmp = (name == null) ? GenerateFieldListWithButtonForGrid(name, data, GetObjectFilter((int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION_PARTIAL)) : GenerateFieldListWithButton(name, data, GetObjectFilter((int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION_PARTIAL));

                        ButtonClickableEventTracker.Register(fieldTmp,
                            new EventHandler(FieldTmp_OnButtonClick10300));
                        BasePropertyViewModel = fieldTmp;
                                                break;
                    }

                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_COND_GROUP:
                    {
                        // Group conditions follow the same pattern as partial ones, using the
                        // group type for both the list and the accept check.
                        ComboBoxAndButtonPropertyViewModel fieldTmp = (name == null) ? GenerateFieldListWithButtonForGrid(name, data, GetObjectFilter((int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION_GROUP)) : GenerateFieldListWithButton(name, data, GetObjectFilter((int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION_GROUP));

                        ButtonClickableEventTracker.Register(fieldTmp,
                            new EventHandler(FieldTmp_OnButtonClick10250));
                        BasePropertyViewModel = fieldTmp;
                        break;
                    }

                // These types get no field. The variable keeps its initial null, so callers
                // receive null for them.
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DATETIME:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT_MM2INCH2MM:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_INT:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_VAR_FLOAT:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_RENDER:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_KONTUR_Q:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DWG:
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG:
                    break;

                // Defined types that no case names become a text field. The position of the
                // default label among the cases does not change which case matches.
                default:
                    BasePropertyViewModel = (name == null) ? GenerateFieldStringForGrid(name, data) : GenerateFieldString(name, data);
                    break;

                // The LGT types each map to their own LGT favorite list; LGT_SOCKEL shares the
                // LGTSocket list with BASE.
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_SOCKEL:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.LGTSocket) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.LGTSocket);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_ARBEITSPLATTE:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.LGTWorktop) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.LGTWorktop);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_LICHTLEISTE:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.LGTLightstrip) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.LGTLightstrip);
                    break;
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LGT_KRANZLEISTE:
                    BasePropertyViewModel = (name == null) ? GenerateFieldFavoriteEditableComboBoxForGrid(name, data, EnumShare.FavoriteListType.LGTSkirtboard) : GenerateFieldFavoriteEditableComboBox(name, data, EnumShare.FavoriteListType.LGTSkirtboard);
                    break;
            }

            return BasePropertyViewModel;
        }

        #region Release COND/COND-PART/COND-GROUP-Buttons

        /// <summary>
        /// Each wrapper fixes one condition type for the shared handler, since an EventHandler only
        /// carries sender and args.
        /// </summary>
        private void FieldTmp_OnButtonClick0(object sender, EventArgs e)
        {
            FieldTmp_OnButtonClick(sender, e, (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION);
        }

        private void FieldTmp_OnButtonClick10250(object sender, EventArgs e)
        {
            FieldTmp_OnButtonClick(sender, e, (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION_GROUP);
        }

        private void FieldTmp_OnButtonClick10300(object sender, EventArgs e)
        {
            FieldTmp_OnButtonClick(sender, e, (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION_PARTIAL);
        }

        /// <summary>
        /// Builds accept and cancel callbacks bound to the clicked field, then asks the message
        /// broker to navigate to the condition tree with them. The sender must be a
        /// ComboBoxAndButtonPropertyViewModel, because both callbacks use cbbAB.
        /// </summary>
        private void FieldTmp_OnButtonClick(object sender, EventArgs e, int condType)
        {
            var cbbAB = sender as ComboBoxAndButtonPropertyViewModel;
            HistoryTreeCallbackHandler cbHandler = new HistoryTreeCallbackHandler();

            // Runs when navigation returns a chosen name. Returning false tells the callback
            // handler that the choice was rejected.
            cbHandler.AcceptCallback = new Predicate<string>(delegate (string value)
            {
                bool returner = true;
                // Items are reloaded before the type check and the selection, so SelectItemByName
                // searches the current list of principles.
                cbbAB.Items = GetObjectFilter(condType);

                ConditionPrinciple condPrinciple = null;
                // Plain conditions skip the lookup and the type check. Partial and group types
                // load the principle by name so its CondType can be compared.
                if (condType != (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION)
                    condPrinciple = ConditionPrincipleData.Get(value);

                // A principle of another type, for example a group condition chosen for a
                // partial-condition field, shows an information box naming the required type. The
                // callback then returns false instead of selecting the name.
                if (condType != (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION && condPrinciple.CondType != condType)
                {
                    string caption = Translation.Translate(6955, "Filterprinzip");
                    string changedValue = EnumLocalizer.Translate((ConditionPrincipleCondType)condType);
                    string content = String.Format(Translation.Translate(26036, "Bitte wählen Sie eine Bedingung vom Typ \"{0}\"."), changedValue);

                    MessageBoxHelper dlgBox = new MessageBoxHelper(caption, content, MessageBoxImage.Information);
                    dlgBox.ShowOKBox();

                    returner = false;
                }
                else
                {
                    cbbAB.SelectItemByName(value);
                }

                return returner;
            });

            // Cancelling also reloads Items, so the list is refreshed even when nothing was
            // chosen.
            cbHandler.CancelCallback = new Action(delegate ()
            {
                cbbAB.Items = GetObjectFilter(condType);
            });

            NavigateItemMessage msg = new NavigateItemMessage();
            msg.HistoryTreeCallbackHandler = cbHandler;
            msg.CurrentType = EnumShare.SelectedObjItemType.SELECTEDITEM_TYPE_COND_CONDITION;
            // Partial and group conditions send their type in Data; plain conditions leave Data
            // unset.
            if (condType != (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION)
                msg.Data = new List<int>() { condType };
            // The name of the current selection is sent as the starting item, or null when nothing
            // is selected.
            msg.FolderItem = (string)cbbAB.SelectedItem?.Name;
            msg.NewOne = true;

            // Navigate to HistoryTree ...
            IMessageBroker msgBroker;
            // The broker is resolved on every click, and the message is passed to it with
            // TryReceive.
            ServiceLocator.TryResolve(out msgBroker);
            msgBroker.TryReceive(msg);
        }

        #endregion Release COND/COND-PART/COND-GROUP-Buttons

        /// <summary>
        /// Created on first use and reused afterwards; the accept callback uses it to look up
        /// principles by name.
        /// </summary>
        public ConditionPrincipleData ConditionPrincipleData
        {
            get
            {
                if (_conditionPrincipleData == null)
                    _conditionPrincipleData = new ConditionPrincipleData();

                return _conditionPrincipleData;
            }
        }

        /// <summary>
        /// Resolved from the service locator on first access and cached for later translations of
        /// condition type names.
        /// </summary>
        public IEnumLocalizer EnumLocalizer
        {
            get
            {
                if (_enumLocalizer == null)
                {
                    _enumLocalizer = ServiceLocator.Resolve<IEnumLocalizer>();
                }
                return _enumLocalizer;
            }
        }

        ConditionPrincipleData _conditionPrincipleData;
        IEnumLocalizer _enumLocalizer;

        /// <summary>
        /// Each call builds a fresh collection on SqlConnect and converts its result to
        /// DataListElement entries. The plain condition type loads all principles, and any other
        /// value loads only principles of that type.
        /// </summary>
        private ObservableCollection<DataListElement> GetObjectFilter(int condType)
        {
            ConditionPrincipleCollection condPrincipleColl = new ConditionPrincipleCollection(SqlConnect);
            if (condType == (int)ConditionPrincipleCondType.COND_PRINC_TYPE_CONDITION)
            {
                return condPrincipleColl.ConvertToDataList(condPrincipleColl.GetimosDataCollection());
            }
            else
            {
                return condPrincipleColl.ConvertToDataList(condPrincipleColl.GetimosDataCollection(condType));
            }
        }

        /// <summary>
        /// Called for the VALUETRANSLATIONS type with the name as given, null included. valueField
        /// names the data property to bind, and null means the generator's default field.
        /// </summary>
        public abstract WPFFramework.ViewModel.BasePropertyViewModel GenerateFieldValuetranslations(string name, IimosData data, string valueField = null);

        /// <summary>
        /// Read accessor that derived value-translation fields use to get the stored value from
        /// data.
        /// </summary>
        protected abstract string GetValuetranslationsValue(IimosData data, string valueField = null);

        /// <summary>
        /// Write accessor that derived value-translation fields call with the chosen list element.
        /// </summary>
        protected abstract void SetValuetranslationsValue(IimosData data, DataListElement val, string valueField = null);
    }
}
