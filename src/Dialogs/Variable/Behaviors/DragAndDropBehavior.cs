/*
 * Lets the user drag folder items in a RadTreeListView and drop them onto another item. Setting
 * IsEnabled to true creates an instance that registers Telerik DragDropManager handlers on the
 * control. When a drag starts, the dragged items are checked against the rights service. The
 * original collection is then wrapped in a payload under the key "DraggedData". On drop, the same
 * key returns that collection. The target is taken from the dropped-on element's DataContext, and
 * it may first have to be saved. It must pass the rights and IsDroppable checks before the items
 * are added to it. Unloaded removes the handlers and Loaded adds them again.
 */
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imos.Translation;
using ElementManagerControl.Dialogs.Variable.Services;
using ElementManagerControl.Dialogs.Variable.ViewModel;
using ElementManagerControl.Dialogs.Variable.ViewModel.FolderTree;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.TreeListView;
using Telerik.Windows.Data;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;
using WPFFramework.HelperClassen;
using imos.Base;
using WPFFramework.ViewModel.FolderTree.Common;
using WPFFramework.ViewModel.FolderTree.Constraints;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;
using GiveFeedbackEventArgs = Telerik.Windows.DragDrop.GiveFeedbackEventArgs;

namespace ElementManagerControl.Dialogs.Variable.Behaviors
{
    public class DragAndDropBehavior
    {
        /// <summary>
        /// Only a change to true on a RadTreeListView creates a behavior. Setting the property to
        /// false does not remove handlers that are already registered.
        /// </summary>
        public static readonly DependencyProperty IsEnabled =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(DragAndDropBehavior),
                                                new PropertyMetadata(OnIsEnabledChanged));

        /// <summary>
        /// Stays null until the MsgFile getter first resolves it. _messageBrokerService works the
        /// same way through MessageBrokerService.
        /// </summary>
        private IMSGFile _msgFile;
        private IMessageBroker _messageBrokerService;

        private readonly RadTreeListView _control;
        private readonly IImosUserRights _userRights;
        private readonly VariableGuiRightsService _variableGuiRightsService;

        /// <summary>
        /// Resolves through ServiceLocator on first access and reuses the cached instance after
        /// that.
        /// </summary>
        public IMSGFile MsgFile => _msgFile ?? (_msgFile = ServiceLocator.Resolve<IMSGFile>());

        public IMessageBroker MessageBrokerService => _messageBrokerService
                                                      ?? (_messageBrokerService = ServiceLocator.Resolve<IMessageBroker>());

        public DragAndDropBehavior(RadTreeListView control)
        {
            _control = control;
            // TryResolve may leave _userRights null, and it is passed to the rights service as it
            // is.
            ServiceLocator.TryResolve(out _userRights);
            _variableGuiRightsService = new VariableGuiRightsService(_userRights, false);
        }


        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabled);
        }

        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabled, value);
        }

        #region private methods

        private static void OnIsEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            if (obj as RadTreeListView is RadTreeListView sourceControl && (bool)e.NewValue)
            {
                // The instance is not stored anywhere. It stays alive through the handlers it
                // registers on the control.
                DragAndDropBehavior behavior = new DragAndDropBehavior(sourceControl);
                behavior.Attach();
            }
        }

        private void Attach()
        {
            _control.Unloaded += _control_Unloaded;

            // The true argument also delivers events that are already marked handled, so the
            // control's own drag handling does not hide them from this behavior. The completed
            // handler below is registered without that flag.
            DragDropManager.AddDragInitializeHandler(_control, OnDragInitialize, true);
            DragDropManager.AddGiveFeedbackHandler(_control, OnGiveFeedback, true);
            DragDropManager.AddDragOverHandler(_control, OnDragOver, true);
            DragDropManager.AddDropHandler(_control, OnDrop, true);
            DragDropManager.AddDragDropCompletedHandler(_control, OnDragDropCompleted);
        }

        /// <summary>
        /// Removes itself and the drag handlers. If the control is loaded again later, the
        /// handlers are attached again.
        /// </summary>
        private void _control_Unloaded(object sender, RoutedEventArgs e)
        {
            // Swapping Unloaded for a one-shot Loaded handler keeps the handlers from piling up
            // over repeated unload and load cycles.
            _control.Unloaded -= _control_Unloaded;
            _control.Loaded += _control_Loaded;

            DragDropManager.RemoveDragInitializeHandler(_control, OnDragInitialize);
            DragDropManager.RemoveGiveFeedbackHandler(_control, OnGiveFeedback);
            DragDropManager.RemoveDragOverHandler(_control, OnDragOver);
            DragDropManager.RemoveDropHandler(_control, OnDrop);
            DragDropManager.RemoveDragDropCompletedHandler(_control, OnDragDropCompleted);
        }

        private void _control_Loaded(object sender, RoutedEventArgs e)
        {
            _control.Loaded -= _control_Loaded;
            Attach();
        }

        private void OnDragInitialize(object sender, DragInitializeEventArgs e)
        {

            // Only a Collection<object> is handled. Any other drag data is left untouched, and the
            // drag goes on without a payload or a custom visual.
            if (e.Data == null || !(e.Data is Collection<object>)) { return; }

            // Keeps the original reference, because e.Data is replaced by the payload further
            // down.
            object draggedData = e.Data;
            // Cast throws if any element is not an IFolderItem. The exception is not caught here.
            var draggedItems = ((Collection<object>)e.Data).Cast<IFolderItem>().ToList();

            // The rights check covers the whole selection. If it is denied, the drag is cancelled
            // before any payload is built.
            if (!_variableGuiRightsService.IsDragVariablesEnabled(draggedItems))
            {
                e.Cancel = true;
                return;
            }

            // The key "DraggedData" must match the lookup in OnDrop.
            IDragPayload payload = DragDropPayloadManager.GeneratePayload(null);
            payload.SetData("DraggedData", draggedData);

            // Using the start point as the offset keeps the visual at the same position relative
            // to the cursor as where the drag began.
            e.DragVisualOffset = e.RelativeStartPoint;

            e.Data = payload;

            // FindResource throws if "DraggedItemTemplate" cannot be found. The "as" cast yields
            // null if the resource is not a DataTemplate.
            e.DragVisual = new DragVisual()
            {
                Content = new FolderItemsDragVisualViewModel(draggedItems),
                ContentTemplate = _control.FindResource("DraggedItemTemplate") as DataTemplate
            };
        }

        private void OnGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {

            // Forces the arrow cursor for the whole drag. Handled stops the default feedback
            // cursors from replacing it.
            e.SetCursor(Cursors.Arrow);
            e.Handled = true;
        }

        void OnDrop(object sender, DragEventArgs e)
        {
            // Any exception is logged and the drop ends there. Items added before the exception
            // stay in their new parent.
            try
            {

                // Drops whose payload lacks the "DraggedData" key, such as drags from other
                // sources, are ignored.
                if (DragDropPayloadManager.GetDataFromObject(e.Data, "DraggedData") is Collection<object> draggedData)
                {
                    if (!(e.OriginalSource is FrameworkElement target)) { return; }
                    if (!(target.DataContext is IDropable targetParent)) { return; }
                    // A drop on a leaf is moved up one level to its parent. A leaf without a
                    // parent stays the target.
                    if (!targetParent.IsContainer && targetParent.Parent != null)
                    {
                        targetParent = targetParent.Parent;
                    }

                    // Wollen sie den Stammsatz nachher in die Familie packen
                    // Mit ja wird er automatisch gespeichert!
                    if (targetParent is VariableDialogImosFolderItem parentDialogItem &&
                        parentDialogItem.VariableModelService.IsChangedInsert &&
                        parentDialogItem.VariableModelService.GetState(parentDialogItem.Imos) == EVariableTrackState.Insert)
                    {
                        // This applies only when the target family is a pending insert. The drop
                        // goes on only if the user answers Yes and the save clears
                        // IsChangedInsert. No, Cancel, or a save that leaves the insert pending
                        // all end the drop.
                        bool proceed = false;
                        string header = MsgFile.Translate(26279, "Stammdaten speichern");
                        string message = MsgFile.Translate(28297, "Sie wollen eine Variablen in eine Familie einfügen, die noch nicht gespeichert ist. Um fortzufahren, müssen die Stammdaten gespeichert werden. Wollen sie speichern und Fortfahren?");
                        MessageBoxHelper messagebox = new MessageBoxHelper(header, message, MessageBoxImage.Question);

                        if (messagebox.ShowYesNoCancelBox() == MessageBoxResult.Yes)
                        {
                            var saveCommand = new VariableRibbonBarCommandMessage();
                            saveCommand.Command = RIBBON_BAR_COMMAND.SAVE;
                            // The save is requested through the message broker. IsChangedInsert is
                            // then read again to see whether it took effect.
                            MessageBrokerService.TryReceive<IVariableRibbonBarCommandMessage>(saveCommand);
                            proceed = !(parentDialogItem.VariableModelService.IsChangedInsert);
                        }
                        if (!proceed) { return; }
                    }


                    // The target must also be an IFolderItem that the rights service allows
                    // dropping into.
                    if (!(targetParent is IFolderItem targetParentFolderItem) ||
                        !_variableGuiRightsService.IsDropInVariableEnabled(targetParentFolderItem))
                    {
                        return;
                    }

                    // IsDroppable judges the whole collection at once. Entries that are not
                    // IFolderItem are then skipped one by one.
                    if (targetParent.IsDroppable(draggedData))
                    {
                        foreach (var item in draggedData)
                        {
                            if (!(item is IFolderItem child)) { continue; }
                            targetParent.Add(child);
                        }

                        // Refresh and UpdateLayout make the tree show the moved items at once.
                        _control.Items.Refresh();
                        _control.UpdateLayout();
                    }
                }
            }
            catch (Exception ex)
            {

                // Logs the exception only. The user gets no message.
                imosLogging.Log(CoderE.Ext, ex);
            }
        }

        private void OnDragOver(object sender, DragEventArgs e) { }

        private void OnDragDropCompleted(object sender, DragDropCompletedEventArgs e) { }
        #endregion private methods
    }
}
