using System;
using ElementManagerControl.Dialogs.Variable.Model;
using ElementManagerControl.Dialogs.Variable.Services;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imosLibrary.imos.Translation.Constraints;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree
{
    /// <summary>
    /// A row of the variable dialog: a variable (or family) with its master value, its order and
    /// article values, its value set values and its spec values. Each editable column has a field
    /// (snap-in) that edits the record behind it; FieldFactory makes the fields.
    /// </summary>
    public class VariableDialogImosFolderItem : ImosFolderItem
    {
        private readonly DesignSpecService _designSpecService;
        private Imos _orderData;
        private Imos _articleData;
        private Transvar _wertesatzData;
        private Transvar _wertesatz2Data;
        private BasePropertyViewModel _wertSnapIn;
        private BasePropertyViewModel _nameSnapIn;
        private BasePropertyViewModel _categorySnapIn;
        private BasePropertyViewModel _optinfoSnapIn;
        private BasePropertyViewModel _wertesatzSnapIn;
        private BasePropertyViewModel _wertesatz2SnapIn;
        private BasePropertyViewModel _orderDataSnapIn;
        private BasePropertyViewModel _articleDataSnapIn;

        public VariableDialogImosFolderItem(Imos imos, IFolderItem parent,
            VariableModelService variableModelService,
            VariableDialogModelService variableDialogModelService,
            WertesatzModelService wertesatzModelService,
            DesignSpecService designSpecService)
        {
            Data = imos;
            Name = imos.Name;
            Parent = parent;
            VariableModelService = variableModelService;
            VariableDialogModelService = variableDialogModelService;
            WertesatzModelService = wertesatzModelService;
            _designSpecService = designSpecService;
        }

        public VariableModelService VariableModelService { get; }

        public VariableDialogModelService VariableDialogModelService { get; }

        public WertesatzModelService WertesatzModelService { get; }

        /// <summary>
        /// Makes the field of a column: (variable type, record, column of the record).
        /// </summary>
        public Func<int, IimosData, string, BasePropertyViewModel> FieldFactory { get; set; }

        /// <summary>
        /// The value set compared in the Wertesatz2 column.
        /// </summary>
        public string Wertesatz2Name { get; set; }

        public Imos Imos => Data as Imos;

        #region Columns

        public string NameString => Imos.Name;

        public string TypString
        {
            get
            {
                ServiceLocator.TryResolve(out IEnumLocalizer localizer);
                return localizer != null ? localizer.Translate((IMOSVARIABLELIST_TYPE)Imos.Typ, Imos.Typ.ToString()) : Imos.Typ.ToString();
            }
        }

        public string Wert => Imos.Wert;

        public string WertString => Imos.Wert;

        public string CategoryString => Imos.Category;

        public string OptinfoString => Imos.Optinfo;

        public string StickyString => IsSticky ? "1" : "0";

        public string IsInOrderString => VariableDialogModelService.IsInOrder(Imos.Name) ? "X" : string.Empty;

        /// <summary>
        /// The order's value; the master value when the order has none.
        /// </summary>
        public string OrderWert
        {
            get { return VariableDialogModelService.GetOrderValue(Imos.Name) ?? Imos.Wert; }
            set { SetOrderValue(value); }
        }

        /// <summary>
        /// The articles' common value; the master value when no article has one. Differing values
        /// read as null.
        /// </summary>
        public string ArticleWert
        {
            get
            {
                if (VariableDialogModelService.IsArticleValueDifferent(Imos.Name))
                {
                    return null;
                }
                return VariableDialogModelService.GetArticleValue(Imos.Name) ?? Imos.Wert;
            }
            set { SetArticleValue(value); }
        }

        public bool OrderWertIsVorgabeActive => VariableDialogModelService.GetOrderValue(Imos.Name) == null;

        public bool ArticleWertIsVorgabeActive => !VariableDialogModelService.IsArticleValueDifferent(Imos.Name) && VariableDialogModelService.GetArticleValue(Imos.Name) == null;

        /// <summary>
        /// The variable's value in the value set that the variable's family has.
        /// </summary>
        public string WertesatzString => WertesatzData?.Imoswert;

        public string Wertesatz2String => Wertesatz2Data?.Imoswert;

        public string GlobalSpecString => _designSpecService.GetGlobalSpecValue(Imos.Name);

        public string DetailSpecString => _designSpecService.GetDetailSpecValue(Imos.Name);

        /// <summary>
        /// Where the order value comes from; "*" marks a value that no longer matches its spec.
        /// </summary>
        public string OrderVariableSpecString
        {
            get
            {
                var source = VariableDialogModelService.GetOrderVariableSpec(Imos.Name);
                ServiceLocator.TryResolve(out IEnumLocalizer localizer);
                var text = localizer != null ? localizer.Translate(source, source.ToString()) : source.ToString();
                return FromSpecChanged() ? text + "*" : text;
            }
        }

        /// <summary>
        /// The value of the variable in the design spec the dialog edits.
        /// </summary>
        public string SpecValueString
        {
            get { return _designSpecService.GetChangedOrSavedValue(VariableDialogModelService.Model.Spec, Imos.Name); }
            set
            {
                _designSpecService.SetChangeValue(VariableDialogModelService.Model.Spec, Imos.Name, value, Imos.Typ);
                RefreshSpecValue();
            }
        }

        public string IsInSpecString => SpecValueString != null ? "X" : string.Empty;

        #endregion

        #region Records of the columns

        /// <summary>
        /// The variable with the order's value, which the order value field edits.
        /// </summary>
        public Imos OrderData => _orderData ?? (_orderData = CopyWithValue(VariableDialogModelService.GetOrderValue(Imos.Name)));

        public Imos ArticleData => _articleData ?? (_articleData = CopyWithValue(VariableDialogModelService.GetArticleValue(Imos.Name)));

        public Transvar WertesatzData => _wertesatzData ?? (_wertesatzData = ReadTransvar(FamilyValueSet()));

        public Transvar Wertesatz2Data => _wertesatz2Data ?? (_wertesatz2Data = ReadTransvar(Wertesatz2Name));

        private Imos CopyWithValue(string value)
        {
            var copy = new Imos(Imos.SqlConnect) { Name = Imos.Name, Typ = Imos.Typ, Family = Imos.Family, Optinfo = Imos.Optinfo, Category = Imos.Category };
            copy.Wert = value;
            return copy;
        }

        /// <summary>
        /// The value set a family holds is its value: the order's, else its master value.
        /// </summary>
        private string FamilyValueSet()
        {
            var family = (Parent as VariableDialogImosFolderItem)?.Imos;
            return family == null ? null : VariableDialogModelService.GetRelevantValue(family.Name) ?? family.Wert;
        }

        private Transvar ReadTransvar(string valueSet)
        {
            if (string.IsNullOrEmpty(valueSet))
            {
                return null;
            }
            var transvar = new Transvar(Imos.SqlConnect);
            if (transvar.Read(valueSet, Imos.Name) == -1)
            {
                transvar.ReadEmptyFields();
                transvar.Codewert = valueSet;
                transvar.Fuer_Var = Imos.Name;
                transvar.Typ = Imos.Typ;
            }
            return transvar;
        }

        #endregion

        #region Fields of the columns

        public BasePropertyViewModel WertSnapIn => _wertSnapIn ?? (_wertSnapIn = CreateField(Imos.Typ, Imos, "Wert"));

        public BasePropertyViewModel NameSnapIn => _nameSnapIn ?? (_nameSnapIn = CreateField((int)IMOSVARIABLELIST_TYPE.GS_CHAR, Imos, "Name"));

        public BasePropertyViewModel CategorySnapIn => _categorySnapIn ?? (_categorySnapIn = CreateField((int)IMOSVARIABLELIST_TYPE.GS_CHAR, Imos, "Category"));

        public BasePropertyViewModel OptinfoSnapIn => _optinfoSnapIn ?? (_optinfoSnapIn = CreateField((int)IMOSVARIABLELIST_TYPE.GS_CHAR, Imos, "Optinfo"));

        public BasePropertyViewModel WertesatzSnapIn => _wertesatzSnapIn ?? (_wertesatzSnapIn = CreateField(Imos.Typ, WertesatzData, "Imoswert"));

        public BasePropertyViewModel Wertesatz2SnapIn => _wertesatz2SnapIn ?? (_wertesatz2SnapIn = CreateField(Imos.Typ, Wertesatz2Data, "Imoswert"));

        public BasePropertyViewModel OrderDataSnapIn => _orderDataSnapIn ?? (_orderDataSnapIn = CreateVorgabeField(OrderData, OrderWertIsVorgabeActive));

        public BasePropertyViewModel ArticleDataSnapIn => _articleDataSnapIn ?? (_articleDataSnapIn = CreateVorgabeField(ArticleData, ArticleWertIsVorgabeActive));

        private BasePropertyViewModel CreateField(int type, IimosData data, string valueField)
        {
            return data == null || FieldFactory == null ? null : FieldFactory(type, data, valueField);
        }

        /// <summary>
        /// The master value shows as the default until the order (article) has its own value.
        /// </summary>
        private BasePropertyViewModel CreateVorgabeField(Imos data, bool isVorgabeActive)
        {
            var field = CreateField(Imos.Typ, data, "Wert");
            if (field is ValuePropertyViewModel valueField)
            {
                valueField.Vorgabe = Imos.Wert;
                valueField.IsVorgabeActive = isVorgabeActive;
            }
            return field;
        }

        #endregion

        /// <summary>
        /// The order value came from a spec and that spec (the detail spec before the global one)
        /// now gives another value. An order value of null is taken from the spec anew.
        /// </summary>
        public bool FromSpecChanged()
        {
            var source = VariableDialogModelService.GetOrderVariableSpec(Imos.Name);
            if (source != ESpecSource.eFromGlobalSpec && source != ESpecSource.eFromDetailSpec)
            {
                return false;
            }
            var orderValue = VariableDialogModelService.GetOrderValue(Imos.Name);
            return orderValue != null && orderValue != (DetailSpecString ?? GlobalSpecString);
        }

        /// <summary>
        /// Sets the order value; null leaves the value to the applied spec.
        /// </summary>
        public void OrderDataSnapInSetValueByString(string value)
        {
            SetOrderValue(value);
            _orderDataSnapIn?.RefreshValue();
        }

        /// <summary>
        /// A value that the user sets comes from the user, null from the spec.
        /// </summary>
        public void SetOrderValue(string value)
        {
            VariableDialogModelService.SetOrderValue(Imos.Name, value);
            VariableDialogModelService.SetOrderVariableSpec(Imos.Name, value == null ? (DetailSpecString != null ? ESpecSource.eFromDetailSpec : GlobalSpecString != null ? ESpecSource.eFromGlobalSpec : ESpecSource.eFromDefault) : ESpecSource.eUser);
            OrderData.Wert = value;
            OnPropertyChanged(() => OrderWert);
            OnPropertyChanged(() => OrderVariableSpecString);
            OnPropertyChanged(() => IsInOrderString);
        }

        public void SetArticleValue(string value)
        {
            VariableDialogModelService.SetArticleValue(Imos.Name, value);
            ArticleData.Wert = value;
            OnPropertyChanged(() => ArticleWert);
        }

        /// <summary>
        /// The spec columns read the specs anew.
        /// </summary>
        public void RefreshSpecValue()
        {
            OnPropertyChanged(() => GlobalSpecString);
            OnPropertyChanged(() => DetailSpecString);
            OnPropertyChanged(() => OrderVariableSpecString);
            OnPropertyChanged(() => SpecValueString);
            OnPropertyChanged(() => IsInSpecString);
        }

        /// <summary>
        /// A moved variable joins the family it is dropped in (a variable only takes drops when it
        /// is a family).
        /// </summary>
        public override void Add(IFolderItem child)
        {
            base.Add(child);
            if (child.Data is Imos imos)
            {
                imos.Family = Imos.Name;
                VariableModelService.Track(imos, EVariableTrackState.Update);
            }
        }
    }
}
