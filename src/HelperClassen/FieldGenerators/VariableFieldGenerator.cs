/*
 * Builds property-grid view models for variables by mapping each IMOSVARIABLELIST_TYPE to a field
 * factory inherited from FieldGenerator. For nearly every type the same pair is used: the named
 * field when name is non-null, the ForGrid variant when it is null. Most types become a favorite
 * combo box bound to one FavoriteListType. Material and filler categories get a multi-list combo
 * that resolves the item type per name, numbers and variable texts get their own editors, price
 * tables get an editable list fed by VariableFamilyWerteService, and unknown types are logged and
 * fall back to a string field.
 */
using EnumShare;
using ElementManagerControl.Services.Variables;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using ImosGenPainter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Media;
using WPFFramework;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    /// <summary>
    /// provides methods for generating fields of variables
    /// </summary>
    public class VariableFieldGenerator : FieldGenerator
    {
        #region **fields**
        /// <summary>
        /// Cached family value service, filled on first read of the VariableFamilyWerteService
        /// property, which also shares it through the service locator.
        /// </summary>
        private VariableFamilyWerteService _variableFamilyWerteService;
        /// <summary>
        /// Backing field for TransvarData, created on first read.
        /// </summary>
        private imos.Data.Services.Data.TransvarData _transvarData;
        private imos.MVVMHelper.IMessageBroker _messageBrokerService;
        #endregion

        public bool IsVariableDialog { get; set; }

        /// <summary>
        /// The TransvarDataMem reset only runs while this instance's field is still null. It
        /// therefore happens on the first read per generator, or again after the setter assigns
        /// null; an instance injected through the setter is never reset.
        /// </summary>
        public VariableFamilyWerteService VariableFamilyWerteService
        {
            get 
            { 
                if (_variableFamilyWerteService == null)
                {
                    // TryResolve leaves the field null when no instance is registered, which leads
                    // into the create-and-register branch.
                    imos.MVVMHelper.ServiceLocator.TryResolve(out _variableFamilyWerteService);
                    if (_variableFamilyWerteService == null)
                    {
                        _variableFamilyWerteService = new VariableFamilyWerteService();
                        // Registering globally lets later TryResolve calls, including those from
                        // other generators, get this same instance.
                        imos.MVVMHelper.ServiceLocator.AddGlobal<VariableFamilyWerteService>(_variableFamilyWerteService);
                    }
                    //Every time the variable service is retrieved we want to make sure that the variable transvar mem is reloaded
                    //We cant use the filewatcher because the transvar.dat in maximos has multiple versions depending on the type
                    _variableFamilyWerteService.TransvarDataMem = null;
                }
                return _variableFamilyWerteService;
            }
            set { _variableFamilyWerteService = value; }
        }

        /// <summary>
        /// Created on first read; the setter lets a caller supply its own instance.
        /// </summary>
        public TransvarData TransvarData
        {
            get { return _transvarData ?? (_transvarData = new TransvarData()); }
            set { _transvarData = value; }
        }
        
        /// <summary>
        /// Resolved on first read with Resolve rather than the TryResolve used for the family
        /// service, then cached; there is no setter to inject another broker.
        /// </summary>
        public IMessageBroker MessageBrokerService
        {
            get { return _messageBrokerService ?? (_messageBrokerService = imos.MVVMHelper.ServiceLocator.Resolve<IMessageBroker>()); }
        }

        /// <summary>
        /// returns a field and its viewmodel
        /// </summary>
        /// <param name="name"> name of the field</param>
        /// <param name="type"> defines the type of the field</param>
        /// <param name="data"> the datan wich have the valued for the field</param>
        /// <param name="valueField"> </param>
        /// <returns>A newly created field </returns>
        public BasePropertyViewModel GenerateField(string name, int type, imos.Data.IimosData data, string valueField = null)
        {
            // Casts the raw int to IMOSVARIABLELIST_TYPE without a range check. Any value with no
            // matching case reaches the default branch, which logs it and builds a string field;
            // an int equal to GS_NUM yields the numeric field.
            return GenerateField(name, (IMOSVARIABLELIST_TYPE)type, data, valueField);
        }

        #region **period private methods**

        /// <summary>
        /// generates a field for the property grid and its viewmodel
        /// </summary>
        /// <param name="name"> name of the field</param>
        /// <param name="type"> defines the type of the field</param>
        /// <param name="data"> the datan wich have the valued for the field</param>
        /// <param name="valueField"> </param>
        /// <returns>A newly created field </returns>
        private BasePropertyViewModel GenerateField(string name, IMOSVARIABLELIST_TYPE type, imos.Data.IimosData data, string valueField = null)
        {
            BasePropertyViewModel field = null;
            // The switch only picks a factory and its favorite list or lists; the fields
            // themselves come from the FieldGenerator methods.
            switch (type)
            {
                // Plain character variables are edited as free text.
                case IMOSVARIABLELIST_TYPE.GS_CHAR:
                    field = name != null ? GenerateFieldString(name, data, valueField) : GenerateFieldStringForGrid(name, data, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_PAR_DIST:
                    // Spacing variables select from FAVLIST_SPACING. The single-list cases that
                    // follow use the same pattern, and only the FavoriteListType differs.
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_SPACING, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_SPACING, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_MATHPAIT:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_MATERIAL, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_MATERIAL, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_COLOR:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_COLOR, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_COLOR, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_MATLCTG0:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_MATCAT, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_MATCAT, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_MATCTG0:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_MATSUBCAT, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_MATSUBCAT, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_MATCTG:
                    // Material categories draw on five favorite lists at once; the two delegates
                    // below decide, per value, which list an entry belongs to.
                    field = name != null ? GenerateFieldFavoriteMultipleEditableComboBox(name, data, new List<FavoriteListType> { FavoriteListType.FAVLIST_MATSTR, FavoriteListType.FAVLIST_MATTEXTUR, FavoriteListType.FAVLIST_MATLCTG, FavoriteListType.FAVLIST_MATCATEGORY, FavoriteListType.FAVLIST_MAT_GROUP }, valueField)
                        : GenerateFieldFavoriteMultipleEditableComboBoxForGrid(name, data, new List<FavoriteListType> { FavoriteListType.FAVLIST_MATSTR, FavoriteListType.FAVLIST_MATTEXTUR, FavoriteListType.FAVLIST_MATLCTG, FavoriteListType.FAVLIST_MATCATEGORY, FavoriteListType.FAVLIST_MAT_GROUP }, valueField);
                    (field as FavoriteComboBoxPropertyViewModel).GetDataFunc = _data =>
                        {
                            // Asks BodenVariableHandler which item type the data selects and keeps
                            // the left side of the HistoryTranslation pair; when none is found,
                            // the function returns null.
                            var selectedItemType = HistoryTranslation.GetLeft(new BodenVariableHandler().GetSelectedItemType(_data));
                            object ret = null;
                            if (selectedItemType != null)
                            {
                                ret = (int)selectedItemType.Value;
                            }
                            return ret;
                        };
                    (field as FavoriteMultipleComboBoxPropertyViewModel).GetFavoriteTypeByName = n =>
                    {
                        // Same lookup keyed by an entry name, but a missing type yields 0 instead
                        // of null because this delegate returns an int.
                        var selectedItemType = HistoryTranslation.GetLeft(new BodenVariableHandler().GetSelectedItemType(n));
                        var ret = 0;
                        if (selectedItemType != null)
                        {
                            ret = (int)selectedItemType.Value;
                        }
                        return ret;
                    };
                    break;
                case IMOSVARIABLELIST_TYPE.GS_PT_GRAPHIC:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_DRAWSTYLE, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_DRAWSTYLE, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_PT_MATERIAL:
                    // Connection variables use FAVLIST_CONNECTION, and the favorites feature is
                    // switched off on the created view model right afterwards.
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_CONNECTION, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_CONNECTION, valueField);
                    (field as FavoriteComboBoxPropertyViewModel).FavoritesEnabled = false;
                    break;
                case IMOSVARIABLELIST_TYPE.GS_EDGETRTP:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_INTERSPACER, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_INTERSPACER, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_FILGAP:
                    // Filler variables combine two favorite lists; unlike GS_MATCTG, their type
                    // lookups go through TuerVariableHandler.
                    field = name != null ? GenerateFieldFavoriteMultipleEditableComboBox(name, data, new List<FavoriteListType> { FavoriteListType.FAVLIST_FILMAT, FavoriteListType.FAVLIST_FIL }, valueField)
                        : GenerateFieldFavoriteMultipleEditableComboBoxForGrid(name, data, new List<FavoriteListType> { FavoriteListType.FAVLIST_FILMAT, FavoriteListType.FAVLIST_FIL }, valueField);
                    (field as FavoriteComboBoxPropertyViewModel).GetDataFunc = _data =>
                    {
                        // Returns the resolved item type as an int, or null when
                        // TuerVariableHandler finds none.
                        var selectedItemType = HistoryTranslation.GetLeft(new TuerVariableHandler().GetSelectedItemType(_data));
                        object ret = null;
                        if (selectedItemType != null)
                        {
                            ret = (int)selectedItemType.Value;
                        }
                        return ret;
                    };
                    (field as FavoriteMultipleComboBoxPropertyViewModel).GetFavoriteTypeByName = n =>
                    {
                        // Name-based variant of the same lookup; 0 when no type is found.
                        var selectedItemType = HistoryTranslation.GetLeft(new TuerVariableHandler().GetSelectedItemType(n));
                        var ret = 0;
                        if (selectedItemType != null)
                        {
                            ret = (int)selectedItemType.Value;
                        }
                        return ret;
                    };
                    break;
                case IMOSVARIABLELIST_TYPE.GS_CfgWhList:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_BRACKETWOOD, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_BRACKETWOOD, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_CfgLgWhList:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_BRACKETWOODFOOT, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_BRACKETWOODFOOT, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_WALLST_CFG:
                    // GS_WALLST_CFG, GS_CRNRCENT and GS_LINETP all map to FAVLIST_CORNERCENTER,
                    // and GS_SILL_SHAPE shares FAVLIST_DRAWSTYLE with GS_PT_GRAPHIC, so each group
                    // draws on the same favorites.
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_CORNERCENTER, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_CORNERCENTER, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_SILL_SHAPE:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_DRAWSTYLE, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_DRAWSTYLE, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_ST_SHELF:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_CARGOSTACK, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_CARGOSTACK, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_CRNRCENT:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_CORNERCENTER, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_CORNERCENTER, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_LINETP:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_CORNERCENTER, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_CORNERCENTER, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_IOCELL:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_WINDOWSILL, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_WINDOWSILL, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_SILLPROT:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_SILLPROTECT, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_SILLPROTECT, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_PRIZTAB:
                    {
                        // Name of the variable whose family values fill the list: Fuer_Var for an
                        // ITransvar, Name for an IImos, and empty for any other data.
                        var varName = string.Empty;
                        if (data is ITransvar)
                        {
                            varName = (data as ITransvar).Fuer_Var;
                        }
                        else if (data is IImos)
                        {
                            varName = (data as IImos).Name;
                        }
                        // The delegate captures varName and reads the VariableFamilyWerteService
                        // property only when it is invoked, so each call fetches a fresh list
                        // instead of one snapshot taken here.
                        Func<ObservableCollection<DataListElement>> func = () => new ObservableCollection<DataListElement>(VariableFamilyWerteService.GetWerteCombinedWithTransvarDataList(varName));
                        // Unlike the favorite cases, this field offers the family values of
                        // varName rather than a favorite list.
                        field = name != null ? GenerateEditableFieldListSimple(name, data, func, valueField) : GenerateEditableFieldListSimpleForGrid(name, data, func, valueField);
                    }
                    break;
                case IMOSVARIABLELIST_TYPE.GS_SURFACE_LIGHTNESS:
                    // Maps to FAVLIST_DRAWER, the only favorite type for which
                    // LegacyFavoriteHandler opens a dialog.
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_DRAWER, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_DRAWER, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_MOSQ:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_MOSQUITONET, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_MOSQUITONET, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_FRAMESTP:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_JOINERGROUP, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_JOINERGROUP, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_DIVIDER:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_PARTITION, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_PARTITION, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_GIRDER:
                                field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_AERIALCROSSMEMBER, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_AERIALCROSSMEMBER, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_INFILL:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_INFILLING, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_INFILLING, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_ANCHORING:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_ANCHOR, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_ANCHOR, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_GRP_EDGE:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_BARGROUP, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_BARGROUP, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_NUM:
                    // Numeric variables get a NumVar text box, and the cast that follows makes an
                    // empty entry count as invalid for this field.
                    field = name != null ? GenerateFieldNumVar(name, data, valueField) : GenerateFieldNumVarForGrid(name, data, valueField);
                    (field as NumVarTextBoxPropertyViewModel).IsEmptyValueValid = false;
                    break;
                case IMOSVARIABLELIST_TYPE.GS_VARTEXT:
                    // Variable texts get their own VarText editor, with no extra settings applied
                    // here.
                    field = name != null ? GenerateFieldVarText(name, data, valueField) : GenerateFieldVarTextForGrid(name, data, valueField);
                    break;
                case IMOSVARIABLELIST_TYPE.GS_ENERGY_RATING:
                    field = name != null ? GenerateFieldFavoriteEditableComboBox(name, data, FavoriteListType.FAVLIST_ENERGY_RATING, valueField) : GenerateFieldFavoriteEditableComboBoxForGrid(name, data, FavoriteListType.FAVLIST_ENERGY_RATING, valueField);
                    break;
                default:
                    // Unknown types are logged with severity X20 before the fallback, so a type
                    // without its own case still returns a usable string field.
                    imosLogging.Log(CoderE.EMGR_81006030, SeverityE.X20, string.Format("VariableFieldGenerator.GenerateField(): Das Feld vom Typ {0} kann nicht erstellt werden", type));
                    //Default: Wert kann nur als String platziert werden
                    field = name != null ? GenerateFieldString(name, data, valueField) : GenerateFieldStringForGrid(name, data, valueField);
                    break;
            }
            // Non-null for every listed type, since each case and the default branch assign a
            // field.
            return field;
        }

        /// <summary>
        /// Renders a preview through MatFarbPrinzipienService for IImos or ITransvar data. The
        /// IImos check comes first, so data implementing both is rendered as IImos, and any other
        /// data raises NotSupportedException.
        /// </summary>
        private ImageSource GetImage(imos.Data.IimosData data)
        {
            ImageSource ret;
            MatFarbPrinzipienService svc = new MatFarbPrinzipienService();
            if (data is IImos)
            {
                ret = svc.RenderImage((data as IImos));
            }
            else if (data is ITransvar)
            {
                ret = svc.RenderImage((data as ITransvar));
            }
            else
            {
                throw new NotSupportedException();
            }
            return ret;
        }
        #endregion

    }
}
