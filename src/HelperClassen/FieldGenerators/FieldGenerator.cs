using ElementManagerControl.HelperClassen.FieldGenerators.Events;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imosLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using WPFFramework.ViewModel;
using PropertyGridHelperClass = ElementManagerControl.ViewModel.PropertyGridViewModel.PropertyGridHelperClass;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    /// <summary>
    /// Erzeugt ein PropertyValueModel mit den richtigen Daten für die entsprechenden Felder
    /// </summary>
    public class FieldGenerator : IDisposable
    {
        private string _valueField;
        private IimosDataList _dataList;
        private ISQLConnect _sqlConnect;
        private IApplicationSettings _settings;
        private ButtonClickableEventTracker _buttonClickableEventTracker;
        /// <summary>
        /// Records the disposing argument of the last Dispose call. Only a true value leads to
        /// Deinitialize.
        /// </summary>
        protected bool _disposing = false;

        public event DataChangedEventHandler OnDataChanged;
        /// <summary>
        /// Lets derived generators raise the same change event. The setters in this class invoke
        /// OnDataChanged directly instead.
        /// </summary>
        protected void FireOnDataChanged(DataChangedEventArgs e)
        {
            if (OnDataChanged != null)
                OnDataChanged.Invoke(this, e);
        }

        /// <summary>
        /// This is the default property name used by every field generated without its own
        /// valueField, and it is read again each time such a field is accessed.
        /// </summary>
        public string ValueField { get { return _valueField; } set { _valueField = value; } }

        public IFavoriteHandler FavoriteHandler { get; set; }
        public Handler.Constraints.IVarHandler VarHandler { get; set; }

        public IimosDataList DataList
        {
            get
            {
                // TryResolve may leave the field null. In that case every later access tries
                // again, and callers such as GenerateFieldBool must cope with a null list source.
                if (_dataList == null) ServiceLocator.TryResolve(out _dataList);
                return _dataList;
            }
        }

        public ISQLConnect SqlConnect
        {
            get
            {
                // Same lazy lookup as DataList: the connection is cached only once resolution has
                // succeeded.
                if (_sqlConnect == null) ServiceLocator.TryResolve(out _sqlConnect);
                return _sqlConnect;
            }
        }

        public IApplicationSettings Settings
        {
            // Resolved once and then cached for the lifetime of the generator.
            get { return _settings ?? ( _settings = ServiceLocator.Resolve<IApplicationSettings>()); }
        }

        public ButtonClickableEventTracker ButtonClickableEventTracker
        {
            // The tracker is created on first use. Assigning a new tracker does not move
            // registrations made on the previous one, and Deinitialize only clears the current
            // one.
            get { return _buttonClickableEventTracker ?? (_buttonClickableEventTracker = new ButtonClickableEventTracker()); }
            set { _buttonClickableEventTracker = value; }
        }

        #region Kommentarfeld
        /// <summary>
        /// Erzeugt ein Texteingabefeld mit Mehrzeiligkeit für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldStringMultilineForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldStringMultiline<ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridCommentTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld mit Mehrzeiligkeit für deb PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldStringMultiline(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldStringMultiline<ElementManagerControl.ViewModel.PropertyGridViewModelElements.CommentTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld mit Mehrzeiligkeit
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldStringMultiline<T>(string name, IimosData data, string valueField = null) where T : CommentTextBoxPropertyViewModel, new()
        {
            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetCommentTextBoxProperty<T>(name, data,
                GetFuncWrapper(GetStringValue, valueField), SetFuncWrapper<string>(SetStringValue, valueField),
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });

            // valueField is passed as given, which may be null, not the resolved ValueField.
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region Datei Oeffnen Dialog
        /// <summary>
        /// Erzeugt ein Textfeld mit einem Datei-Öffnen-Dialog für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public TextBoxWithOpenFiledialogPropertyViewModel GenerateFieldFileDialogForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldFileDialog<GridTextBoxWithOpenFiledialogPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Textfeld mit einem Datei-Öffnen-Dialog für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public TextBoxWithOpenFiledialogPropertyViewModel GenerateFieldFileDialog(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldFileDialog<TextBoxWithOpenFiledialogPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Textfeld mit einem Datei-Öffnen-Dialog
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public TextBoxWithOpenFiledialogPropertyViewModel GenerateFieldFileDialog<T>(string name, IimosData data, string valueField = null) where T : TextBoxWithOpenFiledialogPropertyViewModel, new()
        {
            var result = (TextBoxWithOpenFiledialogPropertyViewModel)PropertyGridHelperClass.GetTextBoxWithOpenFiledialogProperty<T>(name, data,
                GetFuncWrapper(GetStringValue, valueField), SetFuncWrapper<string>(SetStringValue, valueField),
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });

            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region StringTextFeld
        /// <summary>
        /// Erzeugt ein Texteingabefeld für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public TextBoxPropertyViewModel GenerateFieldStringForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldString<ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public TextBoxPropertyViewModel GenerateFieldString(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldString<TextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public TextBoxPropertyViewModel GenerateFieldString<T>(string name, IimosData data, string valueField = null) where T : TextBoxPropertyViewModel, new()
        {
            var result = (TextBoxPropertyViewModel)PropertyGridHelperClass.GetTextBoxProperty<T>(name, data,
                (_data) => { return GetStringValue(_data, valueField); },
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });

            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region VarTextBox
        /// <summary>
        /// Erzeugt ein Texfeld mit Varfunktionalität für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldVarTextForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldVarText<GridVarTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texfeld mit Varfunktionalität für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldVarText(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldVarText<VarTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texfeld mit Varfunktionalität
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldVarText<T>(string name, IimosData data, string valueField = null) where T : VarTextBoxPropertyViewModel, new()
        {
            var result = (VarTextBoxPropertyViewModel)PropertyGridHelperClass.GetVarTextBoxProperty<T>(name, data,
                (_data) => { return GetStringValue(_data, valueField); },
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });

            // VarHandler is copied into the field at creation. Setting it on the generator later
            // does not update fields that already exist.
            result.VarHandler = VarHandler;

            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region EditableStringComboBox
        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Eigenschaften für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldEditableStringComboBoxForGrid(string name, IimosData data, IEnumerable<string> list, string valueField = null)
        {
            return GenerateFieldEditableStringComboBox<ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridEditableStringComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Eigenschaften für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldEditableStringComboBox(string name, IimosData data, IEnumerable<string> list, string valueField = null)
        {
            return GenerateFieldEditableStringComboBox<EditableStringComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Eigenschaften für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldEditableStringComboBox<T>(string name, IimosData data, IEnumerable<string> list, string valueField = null) where T : EditableStringComboBoxPropertyViewModel, new()
        {
            // The suggestions are plain strings. Whatever text ends up in the box is written
            // through SetStringValue, bounded by the column size.
            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetEditableStringComboBoxProperty<T>(name, data, list,
                (_data) => { return GetStringValue(_data, valueField); },
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });
            
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region LinDivString
        /// <summary>
        /// Erzeugt ein Feld für LinDiv für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldLinDivStringForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldLinDivString<ElementManagerControl.ViewModel.PropertyGridViewModelElements.GridLinDivTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Feld für LinDiv für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldLinDivString(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldLinDivString<LinDivTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Feld für LinDiv
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldLinDivString<T>(string name, IimosData data, string valueField = null) where T : LinDivTextBoxPropertyViewModel, new()
        {
            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetLinDivTextBoxProperty<T>(name, data,
                (_data) => { return GetStringValue(_data, valueField); },
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });
            
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region NullableStringFeld
        /// <summary>
        /// Erzeugt ein Texteingabefeld für Felder, deren Wert NULL werden kann für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNullableStringForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldNullableString<GridTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für Felder, deren Wert NULL werden kann für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNullableString(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldNullableString<TextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für Felder, deren Wert NULL werden kann
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNullableString<T>(string name, IimosData data, string valueField = null) where T : TextBoxPropertyViewModel, new()
        {
            // This uses the same text box and string setter as GenerateFieldString. Null can only
            // reach the data if the view model passes null; typed text, even when empty, is stored
            // as a string.
            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetTextBoxProperty<T>(name, data,
                (_data) => { return GetStringValue(_data, valueField); },
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });

            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region BoolComboBox
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Ja/Nein-Felder für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldBool<GridComboBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Ja/Nein-Felder für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBool(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldBool<ComboBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Ja/Nein-Felder
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBool<T>(string name, IimosData data, string valueField = null) where T : ComboBoxPropertyViewModel, new()
        {
            // The yes/no entries come from the shared BOOL list of the data list service. The
            // selected entry's Index is what SetBoolValue converts back into the stored text.
            var list = DataList.GetList(IMOSDATALIST_TYPE.BOOL);

            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetComboBoxProperty<T>(name, data, list,
                GetFuncWrapper(GetBoolValue, valueField), SetFuncWrapper<DataListElement>(SetBoolValue, valueField));
            
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region BoolListComboBox
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Listen mit "1" oder "0" als Wert für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolListForGrid(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateFieldBoolList<GridComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Listen mit "1" oder "0" als Wert für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolList(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateFieldBoolList<ComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Listen mit "1" oder "0" als Wert
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolList<T>(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null) where T : ComboBoxPropertyViewModel, new()
        {
            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetComboBoxProperty<T>(name, data, list,
                GetFuncWrapper(GetBoolListValue, valueField), SetFuncWrapper<DataListElement>(SetBoolListValue, valueField));
            
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region BoolCheckBox
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Boolean-Felder für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolCheckBoxForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldBoolCheckBox<GridCheckBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Boolean-Felder für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolCheckBox(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldBoolCheckBox<CheckBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für Boolean-Felder
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldBoolCheckBox<T>(string name, IimosData data, string valueField = null) where T : CheckBoxPropertyViewModel, new()
        {
            // The checkbox getter and setter work on bool. Conversion to and from the property's
            // real type happens in GetBoolenValue and SetBoolenValue.
            var result = (BasePropertyViewModel)PropertyGridHelperClass.GetCheckBoxProperty<T>(name, data,
                GetFuncWrapper(GetBoolenValue, valueField), SetFuncWrapper<bool>(SetBoolenValue, valueField));
            
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region IntFeld
        /// <summary>
        /// Erzeugt ein Texteingabefeld für eine Ganzzahl für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldIntForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldInt<GridNumTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für eine Ganzzahl für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldInt(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldInt<NumTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für eine Ganzzahl
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldInt<T>(string name, IimosData data, string valueField = null) where T : NumTextBoxPropertyViewModel, new()
        {
            BasePropertyViewModel result = null;

            // No column-size function is passed, so numeric fields carry no length limit from the
            // column info.
            result = (BasePropertyViewModel)PropertyGridHelperClass.GetNumTextBoxProperty<T>(name, data,
                GetFuncWrapper(GetStringValue, valueField), SetFuncWrapper<string>(SetStringValue, valueField), null);

            if (result != null)
            {
                ((NumTextBoxPropertyViewModel) result).IsInteger = true;
                ((NumTextBoxPropertyViewModel)result).SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                result.SetUniqueId(valueField, data);
            }
           
            return result;
        }
        #endregion

        #region FloatFeld
        /// <summary>
        /// Erzeugt ein Texteingabefeld für einen Fließkommazahl für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldFloatForGrid(string name, IimosData data, string valueField = null)
        {
           return GenerateFieldFloat<GridNumTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für einen Fließkommazahl für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldFloat(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldFloat<NumTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für einen Fließkommazahl
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldFloat<T>(string name, IimosData data, string valueField = null) where T : NumTextBoxPropertyViewModel, new()
        {
            BasePropertyViewModel result = null;

            // The float field shares the string getter and setter with the int field. Parsing into
            // the property's type happens in SetStringValue with the current culture.
            result = (BasePropertyViewModel)PropertyGridHelperClass.GetNumTextBoxProperty<T>(name, data,
                GetFuncWrapper(GetStringValue, valueField), SetFuncWrapper<string>(SetStringValue, valueField), null);

          
            if (result != null)
            {
                ((NumTextBoxPropertyViewModel)result).SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                result.SetUniqueId(valueField, data);
            }

            return result;
        }
        #endregion

        #region NumVar
        /// <summary>
        /// Erzeugt ein Texteingabefeld für eine Zahl mit Varfunktionalität für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNumVarForGrid(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldNumVar<GridNumVarTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für eine Zahl mit Varfunktionalität für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNumVar(string name, IimosData data, string valueField = null)
        {
            return GenerateFieldNumVar<NumVarTextBoxPropertyViewModel>(name, data, valueField);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für eine Zahl mit Varfunktionalität
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNumVar<T>(string name, IimosData data, string valueField = null) where T : NumVarTextBoxPropertyViewModel, new()
        {
            var result = (NumVarTextBoxPropertyViewModel)PropertyGridHelperClass.GetNumVarTextBoxProperty<T>(name, data,
                GetFuncWrapper(GetStringValue, valueField), SetFuncWrapper<string>(SetStringValue, valueField),
                (propertyData) => { return propertyData.GetFieldInfo(valueField ?? ValueField).ColumnSize; },
                NumBasePropertyViewModel.CONV_TYPE.NONE);

            result.VarHandler = VarHandler;
            // Enables LinDiv and descriptor input on top of plain numbers, together with the Var
            // handler assigned above.
            result.IsLinDivValid = true;
            result.IsDescriptorValid = true;

            if (result != null)
            {
                result.SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                result.SetUniqueId(valueField, data);

            }


            return result;
        }
        #endregion

        #region ComboBox

        #region normale Funktionen
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Eigenschaften für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxPropertyViewModel GenerateFieldListForGrid(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateFieldList<GridComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Eigenschaften für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxPropertyViewModel GenerateFieldList(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateFieldList<ComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Eigenschaften für die Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxPropertyViewModel GenerateFieldList<T>(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null) where T : ComboBoxPropertyViewModel, new()
        {
            var result = (ComboBoxPropertyViewModel)PropertyGridHelperClass.GetComboBoxProperty<T>(name, data, list,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));
            result.SetUniqueId(valueField, data);
            return result;
        }
        #endregion

        #region Mit Liste-Functor
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxPropertyViewModel GenerateFieldListForGrid(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateFieldList<GridComboBoxPropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxPropertyViewModel GenerateFieldList(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateFieldList<ComboBoxPropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxPropertyViewModel GenerateFieldList<T>(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null) where T : ComboBoxPropertyViewModel, new()
        {
            var result = (ComboBoxPropertyViewModel)PropertyGridHelperClass.GetComboBoxProperty<T>(name, data, listFn,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));
            result.SetUniqueId(valueField, data);
            return result;
        }
        #endregion

        #endregion ComboBox

        #region EditableComboBox

        #region normale Funktionen
        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="policy">Auswahleinschränkungen</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxPropertyViewModel GenerateEditableFieldListForGrid(string name, IimosData data, IEditableListPolicy policy, string valueField = null)
        {
            return GenerateEditableFieldList<GridEditableComboBoxPropertyViewModel>(name, data, policy, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="policy">Auswahleinschränkungen</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxPropertyViewModel GenerateEditableFieldList(string name, IimosData data, IEditableListPolicy policy, string valueField = null)
        {
            return GenerateEditableFieldList<EditableComboBoxPropertyViewModel>(name, data, policy, valueField);
        }
     
        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="policy">Auswahleinschränkungen</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxPropertyViewModel GenerateEditableFieldList<T>(string name, IimosData data, IEditableListPolicy policy, string valueField = null) where T : EditableComboBoxPropertyViewModel, new()
        {
            var result = (EditableComboBoxPropertyViewModel)PropertyGridHelperClass.GetEditableComboBoxProperty<T>(name, data, policy,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField), null);
            result.SetUniqueId(valueField, data);
            return result;
        }

        #endregion

        #endregion

        #region DatalistEditable
        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox, in welcher in der Einträge der letzten x Listeneinträgen des Feldes hinzugefügt werden
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="policy">Auswahleinschränkungen</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableDataListComboBoxPropertyViewModel GenerateEditableDataListFieldListForGrid(string name, IimosData data, IEditableListPolicy policy, string valueField = null)
        {
            return GenerateEditableDataListFieldList<GridEditableDataListComboBoxPropertyViewModel>(name, data, policy, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox, in welcher in der Einträge der letzten x Listeneinträgen des Feldes hinzugefügt werden
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="policy">Auswahleinschränkungen</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableDataListComboBoxPropertyViewModel GenerateEditableDataListFieldList(string name, IimosData data, IEditableListPolicy policy, string valueField = null)
        {
            return GenerateEditableDataListFieldList<EditableDataListComboBoxPropertyViewModel>(name, data, policy, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare Combobox, in welcher in der Einträge der letzten x Listeneinträgen des Feldes hinzugefügt werden
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="policy">Auswahleinschränkungen</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableDataListComboBoxPropertyViewModel GenerateEditableDataListFieldList<T>(string name, IimosData data, IEditableListPolicy policy, string valueField = null) where T : EditableDataListComboBoxPropertyViewModel, new()
        {
            var result = (EditableDataListComboBoxPropertyViewModel)PropertyGridHelperClass.GetEditableDataListComboBoxProperty<T>(name, data, policy,
                (_data) => { return GetStringValue(_data, valueField); },
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; });

            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region RoComboBox
        /// <summary>
        /// Erzeugt ein Nur-Lese-Combobox-Feld für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public RoComboBoxPropertyViewModel GenerateRoFieldListForGrid(string name, IimosData data, IEnumerable<DataListElement> list, string valueField = null)
        {
            return GenerateRoFieldList<GridRoComboBoxPropertyViewModel>(name, data, list, valueField);
        }
        /// <summary>
        /// Erzeugt ein Nur-Lese-Combobox-Feld für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public RoComboBoxPropertyViewModel GenerateRoFieldList(string name, IimosData data, IEnumerable<DataListElement> list, string valueField = null)
        {
            return GenerateRoFieldList<RoComboBoxPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein Nur-Lese-Feld
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public RoComboBoxPropertyViewModel GenerateRoFieldList<T>(string name, IimosData data, IEnumerable<DataListElement> list, string valueField = null) where T : RoComboBoxPropertyViewModel, new()
        {
            var result = (RoComboBoxPropertyViewModel)PropertyGridHelperClass.GetRoComboBoxProperty<T>(name, data, list,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));
            result.SetUniqueId(valueField, data);
            return result;
        }
        #endregion

        #region EditableComboBoxSimple

        #region Mit Listen-Functor
        /// <summary>
        /// Erzeugt eine bearbeitbare einfach Combobox für das DataGrid (Nur die Labels sind sichtbar)
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxSimplePropertyViewModel GenerateEditableFieldListSimpleForGrid(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateEditableFieldListSimple<GridEditableComboBoxSimplePropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare einfach Combobox für das PropertyGrid (Nur die Labels sind sichtbar)
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxSimplePropertyViewModel GenerateEditableFieldListSimple(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateEditableFieldListSimple<EditableComboBoxSimplePropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Generates an editable field with label content elements only.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type"/> of the created field</typeparam>
        /// <param name="name">The name of the field.</param>
        /// <param name="data">The DataSource of the field.</param>
        /// <param name="listFn">A function to generate the datasource for the combobox itemsource.</param>
        /// <param name="valueField">The valueField for the database.</param>
        /// <returns>Returns the generated field.</returns>
        public EditableComboBoxSimplePropertyViewModel GenerateEditableFieldListSimple<T>(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null) where T : EditableComboBoxSimplePropertyViewModel, new()
        {
            var result = (EditableComboBoxSimplePropertyViewModel)PropertyGridHelperClass.GetEditableComboBoxSimpleProperty<T>(name, data, listFn,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));

            // The resolved field name is copied onto the field as a snapshot taken at creation.
            result.FieldId = valueField ?? ValueField;
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #region Mit Listen
        /// <summary>
        /// Erzeugt eine bearbeitbare einfach Combobox für das DataGrid (Nur die Labels sind sichtbar)
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxSimplePropertyViewModel GenerateEditableFieldListSimpleForGrid(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateEditableFieldListSimple<GridEditableComboBoxSimplePropertyViewModel>(name, data, list, valueField);
        }
        /// <summary>
        /// Erzeugt eine bearbeitbare einfach Combobox für das PropertyGrid (Nur die Labels sind sichtbar)
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxSimplePropertyViewModel GenerateEditableFieldListSimple(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateEditableFieldListSimple<EditableComboBoxSimplePropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt eine bearbeitbare einfach Combobox (Nur die Labels sind sichtbar)
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxSimplePropertyViewModel GenerateEditableFieldListSimple<T>(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null) where T : EditableComboBoxSimplePropertyViewModel, new()
        {
            var result = (EditableComboBoxSimplePropertyViewModel)PropertyGridHelperClass.GetEditableComboBoxSimpleProperty<T>(name, data, list,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));

            // Same snapshot of the field name as in the functor overload.
            result.FieldId = valueField ?? ValueField;
            result.SetUniqueId(valueField, data);

            return result;
        }
        #endregion

        #endregion

        #region Button

        #region ComboBoxMitButton

        #region Mit List-Functor
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxAndButtonPropertyViewModel GenerateFieldListWithButtonForGrid(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateFieldListWithButton<GridComboBoxAndButtonPropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxAndButtonPropertyViewModel GenerateFieldListWithButton(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateFieldListWithButton<ComboBoxAndButtonPropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxAndButtonPropertyViewModel GenerateFieldListWithButton<T>(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null) where T : ComboBoxAndButtonPropertyViewModel, new()
        {
            ComboBoxAndButtonPropertyViewModel result = null;

            result = (ComboBoxAndButtonPropertyViewModel)PropertyGridHelperClass.GetComboBoxAndButtonProperty<T>(name, data, listFn,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));

            // The resolved name is stored on the field itself so that click handlers can tell
            // which data field the button belongs to.
            result.FieldId = valueField ?? ValueField;

            result.SetUniqueId(valueField, data);
            // Registering connects the field's button to the generator-wide OnButtonClick. Without
            // it, clicks on this field would reach no subscriber of the generator.
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            return result;
        }
        #endregion

        #region Mit Listen
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxAndButtonPropertyViewModel GenerateFieldListWithButtonForGrid(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateFieldListWithButton<GridComboBoxAndButtonPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxAndButtonPropertyViewModel GenerateFieldListWithButton(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateFieldListWithButton<ComboBoxAndButtonPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public ComboBoxAndButtonPropertyViewModel GenerateFieldListWithButton<T>(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null) where T : ComboBoxAndButtonPropertyViewModel, new()
        {
            ComboBoxAndButtonPropertyViewModel result = null;

            result = (ComboBoxAndButtonPropertyViewModel)PropertyGridHelperClass.GetComboBoxAndButtonProperty<T>(name, data, list,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));

            result.FieldId = valueField ?? ValueField;

            result.SetUniqueId(valueField, data);
            // Same registration as the functor variant, so both list sources report clicks
            // identically.
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            return result;
        }
        #endregion

        #endregion

        #region EditableComboBoxMitButton

        #region Mit List-Functor
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxAndButtonPropertyViewModel GenerateEditableFieldListWithButtonForGrid(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateEditableFieldListWithButton<GridEditableComboBoxAndButtonPropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxAndButtonPropertyViewModel GenerateEditableFieldListWithButton(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null)
        {
            return GenerateEditableFieldListWithButton<EditableComboBoxAndButtonPropertyViewModel>(name, data, listFn, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="listFn">Listenerzeuger-Funktion für die Auswahleinträge</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxAndButtonPropertyViewModel GenerateEditableFieldListWithButton<T>(string name, IimosData data, Func<ObservableCollection<DataListElement>> listFn, string valueField = null) where T : EditableComboBoxAndButtonPropertyViewModel, new()
        {
            EditableComboBoxAndButtonPropertyViewModel result = null;

            result = (EditableComboBoxAndButtonPropertyViewModel)PropertyGridHelperClass.GetEditableComboBoxAndButtonProperty<T>(name, data, listFn,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));

            result.FieldId = valueField ?? ValueField;

            result.SetUniqueId(valueField, data);
            // The editable variant registers its button the same way, so subscribers cannot tell
            // editable and fixed lists apart by the event.
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            return result;
        }
        #endregion

        #region Mit Listen
        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxAndButtonPropertyViewModel GenerateEditableFieldListWithButtonForGrid(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateEditableFieldListWithButton<GridEditableComboBoxAndButtonPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxAndButtonPropertyViewModel GenerateEditableFieldListWithButton(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null)
        {
            return GenerateEditableFieldListWithButton<EditableComboBoxAndButtonPropertyViewModel>(name, data, list, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und einem Button an der rechten Seite
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="list">Liste der Einträge zur Auswahl</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public EditableComboBoxAndButtonPropertyViewModel GenerateEditableFieldListWithButton<T>(string name, IimosData data, ObservableCollection<DataListElement> list, string valueField = null) where T : EditableComboBoxAndButtonPropertyViewModel, new()
        {
            EditableComboBoxAndButtonPropertyViewModel result = null;

            result = (EditableComboBoxAndButtonPropertyViewModel)PropertyGridHelperClass.GetEditableComboBoxAndButtonProperty<T>(name, data, list,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField));

            result.FieldId = valueField ?? ValueField;

            result.SetUniqueId(valueField, data);
            // Registration for the editable field with a fixed list. It is released only through
            // Deinitialize.
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            return result;
        }
        #endregion

        #endregion

        /// <summary>
        /// Buttons der PropertyValues können jetzt einen Klick registrieren
        /// </summary>
        public event EventHandler OnButtonClick;

        /// <summary>
        /// The sender passed on is the clicked field, not this generator. Subscribers identify the
        /// field through it, for example through its FieldId.
        /// </summary>
        private void field_OnButtonClick(object sender, EventArgs e)
        {
            if (OnButtonClick != null)
                OnButtonClick(sender, e);
        }
        
        
        #endregion Button

        #region Zahlenfeld

        /// <summary>
        /// Erzeugt ein Texteingabefeld für Zahlen für das DataGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <param name="conversion">Art der Umrechnung des Zahlenwerts</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNumForGrid(string name, IimosData data, string valueField = null, NumBasePropertyViewModel.CONV_TYPE conversion = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return GenerateFieldNum<GridNumTextBoxPropertyViewModel>(name, data, valueField, conversion);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für Zahlen für das PropertyGrid
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <param name="conversion">Art der Umrechnung des Zahlenwerts</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNum(string name, IimosData data, string valueField = null, NumBasePropertyViewModel.CONV_TYPE conversion = NumBasePropertyViewModel.CONV_TYPE.NONE)
        {
            return GenerateFieldNum<NumTextBoxPropertyViewModel>(name, data, valueField, conversion);
        }

        /// <summary>
        /// Erzeugt ein Texteingabefeld für Zahlen
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <param name="conversion">Art der Umrechnung des Zahlenwerts</param>
        /// <returns>Ergebnisfeld</returns>
        public BasePropertyViewModel GenerateFieldNum<T>(string name, IimosData data, string valueField = null, NumBasePropertyViewModel.CONV_TYPE conversion = NumBasePropertyViewModel.CONV_TYPE.NONE) where T : NumTextBoxPropertyViewModel, new()
        {
            NumTextBoxPropertyViewModel result = null;

            result = (NumTextBoxPropertyViewModel)PropertyGridHelperClass.GetNumTextBoxProperty<T>(name, data,
                GetFuncWrapper(GetStringValue, valueField), SetFuncWrapper<string>(SetStringValue, valueField), null);

            // The chosen conversion type is stored on the field. Values still reach the data as
            // text through SetStringValue.
            result.ConversionType = conversion;
          
            if (result != null)
            {
                result.SetSeparatorItems(MerkmaleHelper.ConnExtraAttrMerkmaleValueSeparators);
                result.SetUniqueId(valueField, data);
            }

            return result;
        }
        #endregion

        #region Favoritenfelder

        #region Einzelne ausgewählt

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das DataGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="type">Art der Favoritenliste</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteComboBoxPropertyViewModel GenerateFieldFavoriteComboBoxForGrid(string name, IimosData data, EnumShare.FavoriteListType type, string valueField = null)
        {
            return GenerateFieldFavoriteComboBox<GridFavoriteComboBoxPropertyViewModel>(name, data, type, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das PropertyGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="type">Art der Favoritenliste</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteComboBoxPropertyViewModel GenerateFieldFavoriteComboBox(string name, IimosData data, EnumShare.FavoriteListType type, string valueField = null)
        {
            return GenerateFieldFavoriteComboBox<FavoriteComboBoxPropertyViewModel>(name, data, type, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und Favoriteneintrag
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="type">Art der Favoritenliste</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteComboBoxPropertyViewModel GenerateFieldFavoriteComboBox<T>(string name, IimosData data, EnumShare.FavoriteListType type, string valueField = null) where T : FavoriteComboBoxPropertyViewModel, new()
        {
            FavoriteComboBoxPropertyViewModel result = null;
            result = (FavoriteComboBoxPropertyViewModel)PropertyGridHelperClass.GetFavoriteComboBoxProperty<T>(name, data, type,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField), null);
            // FieldId is a snapshot of the name at creation time. Later changes to ValueField do
            // not move it, even though the getter and setter still resolve a null valueField at
            // call time.
            result.FieldId = valueField ?? ValueField;
            result.SetUniqueId(valueField, data);
            // The tracker forwards this field's button clicks to field_OnButtonClick, so they
            // surface as OnButtonClick on the generator. The tracker keeps the registration until
            // Deinitialize unregisters everything.
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            // The handler reference is copied when the field is built. Assigning FavoriteHandler
            // on the generator afterwards does not reach fields that already exist.
            result.FavoriteHandler = FavoriteHandler;

            return result;
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das DataGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="type">Art der Favoritenliste</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteEditableComboBoxPropertyViewModel GenerateFieldFavoriteEditableComboBoxForGrid(string name, IimosData data, EnumShare.FavoriteListType type, string valueField = null)
        {
            return GenerateFieldFavoriteEditableComboBox<GridFavoriteEditableComboBoxPropertyViewModel>(name, data, type, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das PropertyGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="type">Art der Favoritenliste</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteEditableComboBoxPropertyViewModel GenerateFieldFavoriteEditableComboBox(string name, IimosData data, EnumShare.FavoriteListType type, string valueField = null)
        {
            return GenerateFieldFavoriteEditableComboBox<FavoriteEditableComboBoxPropertyViewModel>(name, data, type, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und Favoriteneintrag
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="type">Art der Favoritenliste</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteEditableComboBoxPropertyViewModel GenerateFieldFavoriteEditableComboBox<T>(string name, IimosData data, EnumShare.FavoriteListType type, string valueField = null) where T : FavoriteEditableComboBoxPropertyViewModel, new()
        {
            FavoriteEditableComboBoxPropertyViewModel result = null;

            result = (FavoriteEditableComboBoxPropertyViewModel)PropertyGridHelperClass.GetFavoriteEditableComboBoxProperty<T>(name, data, type,
                    GetFuncWrapper(GetListValue, valueField),
                    (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                    (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; },
                    null);

            result.FieldId = valueField ?? ValueField;
            result.SetUniqueId(valueField, data);
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            result.FavoriteHandler = FavoriteHandler;
            // SetUniqueId runs a second time, now with the resolved field name, so the id is built
            // from the real field even when valueField was null.
            result.SetUniqueId(result.FieldId, data);
            return result;
        }

        #endregion

        #region Mehrere ausgewählt

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das DataGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteMultipleComboBoxPropertyViewModel GenerateFieldFavoriteMultipleComboBoxForGrid(string name, IimosData data, List<EnumShare.FavoriteListType> types, string valueField = null)
        {
            return GenerateFieldFavoriteMultipleComboBox<GridFavoriteMultipleComboBoxPropertyViewModel>(name, data, types, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das PropertyGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteMultipleComboBoxPropertyViewModel GenerateFieldFavoriteMultipleComboBox(string name, IimosData data, List<EnumShare.FavoriteListType> types, string valueField = null)
        {
            return GenerateFieldFavoriteMultipleComboBox<FavoriteMultipleComboBoxPropertyViewModel>(name, data, types, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und Favoriteneintrag
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteMultipleComboBoxPropertyViewModel GenerateFieldFavoriteMultipleComboBox<T>(string name, IimosData data, List<EnumShare.FavoriteListType> types, string valueField = null) where T : FavoriteMultipleComboBoxPropertyViewModel, new()
        {
            FavoriteMultipleComboBoxPropertyViewModel result = null;
            result = (FavoriteMultipleComboBoxPropertyViewModel)PropertyGridHelperClass.GetFavoriteMultipleComboBoxProperty<T>(name, data, types,
                GetFuncWrapper(GetListValue, valueField), SetFuncWrapper<DataListElement>(SetListValue, valueField), null);
            // Same creation-time snapshot of the field name as in the single-selection variant.
            result.FieldId = valueField ?? ValueField;
            result.SetUniqueId(valueField, data);
            // Clicks from the multi-selection favourite field go through the same tracker and the
            // same generator event as all other button fields.
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            result.FavoriteHandler = FavoriteHandler;

            return result;
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das DataGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteMultipleEditableComboBoxPropertyViewModel GenerateFieldFavoriteMultipleEditableComboBoxForGrid(string name, IimosData data, List<EnumShare.FavoriteListType> types, string valueField = null)
        {
            return GenerateFieldFavoriteMultipleEditableComboBox<GridFavoriteMultipleEditableComboBoxPropertyViewModel>(name, data, types, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld für das PropertyGrid und Favoriteneintrag
        /// </summary>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteMultipleEditableComboBoxPropertyViewModel GenerateFieldFavoriteMultipleEditableComboBox(string name, IimosData data, List<EnumShare.FavoriteListType> types, string valueField = null)
        {
            return GenerateFieldFavoriteMultipleEditableComboBox<FavoriteMultipleEditableComboBoxPropertyViewModel>(name, data, types, valueField);
        }

        /// <summary>
        /// Erzeugt ein kombiniertes Eingabefeld und Favoriteneintrag
        /// </summary>
        /// <typeparam name="T">Komponente bzw. Viewmodel für das Eingabefeld</typeparam>
        /// <param name="name">Name des Felds</param>
        /// <param name="data">Datenquelle für das Eingabefeld</param>
        /// <param name="valueField">Name des Datenbankfelds</param>
        /// <returns>Ergebnisfeld</returns>
        public FavoriteMultipleEditableComboBoxPropertyViewModel GenerateFieldFavoriteMultipleEditableComboBox<T>(string name, IimosData data, List<EnumShare.FavoriteListType> types, string valueField = null) where T : FavoriteMultipleEditableComboBoxPropertyViewModel, new()
        {
            FavoriteMultipleEditableComboBoxPropertyViewModel result = null;

            result = (FavoriteMultipleEditableComboBoxPropertyViewModel)PropertyGridHelperClass.GetFavoriteMultipleEditableComboBoxProperty<T>(name, data, types,
                GetFuncWrapper(GetListValue, valueField),
                (_data, newValue) => { SetStringValue(_data, newValue, valueField); },
                (_data) => { return data.GetFieldInfo(valueField ?? ValueField).ColumnSize; },
                null);

            result.FieldId = valueField ?? ValueField;
            result.SetUniqueId(valueField, data);
            ButtonClickableEventTracker.Register(result, field_OnButtonClick);
            result.FavoriteHandler = FavoriteHandler;
            return result;
        }

        #endregion

        #endregion

        #region Functors

        #region Generierte Functors
        /// <summary>
        /// Wrapper für die Get-Funktoren
        /// </summary>
        /// <typeparam name="T">Typ des Getters</typeparam>
        /// <param name="getFunc">Get-Funktion</param>
        /// <param name="valueField">Feldname in der Datenbank</param>
        /// <returns>Funktor mit der richtigen Signatur</returns>
        private Func<IimosData, T> GetFuncWrapper<T>(Func<IimosData, string, T> getFunc, string valueField = null)
        {
            // The lambda captures valueField as given at creation. When it is null, the get
            // functions fall back to _valueField on every call. A field generated without an
            // explicit valueField therefore follows later changes to ValueField, while a field
            // generated with one stays bound to it.
            return (data) => { return getFunc(data, valueField); };
        }

        /// <summary>
        /// Wrapper der Set-Funktoren.
        /// </summary>
        /// <typeparam name="T">Typ des Setter Parameters</typeparam>
        /// <param name="setFunc">Set-Funktion</param>
        /// <param name="valueField">Feldname in der Datenbank</param>
        /// <returns>Einstellungs-Funktion</returns>
        private Action<IimosData, T> SetFuncWrapper<T>(Action<IimosData, T, string> setFunc, string valueField = null)
        {
            // This mirrors GetFuncWrapper. A null valueField is resolved against the current
            // ValueField each time the setter runs, not when the field is created.
            return (data, newValue) => { setFunc(data, newValue, valueField); };
        }
        #endregion

        #region Zusammengefasste Funktoren
        /// <summary>
        /// Prüft, ob der Wert des Feldes Null ist.
        /// </summary>
        /// <param name="data">Die vom Feld bearbeiteten Daten</param>
        /// <param name="valueField">Der Wert, um das Feld zu identifizieren in die Daten (Falls man ModelModding benutzt).</param>
        /// <returns>true, falls der Wert des Feldes Null ist, andernfalls false.</returns>
        protected bool IsValueNull(IimosData data, string valueField = null)
        {
            // This compares the raw property value with null without any conversion. An empty
            // string therefore counts as not null.
            return ReadProperty(data, valueField ?? _valueField).GetValue(data, null) == null;
        }

        /// <summary>
        /// Legt den Wert des Feldes fest, ob dieser Null sein soll.
        /// </summary>
        /// <param name="data">Die vom Feld bearbeiteten Daten</param>
        /// <param name="isNull">true, falls der Wert Null sein soll, andernfalls false.</param>
        /// <param name="valueField">Der Wert, um das Feld zu identifizieren in die Daten (Falls man ModelModding benutzt).</param>
        protected void SetValueNull(IimosData data, bool isNull, string valueField = null)
        {
            // Clearing stores null and un-clearing stores an empty string. The target property
            // must accept a string or a null reference, otherwise SetValue throws.
            var determinedValue = isNull ? null : "";
            ReadProperty(data, valueField ?? _valueField).SetValue(data, determinedValue, null);
        }

        /// <summary>
        /// Holt den Text des Feldes.
        /// </summary>
        /// <param name="data">Die vom Feld bearbeiteten Daten</param>
        /// <param name="valueField">Der Wert, um das Feld zu identifizieren in die Daten (Falls man ModelModding benutzt).</param>
        /// <returns>Den Textwert des Feldes.</returns>
        protected string GetStringValue(IimosData data, string valueField = null)
        {
            string result = null;
            // When a FieldHandler is set, it takes over reading completely and the reflection path
            // is skipped. It receives valueField unresolved, which may be null, not the ValueField
            // fallback.
            if (FieldHandler != null)
                result = FieldHandler.GetStringValue(data, valueField);
            else
            {
                // Convert.ToString turns a null property value into an empty string. Callers
                // therefore cannot tell null from empty through this getter; IsValueNull exists
                // for that.
                result = Convert.ToString(ReadProperty(data, valueField ?? _valueField).GetValue(data, null));
            }
            return result;
        }

        /// <summary>
        /// Legt den Text des Feldes fest.
        /// </summary>
        /// <param name="data">Die vom Feld bearbeiteten Daten</param>
        /// <param name="val">Der Wert, welcher im Feld gesetzt werden soll.</param>
        /// <param name="valueField">Der Wert, um das Feld zu identifizieren in die Daten (Falls man ModelModding benutzt).</param>
        protected void SetStringValue(IimosData data, string val, string valueField = null)
        {
            PropertyInfo property = ReadProperty(data, valueField ?? _valueField);
            // Null is passed through without Convert.ChangeType, because ChangeType cannot turn
            // null into a value type. Non-null text is converted to the property's type with the
            // current culture. For example, "12" becomes 12 for an int property, and "1,5" becomes
            // 1.5 for a double under a German culture. Text that does not parse, including an
            // empty string for a numeric property, throws FormatException before anything is
            // written.
            object convertedVal = (val == null) ? null : Convert.ChangeType(val, property.PropertyType);
            property.SetValue(data, convertedVal, null);
            // The event carries the raw text as entered, not the converted value. It also carries
            // the resolved field name, so listeners see the real property even when valueField was
            // null.
            if (OnDataChanged != null) OnDataChanged.Invoke(this, new DataChangedEventArgs(){Data = data, Value = val, ValueField = valueField ?? _valueField});
        }

        /// <summary>
        /// Legt den Text des Feldes fest, falls dieser nicht Null ist.
        /// </summary>
        /// <param name="data">Die vom Feld bearbeiteten Daten</param>
        /// <param name="val">Der Wert, welcher im Feld gesetzt werden soll.</param>
        /// <param name="valueField">Der Wert, um das Feld zu identifizieren in die Daten (Falls man ModelModding benutzt).</param>
        protected void SetStringNotNullValue(IimosData data, string val, string valueField = null)
        {
            // Null is refused here. It is logged as an error and neither written nor reported, so
            // the previous value remains.
            if (val != null)
            {
                PropertyInfo property = ReadProperty(data, valueField ?? _valueField);
                object convertedVal = (val == null) ? null : Convert.ChangeType(val, property.PropertyType);
                property.SetValue(data, convertedVal, null);
                if (OnDataChanged != null) OnDataChanged.Invoke(this, new DataChangedEventArgs(){Data = data, Value = val, ValueField = valueField ?? _valueField});
            }
            else
                imosLogging.Log(CoderE.GUI, SeverityE.Error, "FieldGenerator.SetStringNotNullValue(): val ist null.");
        }

        /// <summary>
        /// Gets the value of a boolean field.
        /// </summary>
        /// <param name="data">The data with the special value field.</param>
        /// <param name="valueField">The valuefield in the data.</param>
        /// <returns>Returns the boolen value as an integer.</returns>
        protected object GetBoolValue(IimosData data, string valueField = null)
        {
            // The stored value is read as a string only. Any non-string value reaches the
            // converter as null. When the converter yields null, the combo box gets 0 as its
            // selected index.
            return MerkmaleRowItemViewModel.ConvertBoolAttributeValue(ReadProperty(data, valueField ?? _valueField).GetValue(data, null) as string) ?? 0;
        }

        /// <summary>
        /// Sets the boolean value of a field
        /// </summary>
        /// <param name="data">The data of the datarow</param>
        /// <param name="val">The new value of the field.</param>
        /// <param name="valueField">The value field in the data.</param>
        protected void SetBoolValue(IimosData data, DataListElement val, string valueField = null)
        {
            // The list entry's Index, not its Key, is turned back into the stored text. This
            // mirrors GetBoolValue, which hands an index to the combo box. A null selection throws
            // here, because Index is read before any check.
            string boolValue = MerkmaleRowItemViewModel.ConvertBoolAttributeValue(val.Index);
            PropertyInfo property = ReadProperty(data, valueField ?? _valueField);
            property.SetValue(data, Convert.ChangeType(boolValue, property.PropertyType), null);
            if (OnDataChanged != null) OnDataChanged.Invoke(this, new DataChangedEventArgs(){Data = data, Value = boolValue, ValueField = valueField ?? _valueField});
        }

        /// <summary>
        /// Gets the value of a boolean as list value field.
        /// </summary>
        /// <param name="data">The data with the special value field.</param>
        /// <param name="valueField">The valuefield in the data.</param>
        /// <returns>Returns the bool list value as a string.</returns>
        protected object GetBoolListValue(IimosData data, string valueField = null)
        {
            var value = ReadProperty(data, valueField ?? _valueField).GetValue(data, null);
            // Only a boxed true gives "1". False, null, or any non-bool value, including the
            // string "1", all give "0".
            return value is bool && (bool) value ? "1" : "0";
        }

        /// <summary>
        /// Sets the boolean value as list field.
        /// </summary>
        /// <param name="data">The data of the datarow</param>
        /// <param name="val">The new value of the field.</param>
        /// <param name="valueField">The value field in the data.</param>
        protected void SetBoolListValue(IimosData data, DataListElement val, string valueField = null)
        {
            // Only the key exactly "1" (ordinal comparison) means true. Any other key, for example
            // "true" or "01", stores false.
            bool convertedValue = string.Equals(val.Key, "1");
            PropertyInfo property = ReadProperty(data, valueField ?? _valueField);
            property.SetValue(data, Convert.ChangeType(convertedValue, property.PropertyType), null);
            // Unlike the string setters, the event here carries the bool that was stored, not the
            // list key.
            if (OnDataChanged != null) OnDataChanged.Invoke(this, new DataChangedEventArgs(){Data = data, Value = convertedValue, ValueField = valueField ?? _valueField});
        }

        /// <summary>
        /// Gets the value of a boolean field.
        /// </summary>
        /// <param name="data">The data with the special value field.</param>
        /// <param name="valueField">The valuefield in the data.</param>
        /// <returns>Returns the boolen value.</returns>
        protected bool GetBoolenValue(IimosData data, string valueField = null)
        {
            // Convert.ToBoolean maps null to false and parses "True"/"False" text without regard
            // to case. A string such as "1" throws FormatException, so this suits only properties
            // holding bool or numeric values.
            return Convert.ToBoolean(ReadProperty(data, valueField ?? _valueField).GetValue(data, null));
        }

        /// <summary>
        /// sets the boolean value
        /// </summary>
        /// <param name="data">The data of the datarow</param>
        /// <param name="val">The new value of the field.</param>
        /// <param name="valueField">The value field in the data.</param>
        protected void SetBoolenValue(IimosData data, bool val, string valueField = null)
        {
            PropertyInfo property = ReadProperty(data, valueField ?? _valueField);
            // The checkbox value is converted to the property's own type, so a numeric property
            // receives 1 or 0. The event reports this converted value.
            object convertedVal = Convert.ChangeType(val, property.PropertyType);
            property.SetValue(data, convertedVal, null);
            if (OnDataChanged != null) OnDataChanged.Invoke(this, new DataChangedEventArgs(){Data = data, Value = convertedVal, ValueField = valueField ?? _valueField});
        }

        /// <summary>
        /// Der Handler, welcher beim Bearbeiten der Felder benutzt wird.
        /// </summary>
        public ElementManagerControl.HelperClassen.FieldGenerators.FieldHandler.Constraints.IFieldHandler FieldHandler { get; set; }

        /// <summary>
        /// Gets the value of a list field.
        /// </summary>
        /// <param name="data">The data with the special value field.</param>
        /// <param name="valueField">The valuefield in the data.</param>
        /// <returns>Returns the list value as a string.</returns>
        protected string GetListValue(IimosData data, string valueField = null)
        {
            string result = null;
            // Same precedence as GetStringValue: a set FieldHandler answers list reads on its own
            // and gets the unresolved valueField.
            if (FieldHandler != null)
                result = FieldHandler.GetListValue(data, valueField);
            else
            {
                result = Convert.ToString(ReadProperty(data, valueField ?? _valueField).GetValue(data, null));
            }
            return result;
        }

        /// <summary>
        /// Setzt den Wert eines List-Feldes
        /// </summary>
        /// <param name="data">Die Daten</param>
        /// <param name="val">Der neue Wert des Feldes</param>
        /// <param name="valueField">Der Feldwert, um das Feld zu identifizieren in den Daten (Falls man ModelModding benutzt).</param>
        protected void SetListValue(IimosData data, DataListElement val, string valueField = null)
        {
            // A null selection is neither written nor reported through OnDataChanged, so the
            // previous value stays in the data. The message is built inside a lambda, so
            // formatting only happens if trace logging is active.
            if (val == null)
            {
                imosLogging.Log(CoderE.GUI, SeverityE.Trace, () => string.Format("FieldGenerateor.SetListValue(): Der Wert null wird nicht gesetzt {0}.{1}", data.GetType().Name, valueField));

                return;
            }
            
            // Only the Key of the selected list entry is stored, never its display text. It is
            // converted to the property's type, so a key "3" on an int property stores 3 and a
            // non-numeric key throws FormatException.
            string convertedVal = (val == null) ? null : val.Key;
            PropertyInfo property = ReadProperty(data, valueField ?? _valueField);
            property.SetValue(data, Convert.ChangeType(convertedVal, property.PropertyType), null);
            if (OnDataChanged != null) OnDataChanged.Invoke(this, new DataChangedEventArgs() { Data = data, Value = convertedVal, ValueField = valueField ?? _valueField });
        }

        /// <summary>
        /// Sucht die Property an der ValueField-Position in der Datenquelle.
        /// </summary>
        /// <param name="data">Die Daten</param>
        /// <param name="valueField">Der Feldwert, um das Feld zu identifizieren in den Daten (Falls man ModelModding benutzt).</param>
        /// <returns>Die Property in den Daten</returns>
        private PropertyInfo ReadProperty(IimosData data, string valueField)
        {
            // Looks up a public property by its exact name on the runtime type of the data, not on
            // IimosData, so a subclass can supply fields the interface does not declare. A null
            // name makes Type.GetProperty throw ArgumentNullException before the logging below
            // runs.
            PropertyInfo property = data.GetType().GetProperty(valueField);
            if (property == null)
            {
                // An unknown field name is logged as critical and then thrown, so every getter and
                // setter in this class fails loudly instead of silently writing nothing. A
                // misspelt valueField therefore surfaces the first time the grid reads the cell,
                // not when the field is generated.
                var message = string.Format("FieldGenerator.ReadProperty(): The database object {0} has no field called {1}", data.ToString(), valueField);
                imosLogging.Log(CoderE.GUI, SeverityE.Critical, message);
                throw new Exception(message);
            }

            return property;
        }
        #endregion

        #endregion

        ~FieldGenerator()
        {
            _disposing = false;
        }

        public void Dispose()
        {
            // Releases the tracker's button registrations through Deinitialize.
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            // Only a call with true reaches Deinitialize. The finalizer does not go through here
            // and therefore unregisters nothing.
            _disposing = disposing;
            if (_disposing)
            {
                Deinitialize();
            }
        }

        /// <summary>
        /// Derived generators can override this to release their own resources. They should call
        /// the base method so that the button registrations are still removed.
        /// </summary>
        protected virtual void Deinitialize()
        {
            // Nothing is unregistered when no button field was ever created, because the tracker
            // is then never instantiated.
            if (_buttonClickableEventTracker != null)
                _buttonClickableEventTracker.UnregisterAll();
        }
    }
}
