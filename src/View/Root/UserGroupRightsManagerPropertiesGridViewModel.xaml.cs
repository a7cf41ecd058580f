/*
 * Code-behind for a user control whose grid lists a tree of property item view models. It supplies
 * the grid's filter with the distinct names found anywhere in the tree, and lets the user reorder
 * items that share a parent by drag and drop. The constructor registers the grid event and the
 * drag-drop handlers, and unloading removes the two drag-drop handlers.
 */
using ElementManagerControl.ViewModel.Content.Root;
using ElementManagerControl.ViewModel.Content.Root.PropertyGridElements;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.DragDrop;

namespace ElementManagerControl.View.Root
{
    public partial class UserGrouprightsManagerPropertiesGridViewModel : UserControl
    {
        public UserGrouprightsManagerPropertiesGridViewModel()
        {
            InitializeComponent();
            PropertyGrid.DistinctValuesLoading += PropertyGrid_DistinctValuesLoading;

            // Passing true means the drop handler still runs for drops that other handlers have
            // already marked handled.
            DragDropManager.AddDropHandler(this.PropertyGrid, this.OnDrop, true);
            DragDropManager.AddDragInitializeHandler(this.PropertyGrid, OnDragInitialize);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            DragDropManager.RemoveDropHandler(this.PropertyGrid, this.OnDrop);
            DragDropManager.RemoveDragInitializeHandler(this.PropertyGrid, this.OnDragInitialize);
        }

        #region Sort Code
        private void PropertyGrid_DistinctValuesLoading(object sender, GridViewDistinctValuesLoadingEventArgs e)
        {
            // The cast assumes ItemsSource holds these view models; names from every tree level
            // are gathered, then duplicates are dropped and the rest sorted, so names B, A, B give
            // A, B.
            IEnumerable<UserGrouprightsManagerPropertyItemViewModel> items = (IEnumerable<UserGrouprightsManagerPropertyItemViewModel>)this.PropertyGrid.ItemsSource;
            List<string> res = new List<string>();
            foreach (var item in items)
            {
                res.Add(item.Name);
                CreateFilterList(ref res, item);
            }
            e.ItemsSource = res.Distinct().OrderBy(o => o);
        }

        /// <summary>
        /// Depth-first walk that adds each child's name before its descendants; a null or childless
        /// root adds nothing.
        /// </summary>
        private void CreateFilterList(ref List<string> list, UserGrouprightsManagerPropertyItemViewModel root)
        {
            if (root != null && root.HasChildren())
            {
                foreach (var item in root.Childrens)
                {
                    list.Add(item.Name);
                    CreateFilterList(ref list, item);
                }
            }
        }
        #endregion

        #region Drag&Drop Code
        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {
            e.AllowedEffects = DragDropEffects.All;

            //Create a DragPayload and insert the data you would like to transfer
            var dragPayload = DragDropPayloadManager.GeneratePayload(null);
            // The DataContext of the element where the drag started becomes the payload under the
            // key that OnDrop reads back.
            object draggedData = (e.OriginalSource as FrameworkElement).DataContext;
            dragPayload.SetData("DraggedData", draggedData);
            e.Data = dragPayload;
            e.Handled = true;
        }

        private void OnDrop(object sender, Telerik.Windows.DragDrop.DragEventArgs e)
        {
            if (e.Effects.HasFlag(DragDropEffects.Move))
            {
                UserGrouprightsManagerPropertyItemViewModel dropTarget = (e.OriginalSource as FrameworkElement).DataContext as UserGrouprightsManagerPropertyItemViewModel;
                UserGrouprightsManagerPropertyItemViewModel data = DragDropPayloadManager.GetDataFromObject(e.Data, "DraggedData") as UserGrouprightsManagerPropertyItemViewModel;

                // Reordering happens only between siblings; for example, dragging the child at
                // index 3 onto index 1 moves it to 1 before the parent recalculates positions.
                if (data != null && dropTarget != null && data.Parent != null && dropTarget.Parent != null && data.Parent == dropTarget.Parent)
                {
                    dropTarget.Parent.Childrens.Move(dropTarget.Parent.Childrens.IndexOf(data), dropTarget.Parent.Childrens.IndexOf(dropTarget));
                    dropTarget.Parent.RecalcPosition();
                }
            }

            // The drop is marked handled even when no reorder took place.
            e.Handled = true;
        }
        #endregion    
    }
}
