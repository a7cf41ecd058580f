/*
 * While loaded, the main view listens on the message broker for update-main-control messages and
 * queues UpdateMainControl on the UI dispatcher, where it only writes timing log entries. Loading
 * also stores the window handle in application settings. It then follows the content's view model
 * chain down to an inspiration order property grid, and asks that grid to reload its list.
 * Unloading removes the broker receiver, so the registration lasts only between Loaded and
 * Unloaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPFFramework.Behaviors;
using WPFFramework.Services.Message;
using imos.MVVMHelper;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements;
using ElementManagerControl.ViewModel;
using imos.Base;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for MainUserControlView.xaml
    /// </summary>
    public partial class MainUserControlView : UserControl
    {
        /// <summary>
        /// Resolved once in the constructor and left null when the service locator has none; both
        /// uses check for null, so the view then simply skips messaging.
        /// </summary>
        private IMessageBroker _messageBroker;

        public MainUserControlView()
        {
            TimeSpanLog.TimeLog("Start constructor of MainUserControlView()");
            InitializeComponent();

            imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IMessageBroker>(out _messageBroker);
            TimeSpanLog.TimeLog("End constructor of MainUserControlView()");
        }

        protected override void OnInitialized(EventArgs e)
        {
            TimeSpanLog.TimeLog("MainUserControlView OnInitialized()");
            base.OnInitialized(e);
        }


        private void OnUpdateMainControlMessage(IUpdateMainControlMessage message)
        {
            TimeSpanLog.TimeLog("Start MainUserControlView.OnUpdateMainControlMessage(message)");
            // Falls back to the calling thread's dispatcher; a registered IUIDispatcher replaces
            // it, so the update is queued on the UI dispatcher even when the message arrives on
            // another thread.
            var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            imos.MVVMHelper.IUIDispatcher uiDispatcher = null;
            if (ServiceLocator.TryResolve<IUIDispatcher>(out uiDispatcher))
            {
                dispatcher = uiDispatcher.Dispatcher;
            }

            // BeginInvoke queues the call asynchronously, so the message sender does not wait for
            // UpdateMainControl.
            dispatcher.BeginInvoke(new Action(UpdateMainControl));
            TimeSpanLog.TimeLog("End MainUserControlView.OnUpdateMainControlMessage(message)");
        }

        private void UpdateMainControl()
        {
            TimeSpanLog.TimeLog("Start MainUserControlView.UpdateMainControl()");
            TimeSpanLog.TimeLog("End MainUserControlView.UpdateMainControl()");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TimeSpanLog.TimeLog("Start MainUserControlView.UserControl_Loaded(sedner, e)");
            if (_messageBroker != null)
            {
                // Paired with the removal in UserControl_Unloaded, so registrations stay matched
                // across repeated load and unload cycles.
                _messageBroker.AddReceiver<IUpdateMainControlMessage>(OnUpdateMainControlMessage);
            }


            // The presentation source exists only once the view is attached to a window, so the
            // handle is read here rather than in the constructor.
            System.Windows.Interop.HwndSource source = System.Windows.PresentationSource.FromVisual(this) as System.Windows.Interop.HwndSource;
            if (source != null)
            {
                // write IntPtr in ApplicationSettings
                IApplicationSettings applicationSettings = null;
                if (ServiceLocator.TryResolve<IApplicationSettings>(out applicationSettings))
                {
                    applicationSettings.SetSetting("MAIN_WINDOW_HANDLE", source.Handle, true);
                }
            }

            try
            {
                // Each step uses 'as' with a null check, so any mismatch along the chain skips the
                // reload; the catch logs other failures, including any thrown by ReloadTheList,
                // instead of letting them escape the Loaded event.
                if(this.Content != null)
                {
                    var elView = (this.Content as ElementManagerView);
                    if (elView!=null)
                    {
                        if (elView.DataContext != null)
                        {
                            var mainModel = (elView.DataContext as MainUserControlViewModel);
                            if (mainModel!= null)
                            {
                                if (mainModel.ContentSnapIn != null)
                                {
                                    var hisViewModel = mainModel.ContentSnapIn as HistoryContentViewModel;
                                    if (hisViewModel != null)
                                    {
                                        if (hisViewModel.ContentSnapIn != null)
                                        {
                                            var inspModel = hisViewModel.ContentSnapIn as InspirationOrderPropertyGridViewModel;

                                            if (inspModel != null)
                                            {
                                                inspModel.ReloadTheList();
                                            }

                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                imosLogging.Log(CoderE.HM, SeverityE.ERR, "MainUserControlView UserControl_Loaded Error:" + ex.ToString());
            }
            TimeSpanLog.TimeLog("End MainUserControlView.UserControl_Loaded(sedner, e)");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            TimeSpanLog.TimeLog("Start MainUserControlView.UserControl_Unloaded(sedner, e)");
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IUpdateMainControlMessage>(OnUpdateMainControlMessage);
            }
            TimeSpanLog.TimeLog("End MainUserControlView.UserControl_Unloaded(sedner, e)");
        }
    }
}
