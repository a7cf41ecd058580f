/*
 * Produces the distinct, sorted values that each column handler offers as its filter, by walking a
 * tree of folder items and reading one string property per item. Every handler overrides
 * CreateFilter from BaseColumnHandler in the same way. A self-referencing walker lambda adds the
 * item's value to a HashSet, then calls the base Walk again on the item's SubItemsView, so nested
 * levels are reached recursively. The set drops duplicates, and the result is ordered with the
 * default string comparer. The handlers differ only in the property they read and in whether the
 * walker is typed on VariableDialogImosFolderItem or on ImosFolderItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.Lib
{
    public class DetailSpecColumnHandler : BaseColumnHandler
    {
        /// <summary>
        /// The walker is declared null before it is assigned so that the lambda can refer to itself
        /// when it recurses. Duplicates collapse in the HashSet, and a null DetailSpecString would
        /// be kept once and sorted first. Example: top-level values B and A plus a child with B
        /// give the filter A, B. OrderBy is deferred, so the sort runs when the caller enumerates
        /// the result.
        /// </summary>
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.DetailSpecString);
                // Items without a child view are leaves, and this null check stops the recursion
                // there.
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);

            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects SpecValueString, descending into child views the same way as the detail-spec
    /// handler.
    /// </summary>
    public class SpecValueColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.SpecValueString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects IsInSpecString from every visited item, nested ones included.
    /// </summary>
    public class IsInSpecColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.IsInSpecString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects ArticleWert directly from each VariableDialogImosFolderItem.
    /// </summary>
    public class VariableArticleWertColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.ArticleWert);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects IsInOrderString, so the filter lists each distinct text once, sorted.
    /// </summary>
    public class VariableIsInOrderTxtColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.IsInOrderString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects GlobalSpecString from every visited item.
    /// </summary>
    public class GlobalSpecColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.GlobalSpecString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects OrderVariableSpecString from every visited item.
    /// </summary>
    public class OrderVariableSpecColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.OrderVariableSpecString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects Wertesatz2String, which is kept separate from the WertesatzString handler below.
    /// </summary>
    public class VariableWertesatz2ColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.Wertesatz2String);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects WertesatzString from every visited item.
    /// </summary>
    public class VariableWertesatzColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.WertesatzString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// The walker is typed on ImosFolderItem to reach BindData.Wert, so Walk's type argument is
    /// inferred as ImosFolderItem rather than VariableDialogImosFolderItem.
    /// </summary>
    public class VariableWertColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<ImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.BindData.Wert);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects OrderWert from each VariableDialogImosFolderItem.
    /// </summary>
    public class VariableOrderWertColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.OrderWert);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Uses the same ImosFolderItem-typed walker as the Wert handler, collecting BindData.Optinfo.
    /// </summary>
    public class VariableOptinfoColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<ImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.BindData.Optinfo);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Walk is given VariableDialogImosFolderItem explicitly while the walker accepts
    /// ImosFolderItem. Action's contravariance lets it pass, and BindData.Category is read from
    /// each visited item.
    /// </summary>
    public class VariableCategoryColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<ImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.BindData.Category);
                if (fi.SubItemsView != null)
                    Walk<VariableDialogImosFolderItem>(fi.SubItemsView, walker);
            };

            Walk<VariableDialogImosFolderItem>(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects DisplayedName, using the same explicit VariableDialogImosFolderItem walk and
    /// ImosFolderItem-typed walker as the category handler.
    /// </summary>
    public class VariableNameColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<ImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.DisplayedName);
                if (fi.SubItemsView != null)
                    Walk<VariableDialogImosFolderItem>(fi.SubItemsView, walker);
            };

            Walk<VariableDialogImosFolderItem>(items, walker);
            return names.OrderBy(a => a);
        }
    }

    /// <summary>
    /// Collects TypString from every visited item.
    /// </summary>
    public class VariableTypeColumnHandler : BaseColumnHandler
    {
        protected override IEnumerable<string> CreateFilter(IEnumerable items)
        {
            var names = new HashSet<string>();

            Action<VariableDialogImosFolderItem> walker = null;
            walker = fi =>
            {
                names.Add(fi.TypString);
                if (fi.SubItemsView != null)
                    Walk(fi.SubItemsView, walker);
            };

            Walk(items, walker);
            return names.OrderBy(a => a);
        }
    }
}
