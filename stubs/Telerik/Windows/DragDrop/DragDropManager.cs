// Stand-in for Telerik.Windows.DragDrop.DragDropManager: drag and drop on WPF's own DragDrop; a drag starts when the mouse moves far enough with the left button down.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public static class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent = Register<DragInitializeEventArgs>("DragInitialize");
        public static readonly RoutedEvent GiveFeedbackEvent = Register<GiveFeedbackEventArgs>("GiveFeedback");
        public static readonly RoutedEvent DragOverEvent = Register<DragEventArgs>("DragOver");
        public static readonly RoutedEvent DropEvent = Register<DragEventArgs>("Drop");
        public static readonly RoutedEvent DragDropCompletedEvent = Register<DragDropCompletedEventArgs>("DragDropCompleted");

        private static readonly DependencyProperty IsHookedProperty =
            DependencyProperty.RegisterAttached("IsHooked", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false));

        private static readonly DependencyProperty DragStartProperty =
            DependencyProperty.RegisterAttached("DragStart", typeof(DragStart), typeof(DragDropManager), new PropertyMetadata(null));

        public static void AddDragInitializeHandler(DependencyObject element, EventHandler<DragInitializeEventArgs> handler, bool handledEventsToo = false)
        {
            AddHandler(element, DragInitializeEvent, handler, handledEventsToo);
        }

        public static void RemoveDragInitializeHandler(DependencyObject element, EventHandler<DragInitializeEventArgs> handler)
        {
            ((UIElement)element).RemoveHandler(DragInitializeEvent, handler);
        }

        public static void AddGiveFeedbackHandler(DependencyObject element, EventHandler<GiveFeedbackEventArgs> handler, bool handledEventsToo = false)
        {
            AddHandler(element, GiveFeedbackEvent, handler, handledEventsToo);
        }

        public static void RemoveGiveFeedbackHandler(DependencyObject element, EventHandler<GiveFeedbackEventArgs> handler)
        {
            ((UIElement)element).RemoveHandler(GiveFeedbackEvent, handler);
        }

        public static void AddDragOverHandler(DependencyObject element, EventHandler<DragEventArgs> handler, bool handledEventsToo = false)
        {
            AddHandler(element, DragOverEvent, handler, handledEventsToo);
        }

        public static void RemoveDragOverHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
        {
            ((UIElement)element).RemoveHandler(DragOverEvent, handler);
        }

        public static void AddDropHandler(DependencyObject element, EventHandler<DragEventArgs> handler, bool handledEventsToo = false)
        {
            AddHandler(element, DropEvent, handler, handledEventsToo);
        }

        public static void RemoveDropHandler(DependencyObject element, EventHandler<DragEventArgs> handler)
        {
            ((UIElement)element).RemoveHandler(DropEvent, handler);
        }

        public static void AddDragDropCompletedHandler(DependencyObject element, EventHandler<DragDropCompletedEventArgs> handler, bool handledEventsToo = false)
        {
            AddHandler(element, DragDropCompletedEvent, handler, handledEventsToo);
        }

        public static void RemoveDragDropCompletedHandler(DependencyObject element, EventHandler<DragDropCompletedEventArgs> handler)
        {
            ((UIElement)element).RemoveHandler(DragDropCompletedEvent, handler);
        }

        /// <summary>The events are direct: each element gets them from its own WPF drag events, so a parent does not see them twice.</summary>
        private static RoutedEvent Register<TArgs>(string name)
        {
            return EventManager.RegisterRoutedEvent(name, RoutingStrategy.Direct, typeof(EventHandler<TArgs>), typeof(DragDropManager));
        }

        private static void AddHandler(DependencyObject element, RoutedEvent routedEvent, Delegate handler, bool handledEventsToo)
        {
            var uiElement = (UIElement)element;
            uiElement.AddHandler(routedEvent, handler, handledEventsToo);
            if ((bool)uiElement.GetValue(IsHookedProperty))
            {
                return;
            }
            // Adding any one handler makes the element both a drop target and a drag source,
            // whereas Telerik's DragDropManager starts drags only from elements whose AllowDrag
            // attached property is true.
            uiElement.SetValue(IsHookedProperty, true);
            uiElement.AllowDrop = true;
            uiElement.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseDown), true);
            uiElement.AddHandler(UIElement.PreviewMouseMoveEvent, new MouseEventHandler(OnMouseMove), true);
            uiElement.AddHandler(System.Windows.DragDrop.GiveFeedbackEvent, new System.Windows.GiveFeedbackEventHandler(OnGiveFeedback), true);
            uiElement.AddHandler(System.Windows.DragDrop.DragOverEvent, new System.Windows.DragEventHandler(OnDragOver), true);
            uiElement.AddHandler(System.Windows.DragDrop.DropEvent, new System.Windows.DragEventHandler(OnDrop), true);
        }

        private static void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(DragStartProperty, new DragStart(e.GetPosition(element), e.OriginalSource));
        }

        /// <summary>Starts the drag: DragInitialize fills the data (a selector offers its selected items), WPF drags it, DragDropCompleted follows.</summary>
        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            var element = (UIElement)sender;
            var start = (DragStart)element.GetValue(DragStartProperty);
            if (start == null)
            {
                return;
            }
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                element.ClearValue(DragStartProperty);
                return;
            }
            var position = e.GetPosition(element);
            if (Math.Abs(position.X - start.Position.X) < SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(position.Y - start.Position.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }
            element.ClearValue(DragStartProperty);

            var args = new DragInitializeEventArgs(DragInitializeEvent, start.OriginalSource)
            {
                RelativeStartPoint = start.Position,
                AllowedEffects = DragDropEffects.All,
                Data = element is MultiSelector selector ? new Collection<object>(selector.SelectedItems.Cast<object>().ToList()) : null
            };
            element.RaiseEvent(args);
            if (args.Cancel || args.Data == null)
            {
                return;
            }
            var data = args.Data is DragDropPayloadManager.DragPayload payload ? payload.DataObject : args.Data;
            // The handler's DragVisual and DragVisualOffset are not used, so nothing follows the
            // mouse here, whereas Telerik's DragDropManager shows the drag visual during the drag.
            System.Windows.DragDrop.DoDragDrop(element, data, args.AllowedEffects);
            element.RaiseEvent(new DragDropCompletedEventArgs(DragDropCompletedEvent, element));
        }

        private static void OnGiveFeedback(object sender, System.Windows.GiveFeedbackEventArgs e)
        {
            var args = new GiveFeedbackEventArgs(GiveFeedbackEvent, e);
            ((UIElement)sender).RaiseEvent(args);
            e.Handled = args.Handled;
        }

        private static void OnDragOver(object sender, System.Windows.DragEventArgs e)
        {
            RaiseDragEvent((UIElement)sender, DragOverEvent, e);
        }

        private static void OnDrop(object sender, System.Windows.DragEventArgs e)
        {
            RaiseDragEvent((UIElement)sender, DropEvent, e);
        }

        private static void RaiseDragEvent(UIElement element, RoutedEvent routedEvent, System.Windows.DragEventArgs e)
        {
            var args = new DragEventArgs(routedEvent, e.OriginalSource, e.Data, e.Effects) { Handled = e.Handled };
            element.RaiseEvent(args);
            e.Effects = args.Effects;
            e.Handled = args.Handled;
        }

        private class DragStart
        {
            public DragStart(Point position, object originalSource)
            {
                Position = position;
                OriginalSource = originalSource;
            }

            public Point Position { get; }

            public object OriginalSource { get; }
        }
    }
}
