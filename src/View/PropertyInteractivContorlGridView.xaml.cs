/*
 * Keeps the value column of a two-column property grid within bounds whenever its splitter resizes
 * it. The name column's minimum width is guarded, the value column width is reported to the
 * message broker as a GridColumnSizeChange, and it is stored in application settings. While
 * loaded, the view also stores GridProperty under SCROLL_VIEW and answers layout-update messages
 * by nudging the width of column 1 of PropertyControlGrid.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFFramework.Services.Message;
using imos.MVVMHelper;
using ElementManagerControl.Services.Views.Constraints;
using ElementManagerControl.Services.Views;
using ElementManagerControl.Services.Message;
using System.Windows.Threading;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for PropertyInteractivControlGridView.xaml
    /// </summary>
    public partial class PropertyInteractivControlGridView : UserControl,IPropertyViewRootContainer
    {
        /// <summary>
        /// Rendered width, not the declared GridLength, so it is 0 before the first layout pass.
        /// </summary>
        public double ValueColumnWidth
        {
            get { return this.ValueColumn.ActualWidth;}
        }

        // Property for the Shifting effekt of the colum width. Whithout this, the column value stay the same and the Binding of the width from the viewmodel to the column width does not work.
        double _widthShift = 0.01;

        private IMessageBroker _messageBroker;

        public PropertyInteractivControlGridView()
        {
            InitializeComponent();

            imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IMessageBroker>(out _messageBroker);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IPropertyContentGridUpdateLayoutMessage>(UpdateLayoutMessage);
            }

            IApplicationSettings applicationSettings = null;
            if (ServiceLocator.TryResolve<IApplicationSettings>(out applicationSettings))
            {
                applicationSettings.SetSetting("SCROLL_VIEW", this.GridProperty, true);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IPropertyContentGridUpdateLayoutMessage>(UpdateLayoutMessage);
            }
        }

        private void GridSplitter_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // if ScrollViewerWidth - ValueColumn.width >= NameColumnd.MinWidth --> ResiveMessage
            if (GridProperty.ActualWidth - ValueColumn.ActualWidth >= NameColumn.MinWidth)
            {
                if (_messageBroker != null)
                {
                    GridColumnSizeChange gridColumnSizeChange = new GridColumnSizeChange() { ActialWidth = new GridLength(ValueColumn.ActualWidth) };
                    _messageBroker.TryReceive<IGridColumnSizeChange>(gridColumnSizeChange);
                }
            }
            else
            {
                // else if ScrollViewerWidth - ValueColumn.width == 0 --> ValueColumn.width = ScrollViewerWidth / 2 & sender an Handled = true --> stop resize 
                if (GridProperty.ActualWidth - ValueColumn.ActualWidth == 0)
                {
                    ValueColumn.Width = new GridLength(GridProperty.ActualWidth / 2);
                    if (_messageBroker != null)
                    {
                        GridColumnSizeChange gridColumnSizeChange = new GridColumnSizeChange() { ActialWidth = new GridLength(ValueColumn.ActualWidth) };
                        _messageBroker.TryReceive<IGridColumnSizeChange>(gridColumnSizeChange);
                    }
                    e.Handled = true;
                }
                else 
                {
                    // else --> valueColumn.width = ScrollViewerWidth - NameColumnd.MinWidth  & sender an Handled = true --> stop resize
                    if (e.PreviousSize.Width > 0)
                    {
                        double valueColumnWidth = GridProperty.ActualWidth - NameColumn.MinWidth;
                        if (valueColumnWidth < 5) { valueColumnWidth = 5; }
                        ValueColumn.Width = new GridLength(valueColumnWidth);
                        e.Handled = true;
                    }
                }

            }
            // Runs in every case, storing the rendered value column width under
            // COLUMN_ACTUAL_WIDTH.
            IApplicationSettings applicationSettings = null;
            if (ServiceLocator.TryResolve<IApplicationSettings>(out applicationSettings))
            {
                applicationSettings.SetSetting("COLUMN_ACTUAL_WIDTH", this.ValueColumn.ActualWidth, true);
            }
        }

        /// <summary>
        /// Updates the Columns of the PropristiesCollectionGridView invoken from the UpdateLayoutMessage
        /// </summary>
        /// <param name="message">PropertyContentGridUpdateLayoutMessage</param>
        private void UpdateLayoutMessage(IPropertyContentGridUpdateLayoutMessage message)
        {
            GridLengthConverter _converter = new GridLengthConverter();
            // The width becomes text such as "250" or "2*"; marking the star with '#' and
            // splitting separates number and unit ("2*" → "2#*" → ["2", "*"]). Text such as "Auto"
            // fails the parse below, and nothing changes.
            var columnWidth = _converter.ConvertToString(this.PropertyControlGrid.ColumnDefinitions[1].Width);
            columnWidth = columnWidth.Replace("*", "#*");
            var widths = columnWidth.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (widths.Length != 0)
            {
                Double oldWidth = Double.MaxValue;
                if (Double.TryParse(widths[0],out oldWidth))
                {
                    // Widths above 10 move by 5 and smaller ones by 0.01, with the sign flipping
                    // on each message so the value swings around the original instead of drifting:
                    // 250 becomes 255, then the next message turns 255 back into 250.
                    if (oldWidth > 10)
                    {
                        _widthShift = _widthShift == 5 ? -5 : 5;
                    }
                    else
                    {
                        _widthShift = _widthShift == 0.01 ? -0.01 : 0.01;
                    }
                    // Floored at 1, then rejoined with any '*' so a star width keeps its unit,
                    // e.g. ["1.99", "*"] → "1.99*".
                    widths[0] = Math.Max((oldWidth + _widthShift), 1).ToString();

                    columnWidth = String.Join("", widths);

                    // Applied later at Render priority, with the new text passed as the argument
                    // rather than captured.
                    this.Dispatcher.BeginInvoke(new Action<string>((newColumnWidth) =>
                    {
                        this.PropertyControlGrid.ColumnDefinitions[1].Width = (GridLength)_converter.ConvertFromString(newColumnWidth);
                    }), DispatcherPriority.Render, columnWidth);
                }
            }
        }
    }
}
