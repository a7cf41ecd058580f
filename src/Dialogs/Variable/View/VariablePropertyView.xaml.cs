/*
 * Code-behind for a Telerik tree-list grid of variables. The constructor wires a handler to each
 * column. Every DataContext change reattaches saved grid settings and, once queued layout has run,
 * hands the view model's tree a delegate that scrolls an item into view. Grid events cancel
 * built-in deletes, toggle expansion on double-click, start a new row's editing on the first
 * column and push a fresh copy of the selection into the VariablePropertyViewModel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ElementManagerControl.Dialogs.Variable.Lib;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using WPFFramework.ViewModel.FolderTree.Constraints;
using WPFFramework.ViewSettings;

namespace ElementManagerControl.Dialogs.Variable.View
{
    public partial class VariablePropertyView : UserControl
    {
        private IVariableDialogModelService _variableDialogModelService;
        /// <summary>
        /// On the first read it falls back to the DataContext and caches the result once it is
        /// non-null. A later DataContext change is therefore not picked up unless the setter
        /// assigns a new service.
        /// </summary>
        public IVariableDialogModelService VariableDialogModelService
        {
            get
            {
                if (_variableDialogModelService == null)
                {
                    _variableDialogModelService = this.DataContext as IVariableDialogModelService;
                }

                return _variableDialogModelService;
            }
            set { _variableDialogModelService = value; }
        }

        public VariablePropertyView()
        {
            InitializeComponent();

            // Each handler gets this view, the grid and its own column; the handler objects are
            // not kept in fields here.
            new VariableTypeColumnHandler().Init(this, VariableGrid, VariableTypeColumn);
            new VariableIsInOrderTxtColumnHandler().Init(this, VariableGrid, VariableIsInOrderColumn);
            new VariableNameColumnHandler().Init(this, VariableGrid, VariableNameColumn);
            new VariableCategoryColumnHandler().Init(this, VariableGrid, VariableCategoryColumn);
            new VariableOptinfoColumnHandler().Init(this, VariableGrid, VariableOptinfoColumn);
            new VariableWertColumnHandler().Init(this, VariableGrid, VariableWertColumn);
            new GlobalSpecColumnHandler().Init(this, VariableGrid, GlobalSpecColumn);
            new DetailSpecColumnHandler().Init(this, VariableGrid, DetailSpecColumn);
            new OrderVariableSpecColumnHandler().Init(this, VariableGrid, OrderVariableSpecColumn);
            new VariableOrderWertColumnHandler().Init(this, VariableGrid, VariableOrderWertColumn);
            new VariableArticleWertColumnHandler().Init(this, VariableGrid, VariableArticleWertColumn);
            new VariableWertesatzColumnHandler().Init(this, VariableGrid, VariableWertesatzColumn);
            new VariableWertesatz2ColumnHandler().Init(this, VariableGrid, VariableWertesatz2Column);

            this.DataContextChanged += VariablePropertyView_DataContextChanged;
        }

        private void VariablePropertyView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.DataContext as VariablePropertyViewModel;

            var radTreeListView = VariableGrid;

            // Settings are stored under one of two keys, so the article and non-article dialogs
            // keep separate grid layouts; a null view model falls to the order key.
            new RadTreeListViewSettings(radTreeListView,
                (viewModel?.VariableDialogModelService.IsArticleDialog == true)
                    ? "VariableGridArticleDialog"
                    : "VariableGridOrderDialog",
                Properties.Settings.Default).Attach(this);

            RegisterBringIntoView();
        }

        private void VariableGrid_Deleting(object sender, GridViewDeletingEventArgs e)
        {
            // Always cancelled, so the grid's own delete never removes a row.
            e.Cancel = true;
        }

        private void VariableGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var folderItem = ((FrameworkElement)e.OriginalSource).DataContext as IFolderItem;
            if (folderItem == null)
            {
                return;
            }

            // Only rows whose DataContext is an IFolderItem react; a double-click anywhere else
            // leaves the tree unchanged.
            folderItem.IsExpanded = !folderItem.IsExpanded;
        }

        private void VariableGrid_AddingNewDataItem(object sender, GridViewAddingNewEventArgs e)
        {
            var view = e.OwnerGridViewItemsControl;

            // Moves the current column to the first one, so input for the new row begins there.
            view.CurrentColumn = view.Columns[0];
        }

        /// <summary>
        /// A fresh collection is assigned on every change so the view model receives a new instance
        /// rather than a live view of the grid selection. Nothing is assigned if the DataContext is
        /// not a VariablePropertyViewModel.
        /// </summary>
        private void VariableGrid_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // The cast expects every selected row to be an IFolderItem.
            var selectedItems = VariableGrid.SelectedItems.Cast<IFolderItem>().ToList();

            var viewModel = DataContext as VariablePropertyViewModel;
            if (viewModel == null)
            {
                return;
            }

            viewModel.SelectedItems = new Collection<IFolderItem>(selectedItems);
        }

        public bool BringIntoView(IFolderItem item)
        {
            if (item != null)
            {
                try
                {
                    // Exceptions from scrolling, for instance before the grid is ready, are
                    // written to the console and not rethrown; the method returns true either way.
                    VariableGrid.ScrollIntoView(item, false);
                }
                catch (Exception e)
                {
                    Console.WriteLine(String.Format("Trying to brinintoview what it is not ready {0} {1}\n {2}",
                        item.Name, e.Message, e.StackTrace));
                }
            }

            return true;
        }

        private void RegisterBringIntoView()
        {
            // Deferred to Loaded priority so the assignment runs after layout and rendering
            // already queued; if by then the DataContext is not a VariablePropertyViewModel, no
            // delegate is registered.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                var viewModel = this.DataContext as VariablePropertyViewModel;
                if (viewModel == null)
                {
                    return;
                }

                viewModel.Tree.BringItemIntoView = new Func<IFolderItem, bool>(BringIntoView);
            }), DispatcherPriority.Loaded);
        }
    }
}
