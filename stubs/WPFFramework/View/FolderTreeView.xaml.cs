// Stand-in for WPFFramework.View.FolderTreeView: the view of a folder tree; the selection goes both ways, the tree's FirstSelected is selected when it is shown first, a node in edit mode shows its name in a text box.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace WPFFramework.View
{
    public partial class FolderTreeView : UserControl
    {
        public FolderTreeView()
        {
            InitializeComponent();
        }

        /// <summary>The node the user selects becomes the tree's SelectedItem.</summary>
        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DataContext is IFolderTreeViewModel model && e.NewValue is IFolderItem item)
                model.SelectedItem = item;
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is INotifyPropertyChanged oldModel)
                oldModel.PropertyChanged -= Model_PropertyChanged;
            if (e.NewValue is INotifyPropertyChanged newModel)
                newModel.PropertyChanged += Model_PropertyChanged;
            // Once the tree is drawn, its first record is selected if the editor selected none.
            if (e.NewValue is FolderTreeViewModel treeModel)
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    if (DataContext == treeModel && treeModel.SelectedItem == null && treeModel.FirstSelected != null)
                        treeModel.SelectedItem = treeModel.FirstSelected;
                }));
        }

        /// <summary>A node the view model selects (e.g. a chosen favourite) is shown selected, its folders opened.</summary>
        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IFolderItem item = e.PropertyName == nameof(IFolderTreeViewModel.SelectedItem) ? ((IFolderTreeViewModel)sender).SelectedItem : null;
            if (item == null)
                return;
            for (IFolderItem folder = item.Parent; folder != null; folder = folder.Parent)
                folder.IsExpanded = true;
            tree.UpdateLayout();
            if (Container(item) is TreeViewItem container)
                container.IsSelected = true;
        }

        private ItemsControl Container(IFolderItem item)
        {
            ItemsControl parent = item.Parent == null ? tree : Container(item.Parent);
            return parent?.ItemContainerGenerator.ContainerFromItem(item) as ItemsControl;
        }

        private void NameBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var box = (TextBox)sender;
            if (box.IsVisible)
            {
                box.Focus();
                box.SelectAll();
            }
        }

        private void NameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                EndEdit((TextBox)sender);
        }

        private void NameBox_LostFocus(object sender, RoutedEventArgs e)
        {
            EndEdit((TextBox)sender);
        }

        /// <summary>The typed name goes to the node's Name, then the node leaves edit mode.</summary>
        private static void EndEdit(TextBox box)
        {
            if (!(box.DataContext is AFolderItem item) || !item.IsEditMode)
                return;
            box.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            item.IsEditMode = false;
        }
    }
}
