/*
 * Code-behind for a WPF property grid control that sizes its name and value columns, shares the
 * value column's width through a message broker and application settings, and tells pages which
 * field got focus. The broker is resolved once in the constructor and may stay null, so every use
 * checks it first. The Loaded handler sets the flag that lets size changes save splitter widths,
 * installs the save-name validation proxy and registers the layout-update receiver. The Unloaded
 * handler removes that receiver again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using imos.MVVMHelper;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using WPFFramework.Services.Message;
using ElementManagerControl.Services.Views.Constraints;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaktionslogik für PropertyGridView.xaml
    /// </summary>
    public partial class PropertyGridView: UserControl , IPropertyViewRootContainer
    {
        /// <summary>
        /// Stays null when no IMessageBroker is registered; focus forwarding, width broadcasts and
        /// the layout receiver are then all skipped.
        /// </summary>
        private IMessageBroker _messageBroker;
        /// <summary>
        /// This flag is set to true once the control has loaded.
        /// </summary>
        bool userControlLoaded = false;

        /// <summary>
        /// Gives the rendered width, so it is 0 until the column has been laid out.
        /// </summary>
        public double ValueColumnWidth{
            get
            {
                return ValueColumn.ActualWidth;
            }
        }

        /// <summary>
        /// Its sign alternates on each layout-update message. The start value 0.05 equals neither 5
        /// nor 0.01, so the first message always shifts by +5 or +0.01.
        /// </summary>
        private double _widthShift = 0.05;


        public PropertyGridView()
        {
            InitializeComponent();
            ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
            // The fields mark their GotFocus handled, so the grid takes handled ones too.
            AddHandler(GotFocusEvent, new RoutedEventHandler(Field_GotFocus), true);
        }

        /// <summary>Tells the pages (OnFocusedItem) which field got the focus: the one the focused element shows.</summary>
        private void Field_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only an element whose DataContext is a BasePropertyViewModel counts as a field;
            // focus landing on anything else sends no message.
            var field = (e.OriginalSource as FrameworkElement)?.DataContext as BasePropertyViewModel;
            if (field != null && _messageBroker != null)
                _messageBroker.TryReceive<IPropertyItemFocusedMessage>(new PropertyItemFocusedMessage { FocusedItem = field });
        }

        /// <summary>
        /// Picks one of three cases from the room left for the name column, which is the grid width
        /// minus the value column width. Example with name MinWidth 100: grid 300 and value 150
        /// leave 150, so the width is broadcast; value 300 leaves 0, so the value column is halved;
        /// value 250 leaves 50, so the value column is reset to 200.
        /// </summary>
        private void GridSplitter_SizeChanged(object sender, SizeChangedEventArgs e)
        {

            if (GridProperty.ActualWidth - ValueColumn.ActualWidth >= NameColumn.MinWidth )
            {
                if (_messageBroker != null)
                {
                    IGridColumnSizeChange message = new GridColumnSizeChange()
                    {
                        ActialWidth = new GridLength(ValueColumn.ActualWidth),
                    };
                    _messageBroker.TryReceive<IGridColumnSizeChange>(message);
                }
            }
            else if (GridProperty.ActualWidth - ValueColumn.ActualWidth == 0)
            {
                // The value column has taken the whole grid, so the two columns are split evenly.
                ValueColumn.Width = new GridLength(GridProperty.ActualWidth / 2);

                if (_messageBroker != null)
                {
                    IGridColumnSizeChange message = new GridColumnSizeChange()
                    {
                        ActialWidth = new GridLength(ValueColumn.ActualWidth),
                    };
                    _messageBroker.TryReceive<IGridColumnSizeChange>(message);
                }
                e.Handled = true;
            }
            else if (e.PreviousSize.Width > 0)
            {
                double valuecolumnwidth = GridProperty.ActualWidth - NameColumn.MinWidth;
                // Keeps the value column at 5 or more when the grid is narrower than the name
                // column's minimum plus 5, for example grid 102 gives 2, which becomes 5.
                if (valuecolumnwidth < 5)
                {
                    valuecolumnwidth = 5;
                }
                ValueColumn.Width = new GridLength(valuecolumnwidth);
                
                e.Handled = true;
            }

            // Widths are saved only after Loaded, so layout passes before then do not overwrite
            // the stored splitter values.
            if (userControlLoaded)
            {
                var converter = new GridLengthConverter();
                // Gives strings such as "2*" or "150" that keep star sizing.
                var nameColumnWidth = converter.ConvertToString(NameColumn.Width);
                var valueColumnWidth = converter.ConvertToString(ValueColumn.Width);

                var splitterValues = SplitterValuesDictionary.GetSplitterValues();
                if (splitterValues != null)
                {
                    splitterValues.PropertyGridView_NameColumnWidth = nameColumnWidth;
                    splitterValues.PropertyGridView_ValueColumnWidth = valueColumnWidth;
                }
            }

            // Runs on every size change, whichever branch was taken above.
            IApplicationSettings _applicationSettings = null;
            if(ServiceLocator.TryResolve(out _applicationSettings))
            {
                _applicationSettings.SetSetting("COLUMN_ACTUAL_WIDTH", ValueColumn.ActualWidth, true);
            }
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            userControlLoaded = true;
            // The save-as rule asks the page shown now for its editor's name check (its own name passes); a refused
            // name, which the binding keeps from SaveAsName, puts the page in error, so neither save takes the last accepted text.
            ValueValidationRule.ValueProxy = new ValueProxy { IsSaveNameValidFunc = (string name, ref string errorTitle, ref string errorMessage) => (DataContext as BasePropertyGridViewModel)?.IsSaveNameValidFunc?.Invoke(name, ref errorTitle, ref errorMessage) ?? true,
                SetUserEnteredValidNameFunc = valid => { if (DataContext is BasePropertyGridViewModel page) page.IsError = !valid; } };
            // Paired with RemoveReceiver in the Unloaded handler, so a control that is unloaded
            // and loaded again holds only one subscription.
            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IPropertyContentGridUpdateLayoutMessage>(UpdateLayoutMessage);
            }

            IApplicationSettings _applicationSettings = null;
            if (ServiceLocator.TryResolve(out _applicationSettings))
            {
                // Stores the grid element itself, not a number, under this setting.
                _applicationSettings.SetSetting("SCROLL_VIEW", GridProperty, true);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IPropertyContentGridUpdateLayoutMessage>(UpdateLayoutMessage);
            }
        }

        /// <summary>
        /// Nudges the width of the second PropertyControlGrid column back and forth to force a new
        /// layout. For example, "2*" becomes "2#*", which splits into "2" and "*"; 2 is at most 10,
        /// so the shift is ±0.01 and the result is "2.01*". The pixel width "150" shifts by ±5 to
        /// "155". A width such as "Auto" fails to parse and is left unchanged.
        /// </summary>
        private void UpdateLayoutMessage(IPropertyContentGridUpdateLayoutMessage message)
        {
            GridLengthConverter converter = new GridLengthConverter();

            string columnWidth = converter.ConvertToString(PropertyControlGrid.ColumnDefinitions[1].Width);
            columnWidth = columnWidth.Replace("*", "#*");

            var columnWidthArray = columnWidth.Split("#".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (columnWidthArray.Length > 0)
            {
                double width = double.MaxValue;
                if (double.TryParse(columnWidthArray[0], out width))
                {
                    if (width > 10)
                    {
                        // Alternates +5 and -5, so two messages in a row bring the width back to
                        // where it started.
                        _widthShift = _widthShift == 5 ? - 5 : 5;
                    }
                    else
                    {
                        _widthShift = _widthShift == 0.01 ? -0.01 : 0.01;
                    }
                    
                    // Erhöhe um Bruchteil (0.01). Bei Erreichen von 0.02 wird wieder um diesen Wert vermindert. 
                    // Es wird der Bruchteil gewählt, da es vorher bei der Verwendung von zuganzen Zahlen zu einem 
                    // lästigem Springen im Value-Dokumenten-Fenster gekommen ist. Unten wird Math.Max(+1, ...) genutzt
                    // um sicherzustellen, dass der Wert nicht kleiner 1 wird.
                    columnWidthArray[0] = Math.Max(width + _widthShift, 1).ToString();

                    // Joins the number back to its "*" unit, if it had one.
                    columnWidth = String.Join("", columnWidthArray);

                    // The assignment is deferred to Render priority, so the new width is applied
                    // on a later dispatcher pass rather than inside the message call.
                    this.Dispatcher.BeginInvoke(new Action<string>((newColumnWidth) =>
                    {
                        PropertyControlGrid.ColumnDefinitions[1].Width = (GridLength)converter.ConvertFromString(newColumnWidth);

                    }), System.Windows.Threading.DispatcherPriority.Render, columnWidth);
                }
            }
        }
    }
}
