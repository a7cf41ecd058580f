/*
 * Builds the view models for property-grid rows. Each factory creates one and stores on it the
 * label, the IimosData object and the delegates for reading and writing that object. Depending on
 * the kind of row, it also stores a length getter, an item list or list factory, an enum or
 * favourite source, a checked-state pair or an input mode. Many kinds come in three layers: a
 * generic core constrained to a base view-model type with new(), a named wrapper that fixes the
 * type, and a Grid wrapper that usually passes a null or empty label. The factories store
 * delegates but never call them.
 */
#region Using

using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imos.Translation;
using imosLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

#endregion Using

namespace ElementManagerControl.ViewModel.PropertyGridViewModel {
    /// <summary>
    /// Labels are stored exactly as passed, and no factory here runs them through Translate. A
    /// caller that wants a localised caption translates the text first and passes in the result.
    /// </summary>
    public static class PropertyGridHelperClass {
        /// <summary>
        /// Resolves the message-file service on every call instead of caching it, so a service
        /// registered later is used by the next call. When no service is available the source text
        /// comes back unchanged and the code is ignored, so Translate(7, "Width") then returns
        /// "Width".
        /// </summary>
        public static string Translate(int iMSGCode, string sourceText) {
            IMSGFile MSGFile;
            // The boolean that TryResolve returns is discarded. Only whether MSGFile ends up
            // non-null decides between translating and falling back.
            ServiceLocator.TryResolve<IMSGFile>(out MSGFile);
            if (MSGFile != null) return MSGFile.Translate(iMSGCode, sourceText);
            else return sourceText;
        }

        /// <summary>
        /// This four-delegate overload builds the view model with an object initializer and never
        /// assigns GetLength, so the property keeps the view model's own default. The five-argument
        /// overload further down differs only in also setting GetLength.
        /// </summary>
        public static TextBoxPropertyViewModel GetTextBoxProperty(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc) {
            return new TextBoxPropertyViewModel { Label = name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc };
        }

        /// <summary>
        /// The grid form passes a null label to the generic core. Apart from the label and the
        /// concrete type, it is set up exactly like the named file-dialog text box.
        /// </summary>
        public static GridTextBoxWithOpenFiledialogPropertyViewModel GetGridTextBoxWithOpenFiledialogProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetTextBoxWithOpenFiledialogProperty<GridTextBoxWithOpenFiledialogPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// The named form sends the caller's label through the same generic core with T fixed to
        /// TextBoxWithOpenFiledialogPropertyViewModel itself.
        /// </summary>
        public static TextBoxWithOpenFiledialogPropertyViewModel GetTextBoxWithOpenFiledialogProperty(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetTextBoxWithOpenFiledialogProperty<TextBoxWithOpenFiledialogPropertyViewModel>(name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Shared core for both file-dialog text boxes. The new() constraint lets it create any
        /// subclass of TextBoxWithOpenFiledialogPropertyViewModel, then assign the label, data,
        /// setter, getter and length getter in turn.
        /// </summary>
        public static T GetTextBoxWithOpenFiledialogProperty<T>(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) where T : TextBoxWithOpenFiledialogPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// Built with an object initializer rather than through a generic core, so this helper can
        /// only produce the folder-dialog type itself, never a subclass of it.
        /// </summary>
        public static TextBoxWithSelectFolderDialogPropertyViewModel GetTextBoxWithSelectFolderDialogProperty(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return new TextBoxWithSelectFolderDialogPropertyViewModel { Label = name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetLength = getLengthFunc };
        }

        /// <summary>
        /// Same five assignments as the folder-dialog factory, for the text box with a button.
        /// There is no grid or generic form of this one.
        /// </summary>
        public static TextBoxWithButtonPropertyViewModel GetTextBoxWithButtonProperty(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return new TextBoxWithButtonPropertyViewModel { Label = name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetLength = getLengthFunc };
        }

        /// <summary>
        /// Named formula text box. The grid formula factories below differ in how they fill the
        /// label.
        /// </summary>
        public static FormulaTextBoxPropertyViewModel GetFormulaTextBoxProperty(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return new FormulaTextBoxPropertyViewModel { Label = name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetLength = getLengthFunc };
        }

        /// <summary>
        /// Unlike most Grid factories, which hand a null label to a generic core, the two grid
        /// formula factories set Label to string.Empty. Code that compares the label with null sees
        /// these two differently from the other grid rows.
        /// </summary>
        public static GridFormulaTextBoxPropertyViewModel GetGridFormulaTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return new GridFormulaTextBoxPropertyViewModel { Label = string.Empty, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetLength = getLengthFunc };
        }

        /// <summary>
        /// Does the same assignments as GetGridFormulaTextBoxProperty but creates the CAM grid
        /// formula type. Its name starts with CAM rather than Get, so a search for Get-prefixed
        /// factories misses it.
        /// </summary>
        public static CAMGridFormulaTextBoxPropertyViewModel CAMGetGridFormulaTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return new CAMGridFormulaTextBoxPropertyViewModel { Label = string.Empty, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetLength = getLengthFunc };
        }

        /// <summary>
        /// The grid text box goes through the generic core with a null label. The constraint on
        /// that core proves GridTextBoxPropertyViewModel derives from TextBoxPropertyViewModel.
        /// </summary>
        public static GridTextBoxPropertyViewModel GetGridTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetTextBoxProperty<GridTextBoxPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// The five-argument named overload. It shares its name with the generic core below, so a
        /// call with an explicit type argument binds to the generic method and one without binds
        /// here.
        /// </summary>
        public static TextBoxPropertyViewModel GetTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetTextBoxProperty<TextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Generic text box core. It assigns label, data, setter, getter and length getter on a
        /// fresh T, and both the grid and the named text box wrappers end here.
        /// </summary>
        public static T GetTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) where T : TextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// The named wrapper for the editable string combo box fixes T to the base editable string
        /// type and forwards every argument unchanged.
        /// </summary>
        public static EditableStringComboBoxPropertyViewModel GetEditableStringComboBoxProperty(string Name, IimosData imosData, IEnumerable<string> list, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetEditableStringComboBoxProperty<EditableStringComboBoxPropertyViewModel>(Name, imosData, list, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Core for editable string combo boxes. Unlike the DataListElement combo boxes, it takes a
        /// plain sequence of strings and stores string getter and setter delegates.
        /// </summary>
        public static T GetEditableStringComboBoxProperty<T>(string Name, IimosData imosData, IEnumerable<string> list, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) where T : EditableStringComboBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            // The strings are copied into a new ObservableCollection, so later changes to the
            // caller's sequence do not reach the combo box, and a lazy sequence is enumerated
            // once, here. A null list makes the collection constructor throw ArgumentNullException
            // before any other property is set.
            p.Items = new System.Collections.ObjectModel.ObservableCollection<string>(list);
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// The grid form passes a null name into its own grid-specific generic core rather than the
        /// non-grid one.
        /// </summary>
        public static GridEditableStringComboBoxPropertyViewModel GetGridEditableStringComboBoxProperty(IimosData imosData, IEnumerable<string> list, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetGridEditableStringComboBoxProperty<GridEditableStringComboBoxPropertyViewModel>(null, imosData, list, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Separate core constrained to GridEditableStringComboBoxPropertyViewModel. Its steps are
        /// the same as the non-grid core, in the same order.
        /// </summary>
        public static T GetGridEditableStringComboBoxProperty<T>(string Name, IimosData imosData, IEnumerable<string> list, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) where T : GridEditableStringComboBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            // Copies the list exactly as the non-grid core does, with the same
            // ArgumentNullException on a null list.
            p.Items = new System.Collections.ObjectModel.ObservableCollection<string>(list);
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// This is the grid form even though its name lacks the Grid prefix. The compiler tells it
        /// apart from the named overload because its first parameter is the IimosData object rather
        /// than a string. The length getter is optional and defaults to null.
        /// </summary>
        public static GridCommentTextBoxPropertyViewModel GetCommentTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetCommentTextBoxProperty<GridCommentTextBoxPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Named comment text box. Omitting getLengthFunc passes null through to the core's
        /// GetLength.
        /// </summary>
        public static CommentTextBoxPropertyViewModel GetCommentTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetCommentTextBoxProperty<CommentTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Comment text box core. GetLength may receive null here whenever a wrapper's optional
        /// length argument was left out.
        /// </summary>
        public static T GetCommentTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) where T : CommentTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// Only a named form exists for the comment numeric-variable text box. Its optional length
        /// getter defaults to null, as in the comment text box.
        /// </summary>
        public static CommentNumVarTextBoxPropertyViewModel GetCommentNumVarTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetCommentNumVarTextBoxProperty<CommentNumVarTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Same assignment sequence as the comment text box core, constrained to
        /// CommentNumVarTextBoxPropertyViewModel.
        /// </summary>
        public static T GetCommentNumVarTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) where T : CommentNumVarTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }
        /// <summary>
        /// Grid combo box over a caller-supplied DataListElement collection. The getter returns
        /// object, while the setter receives the chosen DataListElement.
        /// </summary>
        public static GridComboBoxPropertyViewModel GetGridComboBoxProperty(IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetComboBoxProperty<GridComboBoxPropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// The enum list is fetched from ImosEnumHelper on every call, in declaration order.
        /// GetSortedGridComboBoxProperty below is the same except for the sorted fetch.
        /// </summary>
        public static GridComboBoxPropertyViewModel GetGridComboBoxProperty(IimosData imosData, EnumListType enumListType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            // Only the source of the list differs from the collection overload above. Everything
            // after the fetch is the shared generic core.
            var list = ImosEnumHelper.GetEnumList(enumListType);
            return GetComboBoxProperty<GridComboBoxPropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Grid combo box with check boxes. Values are read and written as strings, not as a
        /// selected element.
        /// </summary>
        public static GridComboBoxWithCheckBoxPropertyViewModel GetGridComboBoxWithCheckBoxProperty(IimosData imosData, ObservableCollection<DataListCheckedElement> list, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc) {
            return GetComboBoxWithCheckBoxProperty<GridComboBoxWithCheckBoxPropertyViewModel>(null, imosData, list, getFunc, setFunc);
        }

        public static GridComboBoxWithCheckBoxPropertyViewModel GetGridComboBoxWithCheckBoxProperty(IimosData imosData, ObservableCollection<DataListCheckedElement> list, Action<IimosData, string> setFunc) {
            // This overload has no getter. It passes null as GetFunc, so this factory gives the
            // view model only a way to write the string value.
            return GetComboBoxWithCheckBoxProperty<GridComboBoxWithCheckBoxPropertyViewModel>(null, imosData, list, null, setFunc);
        }

        /// <summary>
        /// Sorted counterpart of the grid enum overload. The list comes from GetSortedEnumList and
        /// the rest of the setup is identical.
        /// </summary>
        public static GridComboBoxPropertyViewModel GetSortedGridComboBoxProperty(IimosData imosData, EnumListType enumListType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            var list = ImosEnumHelper.GetSortedEnumList(enumListType);
            return GetComboBoxProperty<GridComboBoxPropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Named combo box over a caller-supplied collection, going through the same generic core
        /// as the grid form.
        /// </summary>
        public static ComboBoxPropertyViewModel GetComboBoxProperty(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetComboBoxProperty<ComboBoxPropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Named enum combo box. The list is fetched from ImosEnumHelper on each call in
        /// declaration order, then handed to the core.
        /// </summary>
        public static ComboBoxPropertyViewModel GetComboBoxProperty(string name, IimosData imosData, EnumListType enumListType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            var list = ImosEnumHelper.GetEnumList(enumListType);
            return GetComboBoxProperty<ComboBoxPropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Named sorted enum combo box. It differs from the overload above only in calling
        /// GetSortedEnumList.
        /// </summary>
        public static ComboBoxPropertyViewModel GetSortedComboBoxProperty(string name, IimosData imosData, EnumListType enumListType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            var list = ImosEnumHelper.GetSortedEnumList(enumListType);
            return GetComboBoxProperty<ComboBoxPropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Core for combo boxes with a fixed collection. The collection goes straight to Items with
        /// no copy step here, unlike the editable string combo box.
        /// </summary>
        public static T GetComboBoxProperty<T>(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : ComboBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.Items = list;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// Core for the check-box combo box. It takes DataListCheckedElement items with a string
        /// getter and setter, and it accepts a null getter.
        /// </summary>
        public static T GetComboBoxWithCheckBoxProperty<T>(string name, IimosData imosData, ObservableCollection<DataListCheckedElement> list, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc) where T : ComboBoxWithCheckBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.Items = list;
            p.ImosData = imosData;
            p.GetFunc = getFunc;
            p.SetFunc = setFunc;
            return p;

        }

        /// <summary>
        /// Passing a literal null for the list does not compile against this name. Both the
        /// collection overload and this delegate overload accept null and neither is the better
        /// match, so pass a typed value or the intended delegate.
        /// </summary>
        public static GridComboBoxPropertyViewModel GetGridComboBoxProperty(IimosData imosData, Func<ObservableCollection<DataListElement>> listFn, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetComboBoxProperty<GridComboBoxPropertyViewModel>(null, imosData, listFn, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Named form of the list-factory combo box. It forwards the delegate and leaves Items
        /// unassigned.
        /// </summary>
        public static ComboBoxPropertyViewModel GetComboBoxProperty(string name, IimosData imosData, Func<ObservableCollection<DataListElement>> listFn, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetComboBoxProperty<ComboBoxPropertyViewModel>(name, imosData, listFn, getSelectFunc, setSelectFunc);
        }

        public static T GetComboBoxProperty<T>(string name, IimosData imosData, Func<ObservableCollection<DataListElement>> listFn, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : ComboBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            // Only ItemsFn is assigned, not Items. When listFn runs, and how often, is decided by
            // the view model, not by this factory.
            p.ItemsFn = listFn;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// The read-only-style combo box accepts any IEnumerable of DataListElement, so a plain
        /// list or array works without wrapping it in an ObservableCollection.
        /// </summary>
        public static GridRoComboBoxPropertyViewModel GetGridRoComboBoxProperty(IimosData imosData, IEnumerable<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetRoComboBoxProperty<GridRoComboBoxPropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        public static RoComboBoxPropertyViewModel GetRoComboBoxProperty(string name, IimosData imosData, IEnumerable<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetRoComboBoxProperty<RoComboBoxPropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        public static T GetRoComboBoxProperty<T>(string name, IimosData imosData, IEnumerable<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : RoComboBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            // The sequence is passed to Items as given, with no copy step in this core.
            p.Items = list;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        public static EditableComboBoxPropertyViewModel GetEditableComboBoxProperty(string name, IimosData imosData, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, Func<IimosData, int> getLengthFunc = null) {
            // The part type has to go through a constructor argument, so this overload cannot use
            // a new()-constrained generic core. Callers needing a subclass use the policy-based
            // generic overload below.
            return new EditableComboBoxPropertyViewModel(partType) { Label = name, ImosData = imosData, GetSelectFunc = getSelectFunc, SetSelectFunc = setSelectFunc, GetLength = getLengthFunc };
        }

        public static T GetEditableComboBoxProperty<T>(string name, IimosData imosData, IEditableListPolicy policy, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, Func<IimosData, int> getLengthFunc = null) where T : EditableComboBoxPropertyViewModel, new() {
            var p = new T();
            // Init receives the policy before this method assigns label, data or delegates.
            // Anything Init does cannot rely on those being set by this factory.
            p.Init(policy);
            p.Label = name;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            p.GetLength = getLengthFunc;
            return p;
        }

        /// <summary>
        /// Editable data-list combo box core. It stores a string getter and setter instead of the
        /// select pair and calls Init with the policy before the other assignments, as above.
        /// </summary>
        public static T GetEditableDataListComboBoxProperty<T>(string name, IimosData imosData, IEditableListPolicy policy, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) where T : EditableDataListComboBoxPropertyViewModel, new() {
            var p = new T();
            p.Init(policy);
            p.Label = name;
            p.ImosData = imosData;
            p.GetFunc = getFunc;
            p.SetFunc = setFunc;
            p.GetLength = getLengthFunc;
            return p;
        }

        public static VarEditableComboBoxPropertyViewModel GetVarEditableComboBoxProperty(string name, IimosData imosData, EditableComboBoxPropertyViewModel.PARTNAMES_TYPE partType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, Func<IimosData, int> getLengthFunc = null) {
            // Like GetEditableComboBoxProperty, it passes the part type through the constructor
            // and sets the rest in an object initializer.
            return new VarEditableComboBoxPropertyViewModel(partType) { Label = name, ImosData = imosData, GetSelectFunc = getSelectFunc, SetSelectFunc = setSelectFunc, GetLength = getLengthFunc };
        }

        /// <summary>
        /// The grid form of the single-type favourite combo box passes a null name. The optional
        /// favoritesEnabled is forwarded unchanged.
        /// </summary>
        public static GridFavoriteComboBoxPropertyViewModel GetGridFavoriteComboBoxProperty(IimosData imosData, FavoriteListType favoriteType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteComboBoxProperty<GridFavoriteComboBoxPropertyViewModel>(null, imosData, favoriteType, getSelectFunc, setSelectFunc, favoritesEnabled);
        }

        public static FavoriteComboBoxPropertyViewModel GetFavoriteComboBoxProperty(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteComboBoxProperty<FavoriteComboBoxPropertyViewModel>(Name, imosData, favoriteType, getSelectFunc, setSelectFunc, favoritesEnabled);
        }

        /// <summary>
        /// Core for single-type favourite combo boxes, which store a FavoriteListType instead of an
        /// item list.
        /// </summary>
        public static T GetFavoriteComboBoxProperty<T>(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) where T : FavoriteComboBoxPropertyViewModel, new() {
            T p = new T();
            // A null favoritesEnabled leaves the view model's own default in place, while true or
            // false overrides it. For example, favoritesEnabled: false sets FavoritesEnabled to
            // false, and omitting the argument leaves it untouched. The flag is assigned before
            // every other property.
            if (favoritesEnabled.HasValue) p.FavoritesEnabled = favoritesEnabled.Value;
            p.Label = Name;
            p.FavoriteType = favoriteType;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;
        }


        public static FavoriteComboBoxDynamicallyContextMenuPropertyViewModel GetFavoriteComboBoxDynamicallyContextMenuProperty(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) {

            // Reuses the single-type favourite core, whose constraint proves the context-menu type
            // derives from FavoriteComboBoxPropertyViewModel. It gets exactly the same setup.
            return GetFavoriteComboBoxProperty<FavoriteComboBoxDynamicallyContextMenuPropertyViewModel>(Name, imosData, favoriteType, getSelectFunc, setSelectFunc, favoritesEnabled);
        }


        /// <summary>
        /// Named favourite combo box over several favourite types. The types list is forwarded
        /// unchanged.
        /// </summary>
        public static FavoriteMultipleComboBoxPropertyViewModel GetFavoriteMultipleComboBoxProperty(string Name, IimosData imosData, List<FavoriteListType> favoriteTypes, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteMultipleComboBoxProperty<FavoriteMultipleComboBoxPropertyViewModel>(Name, imosData, favoriteTypes, getSelectFunc, setSelectFunc, favoritesEnabled);
        }


        public static GridFavoriteMultipleComboBoxPropertyViewModel GetGridFavoriteMultipleComboBoxProperty(IimosData imosData, List<FavoriteListType> favoriteTypes, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteMultipleComboBoxProperty<GridFavoriteMultipleComboBoxPropertyViewModel>(null, imosData, favoriteTypes, getSelectFunc, setSelectFunc, favoritesEnabled);
        }

        /// <summary>
        /// Same steps as the single-type favourite core, except that the whole FavoriteListType
        /// list goes to FavoriteTypes and no copy is made here.
        /// </summary>
        public static T GetFavoriteMultipleComboBoxProperty<T>(string Name, IimosData imosData, List<FavoriteListType> favoriteTypes, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, bool? favoritesEnabled = default(bool?)) where T : FavoriteMultipleComboBoxPropertyViewModel, new() {
            T p = new T();
            if (favoritesEnabled.HasValue) p.FavoritesEnabled = favoritesEnabled.Value;
            p.Label = Name;
            p.FavoriteTypes = favoriteTypes;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;
        }


        /// <summary>
        /// Editable multi-type favourite combo box. It stores a string getter, a string setter and
        /// an optional length getter in place of the select pair.
        /// </summary>
        public static FavoriteMultipleEditableComboBoxPropertyViewModel GetFavoriteMultipleEditableComboBoxProperty(string Name, IimosData imosData, List<FavoriteListType> favoriteTypes, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteMultipleEditableComboBoxProperty<FavoriteMultipleEditableComboBoxPropertyViewModel>(Name, imosData, favoriteTypes, getFunc, setFunc, getLengthFunc, favoritesEnabled);
        }

        /// <summary>
        /// The grid form passes a null name into the same editable multi-type core.
        /// </summary>
        public static GridFavoriteMultipleEditableComboBoxPropertyViewModel GetGridFavoriteMultipleEditableComboBoxProperty(IimosData imosData, List<FavoriteListType> favoriteTypes, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteMultipleEditableComboBoxProperty<GridFavoriteMultipleEditableComboBoxPropertyViewModel>(null, imosData, favoriteTypes, getFunc, setFunc, getLengthFunc, favoritesEnabled);
        }

        /// <summary>
        /// favoritesEnabled is again applied only when it has a value, before the label, types and
        /// delegates are assigned.
        /// </summary>
        public static T GetFavoriteMultipleEditableComboBoxProperty<T>(string Name, IimosData imosData, List<FavoriteListType> favoriteTypes, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) where T : FavoriteMultipleEditableComboBoxPropertyViewModel, new() {
            T p = new T();
            if (favoritesEnabled.HasValue) p.FavoritesEnabled = favoritesEnabled.Value;
            p.Label = Name;
            p.FavoriteTypes = favoriteTypes;
            p.ImosData = imosData;
            p.GetFunc = getFunc;
            p.SetFunc = setFunc;
            p.GetLength = getLengthFunc;
            return p;
        }

        /// <summary>
        /// Named editable single-type favourite combo box. An omitted length getter arrives in the
        /// core as null.
        /// </summary>
        public static FavoriteEditableComboBoxPropertyViewModel GetFavoriteEditableComboBoxProperty(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteEditableComboBoxProperty<FavoriteEditableComboBoxPropertyViewModel>(Name, imosData, favoriteType, getFunc, setFunc, getLengthFunc, favoritesEnabled);
        }

        /// <summary>
        /// The grid editable favourite combo box passes a null name into the editable favourite
        /// core.
        /// </summary>
        public static GridFavoriteEditableComboBoxPropertyViewModel GetGridFavoriteEditableComboBoxProperty(IimosData imosData, FavoriteListType favoriteType, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteEditableComboBoxProperty<GridFavoriteEditableComboBoxPropertyViewModel>(null, imosData, favoriteType, getFunc, setFunc, getLengthFunc, favoritesEnabled);
        }

        public static GridFavoriteVarEditableComboBoxPropertyViewModel GetGridFavoriteVarEditableComboBoxProperty(IimosData imosData, FavoriteListType favoriteType, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) {
            // The grid variable form is built through the editable favourite core, not the
            // variable-editable core. The two cores run identical steps, and the constraint proves
            // this type derives from FavoriteEditableComboBoxPropertyViewModel.
            return GetFavoriteEditableComboBoxProperty<GridFavoriteVarEditableComboBoxPropertyViewModel>(null, imosData, favoriteType, getFunc, setFunc, getLengthFunc, favoritesEnabled);
        }

        /// <summary>
        /// Core for editable single-type favourite combo boxes. Its order is flag if present, then
        /// label, type, data, getter, setter and length.
        /// </summary>
        public static T GetFavoriteEditableComboBoxProperty<T>(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) where T : FavoriteEditableComboBoxPropertyViewModel, new() {
            T p = new T();
            if (favoritesEnabled.HasValue) p.FavoritesEnabled = favoritesEnabled.Value;
            p.Label = Name;
            p.FavoriteType = favoriteType;
            p.ImosData = imosData;
            p.GetFunc = getFunc;
            p.SetFunc = setFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// Named variable-editable favourite combo box, forwarded to its own core with all optional
        /// arguments intact.
        /// </summary>
        public static FavoriteVarEditableComboBoxPropertyViewModel GetFavoriteVarEditableComboBoxProperty(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) {
            return GetFavoriteVarEditableComboBoxProperty<FavoriteVarEditableComboBoxPropertyViewModel>(Name, imosData, favoriteType, getFunc, setFunc, getLengthFunc, favoritesEnabled);
        }

        /// <summary>
        /// Same sequence as the editable favourite core, constrained to
        /// FavoriteVarEditableComboBoxPropertyViewModel.
        /// </summary>
        public static T GetFavoriteVarEditableComboBoxProperty<T>(string Name, IimosData imosData, FavoriteListType favoriteType, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, bool? favoritesEnabled = default(bool?)) where T : FavoriteVarEditableComboBoxPropertyViewModel, new() {
            T p = new T();
            if (favoritesEnabled.HasValue) p.FavoritesEnabled = favoritesEnabled.Value;
            p.Label = Name;
            p.FavoriteType = favoriteType;
            p.ImosData = imosData;
            p.GetFunc = getFunc;
            p.SetFunc = setFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// The grid simple editable combo box passes a null name into the collection-based core.
        /// </summary>
        public static GridEditableComboBoxSimplePropertyViewModel GetGridEditableComboBoxSimpleProperty(IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetEditableComboBoxSimpleProperty<GridEditableComboBoxSimplePropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        public static EditableComboBoxSimplePropertyViewModel GetEditableComboBoxSimpleProperty(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetEditableComboBoxSimpleProperty<EditableComboBoxSimplePropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Collection-based core for the simple editable combo box. It assigns Items directly with
        /// getter-object and setter-element delegates.
        /// </summary>
        public static T GetEditableComboBoxSimpleProperty<T>(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : EditableComboBoxSimplePropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.Items = list;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// List-factory overload of the same core. It sets ItemsFn instead of Items, and no
        /// non-generic wrapper calls it here, so callers must name T.
        /// </summary>
        public static T GetEditableComboBoxSimpleProperty<T>(string name, IimosData imosData, Func<ObservableCollection<DataListElement>> listFn, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : EditableComboBoxSimplePropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.ItemsFn = listFn;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// The grid combo box with a button passes a null name into the collection-based core.
        /// </summary>
        public static GridComboBoxAndButtonPropertyViewModel GetGridComboBoxAndButtonProperty(IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetComboBoxAndButtonProperty<GridComboBoxAndButtonPropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        public static ComboBoxAndButtonPropertyViewModel GetComboBoxAndButtonProperty(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetComboBoxAndButtonProperty<ComboBoxAndButtonPropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Collection-based core for the combo box with a button. It follows the same steps as the
        /// plain combo box core.
        /// </summary>
        public static T GetComboBoxAndButtonProperty<T>(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : ComboBoxAndButtonPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.Items = list;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// List-factory twin of the core above. Only ItemsFn is set, and the caller supplies T
        /// explicitly.
        /// </summary>
        public static T GetComboBoxAndButtonProperty<T>(string name, IimosData imosData, Func<ObservableCollection<DataListElement>> listFn, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : ComboBoxAndButtonPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.ItemsFn = listFn;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// The grid editable combo box with a button passes a null name into the collection-based
        /// core.
        /// </summary>
        public static GridEditableComboBoxAndButtonPropertyViewModel GetGridEditableComboBoxAndButtonProperty(IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetEditableComboBoxAndButtonProperty<GridEditableComboBoxAndButtonPropertyViewModel>(null, imosData, list, getSelectFunc, setSelectFunc);
        }

        public static EditableComboBoxAndButtonPropertyViewModel GetEditableComboBoxAndButtonProperty(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return GetEditableComboBoxAndButtonProperty<EditableComboBoxAndButtonPropertyViewModel>(name, imosData, list, getSelectFunc, setSelectFunc);
        }

        /// <summary>
        /// Collection-based core for the editable combo box with a button. It assigns Items, data
        /// and the select pair on a fresh T.
        /// </summary>
        public static T GetEditableComboBoxAndButtonProperty<T>(string name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : EditableComboBoxAndButtonPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.Items = list;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// List-factory twin that sets ItemsFn instead of Items. Like the other list-factory cores,
        /// it has no non-generic wrapper here.
        /// </summary>
        public static T GetEditableComboBoxAndButtonProperty<T>(string name, IimosData imosData, Func<ObservableCollection<DataListElement>> listFn, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) where T : EditableComboBoxAndButtonPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.ItemsFn = listFn;
            p.ImosData = imosData;
            p.GetSelectFunc = getSelectFunc;
            p.SetSelectFunc = setSelectFunc;
            return p;

        }

        /// <summary>
        /// Named check box. The getter and setter carry a bool rather than a string, and there is
        /// no length getter.
        /// </summary>
        public static CheckBoxPropertyViewModel GetCheckBoxProperty(string name, IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc) {
            return GetCheckBoxProperty<CheckBoxPropertyViewModel>(name, imosData, getFunc, setFunc);
        }

        /// <summary>
        /// The grid check box passes a null name through the generic check-box core.
        /// </summary>
        public static GridCheckBoxPropertyViewModel GetGridCheckBoxProperty(IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc) {
            return GetCheckBoxProperty<GridCheckBoxPropertyViewModel>(null, imosData, getFunc, setFunc);
        }

        /// <summary>
        /// Check-box core. It assigns the label, data and the bool setter and getter on a fresh T.
        /// </summary>
        public static T GetCheckBoxProperty<T>(string name, IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc) where T : CheckBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            return p;

        }

        /// <summary>
        /// Two text boxes in one row, each with its own string getter and setter. This overload
        /// leaves both length getters unassigned.
        /// </summary>
        public static DoubleTextBoxPropertyViewModel GetDoubleTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc1, Action<IimosData, string> setFunc1, Func<IimosData, string> getFunc2, Action<IimosData, string> setFunc2) {
            return new DoubleTextBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc1 = setFunc1, GetFunc1 = getFunc1, SetFunc2 = setFunc2, GetFunc2 = getFunc2 };
        }

        public static DoubleTextBoxPropertyViewModel GetDoubleTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc1, Action<IimosData, string> setFunc1, Func<IimosData, int> getLengthFunc1, Func<IimosData, string> getFunc2, Action<IimosData, string> setFunc2, Func<IimosData, int> getLengthFunc2) {
            // Builds through the overload without lengths and then sets GetLength1 and GetLength2,
            // so the two results differ only in those properties.
            var p = GetDoubleTextBoxProperty(Name, imosData, getFunc1, setFunc1, getFunc2, setFunc2);
            p.GetLength1 = getLengthFunc1;
            p.GetLength2 = getLengthFunc2;
            return p;
        }

        /// <summary>
        /// Two check boxes in one row, each with its own bool getter and setter. There is no length
        /// variant.
        /// </summary>
        public static DoubleCheckBoxPropertyViewModel GetDoubleCheckBoxProperty(string Name, IimosData imosData, Func<IimosData, bool> getFunc1, Action<IimosData, bool> setFunc1, Func<IimosData, bool> getFunc2, Action<IimosData, bool> setFunc2) {
            return new DoubleCheckBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc1 = setFunc1, GetFunc1 = getFunc1, SetFunc2 = setFunc2, GetFunc2 = getFunc2 };
        }

        /// <summary>
        /// Check box with two independent bool getter and setter pairs, the second stored as
        /// GetCheckedFunc and SetCheckedFunc.
        /// </summary>
        public static CheckCheckBoxPropertyViewModel GetCheckCheckBoxProperty(string Name, IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc, Func<IimosData, bool> getCheckedFunc, Action<IimosData, bool> setCheckedFunc) {
            return new CheckCheckBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetCheckedFunc = getCheckedFunc, SetCheckedFunc = setCheckedFunc };
        }

        /// <summary>
        /// Delegates to the six-delegate overload and then sets GetLength. The compiler separates
        /// the two by parameter count, seven against six.
        /// </summary>
        public static CheckCheckBoxPropertyViewModel GetCheckCheckBoxProperty(string Name, IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc, Func<IimosData, int> getLengthFunc, Func<IimosData, bool> getCheckedFunc, Action<IimosData, bool> setCheckedFunc) {
            var p = GetCheckCheckBoxProperty(Name, imosData, getFunc, setFunc, getCheckedFunc, setCheckedFunc);
            p.GetLength = getLengthFunc;
            return p;
        }

        /// <summary>
        /// Shortest form. The checked pair is never assigned, so it keeps the view model's
        /// defaults.
        /// </summary>
        public static CheckCheckBoxPropertyViewModel GetCheckCheckBoxProperty(string Name, IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc) {
            return new CheckCheckBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc };
        }

        /// <summary>
        /// Delegates to the four-delegate overload and then sets GetLength, leaving the checked
        /// pair unassigned.
        /// </summary>
        public static CheckCheckBoxPropertyViewModel GetCheckCheckBoxProperty(string Name, IimosData imosData, Func<IimosData, bool> getFunc, Action<IimosData, bool> setFunc, Func<IimosData, int> getLengthFunc) {
            var p = GetCheckCheckBoxProperty(Name, imosData, getFunc, setFunc);
            p.GetLength = getLengthFunc;
            return p;
        }

        /// <summary>
        /// Despite the Grid prefix, this factory takes a name and passes it on. Its declared return
        /// type is CheckTextBoxPropertyViewModel while the object created is
        /// GridCheckTextBoxPropertyViewModel, so grid-only members need a cast.
        /// </summary>
        public static CheckTextBoxPropertyViewModel GetGridCheckTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, Func<IimosData, bool> getCheckedFunc = null, Action<IimosData, bool> setCheckedFunc = null) {
            return GetCheckTextBoxProperty<GridCheckTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc, getCheckedFunc, setCheckedFunc);
        }

        /// <summary>
        /// Named check text box with every extra delegate optional and defaulting to null. Calls
        /// that match an explicit overload below with no omitted arguments bind to that overload
        /// instead of this one.
        /// </summary>
        public static CheckTextBoxPropertyViewModel GetCheckTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, Func<IimosData, bool> getCheckedFunc = null, Action<IimosData, bool> setCheckedFunc = null) {
            return GetCheckTextBoxProperty<CheckTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc, getCheckedFunc, setCheckedFunc);
        }

        /// <summary>
        /// Core for check text boxes. It assigns the string pair, the optional length getter and
        /// the optional checked pair, and any of the optional ones may be null.
        /// </summary>
        public static T GetCheckTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, Func<IimosData, bool> getCheckedFunc = null, Action<IimosData, bool> setCheckedFunc = null) where T : CheckTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            p.GetCheckedFunc = getCheckedFunc;
            p.SetCheckedFunc = setCheckedFunc;
            return p;

        }

        public static CheckTextBoxPropertyViewModel GetCheckTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, bool> getCheckedFunc, Action<IimosData, bool> setCheckedFunc) {
            // Fills the length getter with null and forwards to the seven-parameter named
            // overload. The generic core is not a candidate there, because T appears only in its
            // return type and cannot be inferred.
            return GetCheckTextBoxProperty(Name, imosData, getFunc, setFunc, null, getCheckedFunc, setCheckedFunc);
        }

        public static CheckTextBoxPropertyViewModel GetCheckTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc) {
            // Passes null for the length getter and the checked pair, ending in the same
            // seven-parameter overload.
            return GetCheckTextBoxProperty(Name, imosData, getFunc, setFunc, null, null, null);
        }

        public static CheckTextBoxPropertyViewModel GetCheckTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            // Keeps the length getter, passes null for both checked delegates and ends in the
            // seven-parameter overload.
            return GetCheckTextBoxProperty(Name, imosData, getFunc, setFunc, getLengthFunc, null, null);
        }

        /// <summary>
        /// Numeric-variable check text box built with an object initializer, with the checked pair
        /// included. No length getter is accepted by any of its overloads.
        /// </summary>
        public static CheckNumVarTextBoxPropertyViewModel GetCheckNumVarTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, bool> getCheckedFunc, Action<IimosData, bool> setCheckedFunc) {
            return new CheckNumVarTextBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetCheckedFunc = getCheckedFunc, SetCheckedFunc = setCheckedFunc };
        }

        /// <summary>
        /// Numeric check text box, set up the same way as the numeric-variable one above.
        /// </summary>
        public static CheckNumTextBoxPropertyViewModel GetCheckNumTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, bool> getCheckedFunc, Action<IimosData, bool> setCheckedFunc) {
            return new CheckNumTextBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, GetCheckedFunc = getCheckedFunc, SetCheckedFunc = setCheckedFunc };
        }

        /// <summary>
        /// Short form without the checked pair, which stays at the view model's defaults.
        /// </summary>
        public static CheckNumVarTextBoxPropertyViewModel GetCheckNumVarTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc) {
            return new CheckNumVarTextBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc };
        }

        /// <summary>
        /// Short numeric form. It also leaves the checked pair unassigned.
        /// </summary>
        public static CheckNumTextBoxPropertyViewModel GetCheckNumTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc) {
            return new CheckNumTextBoxPropertyViewModel { Label = Name, ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc };
        }

        /// <summary>
        /// Check combo box over a caller-supplied collection, with both the select pair and the
        /// checked pair.
        /// </summary>
        public static CheckComboBoxPropertyViewModel GetCheckComboBoxProperty(string Name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc, Func<IimosData, bool> getCheckedFunc, Action<IimosData, bool> setCheckedFunc) {
            return new CheckComboBoxPropertyViewModel { Label = Name, Items = list, ImosData = imosData, GetSelectFunc = getSelectFunc, SetSelectFunc = setSelectFunc, GetCheckedFunc = getCheckedFunc, SetCheckedFunc = setCheckedFunc };
        }

        /// <summary>
        /// The same check combo box without the checked pair.
        /// </summary>
        public static CheckComboBoxPropertyViewModel GetCheckComboBoxProperty(string Name, IimosData imosData, ObservableCollection<DataListElement> list, Func<IimosData, object> getSelectFunc, Action<IimosData, DataListElement> setSelectFunc) {
            return new CheckComboBoxPropertyViewModel { Label = Name, Items = list, ImosData = imosData, GetSelectFunc = getSelectFunc, SetSelectFunc = setSelectFunc };
        }

        /// <summary>
        /// The grid numeric text box passes a null name. Its optional length getter defaults to
        /// null.
        /// </summary>
        public static GridNumTextBoxPropertyViewModel GetGridNumTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetNumTextBoxProperty<GridNumTextBoxPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        public static NumTextBoxPropertyViewModel GetNumTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetNumTextBoxProperty<NumTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Numeric text box core. It follows the same steps as the text box core with T constrained
        /// to NumTextBoxPropertyViewModel.
        /// </summary>
        public static T GetNumTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) where T : NumTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// The grid numeric-variable text box omits conversionType, so the core's default BASE_CONV
        /// applies. Only the named form lets callers choose another conversion.
        /// </summary>
        public static GridNumVarTextBoxPropertyViewModel GetGridNumVarTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetNumVarTextBoxProperty<GridNumVarTextBoxPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Named numeric-variable text box. The conversion type defaults to BASE_CONV unless the
        /// caller passes another CONV_TYPE.
        /// </summary>
        public static NumVarTextBoxPropertyViewModel GetNumVarTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.BASE_CONV) {
            return GetNumVarTextBoxProperty<NumVarTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc, conversionType);
        }

        public static T GetNumVarTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null, NumBasePropertyViewModel.CONV_TYPE conversionType = NumBasePropertyViewModel.CONV_TYPE.BASE_CONV) where T : NumVarTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            // ConversionType is the last property assigned, after the length getter.
            p.ConversionType = conversionType;
            return p;

        }

        /// <summary>
        /// Named linear-division text box. Unlike the numeric factories, the length getter is a
        /// required argument here.
        /// </summary>
        public static LinDivTextBoxPropertyViewModel GetLinDivTextBoxProperty(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetLinDivTextBoxProperty<LinDivTextBoxPropertyViewModel>(name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// The grid linear-division text box passes a null name into the same core.
        /// </summary>
        public static GridLinDivTextBoxPropertyViewModel GetGridLinDivTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) {
            return GetLinDivTextBoxProperty<GridLinDivTextBoxPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Linear-division core. It follows the same steps as the text box core, constrained to
        /// LinDivTextBoxPropertyViewModel.
        /// </summary>
        public static T GetLinDivTextBoxProperty<T>(string name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc) where T : LinDivTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// Builds a GridVarTextBoxPropertyViewModel but declares VarTextBoxPropertyViewModel as its
        /// return type, so grid-only members need a cast. The label is null.
        /// </summary>
        public static VarTextBoxPropertyViewModel GetGridVarTextBoxProperty(IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetVarTextBoxProperty<GridVarTextBoxPropertyViewModel>(null, imosData, getFunc, setFunc, getLengthFunc);
        }

        public static VarTextBoxPropertyViewModel GetVarTextBoxProperty(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) {
            return GetVarTextBoxProperty<VarTextBoxPropertyViewModel>(Name, imosData, getFunc, setFunc, getLengthFunc);
        }

        /// <summary>
        /// Variable text box core. Its optional length getter may arrive as null.
        /// </summary>
        public static T GetVarTextBoxProperty<T>(string Name, IimosData imosData, Func<IimosData, string> getFunc, Action<IimosData, string> setFunc, Func<IimosData, int> getLengthFunc = null) where T : VarTextBoxPropertyViewModel, new() {
            T p = new T();
            p.Label = Name;
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            return p;

        }

        /// <summary>
        /// Two combo boxes in one row. The left takes DataListElement items, while the right takes
        /// DataListCheckedElement items and its setter receives a DataListCheckedElement.
        /// </summary>
        public static ComboBoxAndComboBoxWithCheckBoxPropertyViewModel GetComboBoxAndComboBoxWithCheckBoxProperty(string Name, IimosData imosData, ObservableCollection<DataListElement> leftList, Func<IimosData, object> getLeftSelectFunc, Action<IimosData, DataListElement> setLeftSelectFunc, ObservableCollection<DataListCheckedElement> rightList, Func<IimosData, object> getRightSelectFunc, Action<IimosData, DataListCheckedElement> setRightSelectFunc) {
            return new ComboBoxAndComboBoxWithCheckBoxPropertyViewModel { Label = Name, ImosData = imosData, LeftItems = leftList, RightItems = rightList, GetLeftSelectFunc = getLeftSelectFunc, SetLeftSelectFunc = setLeftSelectFunc, GetRightSelectFunc = getRightSelectFunc, SetRightSelectFunc = setRightSelectFunc };
        }

        /// <summary>
        /// Two plain combo boxes in one row, each with its own collection and select pair.
        /// </summary>
        public static DoubleComboBoxPropertyViewModel GetDoubleComboBoxProperty(string Name, IimosData imosData, ObservableCollection<DataListElement> leftList, Func<IimosData, object> getLeftSelectFunc, Action<IimosData, DataListElement> setLeftSelectFunc, ObservableCollection<DataListElement> rightList, Func<IimosData, object> getRightSelectFunc, Action<IimosData, DataListElement> setRightSelectFunc) {
            return new DoubleComboBoxPropertyViewModel { Label = Name, ImosData = imosData, LeftItems = leftList, RightItems = rightList, GetLeftSelectFunc = getLeftSelectFunc, SetLeftSelectFunc = setLeftSelectFunc, GetRightSelectFunc = getRightSelectFunc, SetRightSelectFunc = setRightSelectFunc };
        }

        /// <summary>
        /// This overload sets no Label at all. The default input mode combines the Date and Time
        /// flags, so both parts are enabled unless the caller passes a narrower value.
        /// </summary>
        public static DateTimePickerPropertyViewModel GetDateTimePickerProperty(IimosData imosData, Func<IimosData, DateTime?> getFunc, Action<IimosData, DateTime?> setFunc, DateTimePickerPropertyViewModel.InputModeFlags inputMode = DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time) {
            return new DateTimePickerPropertyViewModel { ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, InputMode = inputMode };
        }

        public static DateTimePickerPropertyViewModel GetDateTimePickerProperty(string Name, IimosData imosData, Func<IimosData, DateTime?> getFunc, Action<IimosData, DateTime?> setFunc, DateTimePickerPropertyViewModel.InputModeFlags inputMode = DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time) {
            // Reuses the unlabelled overload and then sets Label, so the two differ only in the
            // caption.
            DateTimePickerPropertyViewModel p = GetDateTimePickerProperty(imosData, getFunc, setFunc, inputMode);
            p.Label = Name;
            return p;

        }

        /// <summary>
        /// The grid date-time picker is built directly, with no label assignment and the same
        /// Date-and-Time default.
        /// </summary>
        public static GridDateTimePickerPropertyViewModel GetGridDateTimePickerProperty(IimosData imosData, Func<IimosData, DateTime?> getFunc, Action<IimosData, DateTime?> setFunc, DateTimePickerPropertyViewModel.InputModeFlags inputMode = DateTimePickerPropertyViewModel.InputModeFlags.Date | DateTimePickerPropertyViewModel.InputModeFlags.Time) {
            return new GridDateTimePickerPropertyViewModel { ImosData = imosData, SetFunc = setFunc, GetFunc = getFunc, InputMode = inputMode };
        }

        /// <summary>
        /// Named variable date-time picker. It reads and writes object rather than DateTime?, takes
        /// a required length getter, and sets Label after the core returns.
        /// </summary>
        public static DateTimePickerVarPropertyViewModel GetDateTimePickerVarProperty(string Name, IimosData imosData, Func<IimosData, object> getFunc, Action<IimosData, object> setFunc, Func<IimosData, int> getLengthFunc, DateTimePickerVarPropertyViewModel.InputModeFlags inputMode = DateTimePickerVarPropertyViewModel.InputModeFlags.Date | DateTimePickerVarPropertyViewModel.InputModeFlags.Time) {
            var p = GetDateTimePickerVarProperty<DateTimePickerVarPropertyViewModel>(imosData, getFunc, setFunc, getLengthFunc, inputMode);
            p.Label = Name;
            return p;
        }

        /// <summary>
        /// Core for variable date-time pickers. It never sets Label, so the caller or the named
        /// wrapper above has to assign it.
        /// </summary>
        public static T GetDateTimePickerVarProperty<T>(IimosData imosData, Func<IimosData, object> getFunc, Action<IimosData, object> setFunc, Func<IimosData, int> getLengthFunc, DateTimePickerVarPropertyViewModel.InputModeFlags inputMode = DateTimePickerVarPropertyViewModel.InputModeFlags.Date | DateTimePickerVarPropertyViewModel.InputModeFlags.Time) where T : DateTimePickerVarPropertyViewModel, new() {
            T p = new T();
            p.ImosData = imosData;
            p.SetFunc = setFunc;
            p.GetFunc = getFunc;
            p.GetLength = getLengthFunc;
            p.InputMode = inputMode;
            return p;
        }
    }
}
