/*
 * Code-behind for a WPF window that shows order data and talks to the rest of the program through
 * a service locator and a message broker. Construction resolves settings and the broker. Loading
 * posts a message asking for the tree to be filled, registers a UI dispatcher and the window
 * itself as a setting, and restores two column widths from the view model. Later size changes
 * write those widths back, so both directions use the same converter string form. F1 sends a
 * help-start message, and the focus handlers read or write a help-content setting.
 */
using System;
using System.Windows;
using System.Windows.Input;

using imos.Base;
using imos.MVVMHelper;

using ElementManagerControl.ViewModel.Content.OrderData;

using WPFFramework.Services.Message;
using WPFFramework.HelperClassen;
using System.Windows.Controls;

namespace ElementManagerControl.View.OrderData
{
    /// <summary>
    /// Interaction logic for OrderDataMainWindowView.xaml
    /// </summary>
    public partial class OrderDataMainWindowView : Window
    {
        /// <summary>
        /// Set at the end of the first successful Loaded pass; until then the fill-tree message may
        /// be posted again and SizeChanged does not overwrite the stored widths.
        /// </summary>
        bool                                  userControlLoaded = false;
        /// <summary>
        /// Resolved once in the constructor; both focus handlers skip their work when it is null.
        /// </summary>
        IApplicationSettings                  settings          = null;
        private IMessageBroker				  _messageBroker    = null;

        public OrderDataMainWindowView()
        {
            try
            {
                InitializeComponent();

                // A failed resolution is not an error here; later uses check these fields for
                // null, so a missing service only disables the features that depend on it.
                ServiceLocator.TryResolve<IApplicationSettings>(out settings);
                ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.AUTOCADINTERFACE, ex, "OrderDataMainWindowView(): Exception occurred!");
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!userControlLoaded)
                {
                    // BeginInvoke queues the fill-tree request on the application dispatcher, so
                    // it runs only after this handler returns, after ViewLoded and the width
                    // restore.
                    System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        OrderDataFillTreeContentMessage navigationMessage = new OrderDataFillTreeContentMessage();
                        this._messageBroker?.TryReceive<IOrderDataFillTreeContentMessage>((IOrderDataFillTreeContentMessage)navigationMessage);
                    }));
                }
                imosLogging.Log(CoderE.AUTOCADINTERFACE, SeverityE.DEBUG, $"OrderDataMainWindowView.Window_Loaded(object, RoutedEventArgs)...");

                IUIDispatcher wDispatcher = null;
                // The first window to load supplies the shared dispatcher; later windows reuse the
                // one already registered.
                if (!ServiceLocator.TryResolve<IUIDispatcher>(out wDispatcher))
                {
                    wDispatcher            = new UIDispatcher();
                    wDispatcher.Dispatcher = this.Dispatcher;
                    wDispatcher.Window     = this;
                    ServiceLocator.Add<IUIDispatcher>(wDispatcher);
                }

                IApplicationSettings wsettings = null;
                if (ServiceLocator.TryResolve<IApplicationSettings>(out wsettings))
                {
                    // register and MAIN_WINDOW
                    wsettings.SetSetting("MAIN_WINDOW", this, true);
                }

                OrderDataMainWindowViewModel vm = this.DataContext as OrderDataMainWindowViewModel;
                if (vm != null)
                {
                    // Runs before the widths are read, so any values the view model sets up when
                    // the view loads are the ones applied below.
                    vm.ViewLoded();

                    // The converter parses the stored strings into GridLength values, e.g. "300"
                    // gives a 300-pixel column, "2*" a star width and "Auto" an auto width.
                    System.Windows.GridLengthConverter converter = new System.Windows.GridLengthConverter();

                    string mainsplitcontainterWidth = vm.MainSplitContainerWidth;
                    string mainSplitPropertyWidth = vm.MainSplitPropertyWidth;

                    if (!string.IsNullOrEmpty(mainsplitcontainterWidth))
                    {
                        // The container width is applied to PropertyGridColumn and the property
                        // width to MainColumn; SizeChanged reads them back in the same pairing, so
                        // the values round-trip unchanged.
                        this.PropertyGridColumn.Width = (GridLength)converter.ConvertFromString(mainsplitcontainterWidth);
                    }

                    if (!string.IsNullOrEmpty(mainSplitPropertyWidth))
                    {
                        this.MainColumn.Width = (GridLength)converter.ConvertFromString(mainSplitPropertyWidth);
                    }
                }

                // Reached only if nothing above threw; after an exception the flag stays false and
                // the next Loaded repeats the first-load work.
                userControlLoaded = true;
                TreeViewModelSnapIn.Focus();
                imosLogging.Log(CoderE.AUTOCADINTERFACE, SeverityE.DEBUG, $"OrderDataMainWindowView.Window_Loaded(object, RoutedEventArgs) complete.");
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.AUTOCADINTERFACE, ex, $"OrderDataMainWindowView.Window_Loaded(object, RoutedEventArgs): Exception occurred!");
            }
        }

        /// <summary>
        /// Runs when the window's native handle is created, before Loaded, and announces that
        /// through its own message type.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            try
            {
                imosLogging.Log(CoderE.AUTOCADINTERFACE, SeverityE.DEBUG, $"OrderDataMainWindowView: OnSourceInitialized(EventArgs)...");

                // A local lookup that shadows the field of the same name, so this works even when
                // the constructor's lookup failed.
                IMessageBroker _messageBroker = null;
                if (ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker))
                {
                    IOrderDataWndSourceInitializedMessage wndSourceInitializedMessage = new OrderDataWndSourceInitializedMessage();
                    _messageBroker.TryReceive<IOrderDataWndSourceInitializedMessage>(wndSourceInitializedMessage);
                }

                imosLogging.Log(CoderE.AUTOCADINTERFACE, SeverityE.DEBUG, $"OrderDataMainWindowView: ...OnSourceInitialized(EventArgs) complete.");
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.AUTOCADINTERFACE, ex, "OrderDataMainWindowView.OnSourceInitialized(EventArgs): Exception occurred!");
            }
        }


        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                imosLogging.Log(CoderE.WPFFRAMEWORK, SeverityE.DEBUG, $"PDTLinkWindowView: Window_KeyDown(object, KeyEventArgs)...");

                // Only F1 is acted on; every other key just passes through the two debug logs.
                if (e.Key == Key.F1)
                {
                    IMessageBroker _messageBroker = null;
                    if (ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker))
                    {
                        IStartHelpMessage wMsg = new StartHelpMessage();
                        _messageBroker.TryReceive<IStartHelpMessage>(wMsg);
                    }
                }
                imosLogging.Log(CoderE.AUTOCADINTERFACE, SeverityE.DEBUG, $"PDTLinkWindowView: ...Window_KeyDown(object, KeyEventArgs) complete.");
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.AUTOCADINTERFACE, ex, "OrderDataMainWindowView.Window_KeyDown(object, KeyEventArgs): Exception occurred!");
            }
        }


        private void ContentControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Blocks layout passes that happen before Loaded has restored the saved widths
                // from replacing them with default values.
                if (this.userControlLoaded)
                {
                    System.Windows.GridLengthConverter converter = new System.Windows.GridLengthConverter();

                    // Converting back to strings gives the same form that Window_Loaded parses,
                    // e.g. a 300-pixel column becomes "300".
                    string mainsplitcontainterWidth = converter.ConvertToString(PropertyGridColumn.Width);
                    string mainSplitPropertyWidth = converter.ConvertToString(MainColumn.Width);

                    OrderDataMainWindowViewModel vm = this.DataContext as OrderDataMainWindowViewModel;
                    if (vm != null)
                    {
                        vm.MainSplitContainerWidth = mainsplitcontainterWidth;
                        vm.MainSplitPropertyWidth = mainSplitPropertyWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.AUTOCADINTERFACE, ex, "OrderDataMainWindowView.ContentControl_SizeChanged(object, KeyEventArgs): Exception occurred!");
            }
        }

        private void ContentControl_GotFocus(object sender, RoutedEventArgs e)
        {
            if (settings != null)
            {
                // Overwrites any earlier value with a fixed identifier each time the content
                // control gains focus.
                settings.SetSetting("CURRENT_HELPCONTENT", "568", true);
            }
        }
        private void ContentViewModelSnapIn_GotFocus(object sender, RoutedEventArgs e)
        {
            // Default identifier, kept when the settings service is missing or has no
            // CURRENT_HELPCONTENT value yet.
            string helpcontent = "20000";
            if (settings != null)
            {
                // GetSetting may return null for a key that has not been set, so the default stays
                // in that case.
                object settingHelpContent = settings.GetSetting("CURRENT_HELPCONTENT");
                if (settingHelpContent != null)
                {
                    helpcontent = settingHelpContent.ToString();
                }
            }
        }
    }
}
