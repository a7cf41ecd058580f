/*
 * A WPF window that asks for its list to be filled once it loads and announces when its native
 * window is created, sending both messages through a message broker found by ServiceLocator. The
 * constructor resolves the settings and broker services into fields, and the load handler's queued
 * fill request later reads that broker field. OnSourceInitialized, which WPF calls before Loaded,
 * resolves its own broker. Each method catches and logs any exception instead of letting it
 * escape.
 */
using System;
using System.Windows;

using imos.Base;
using imos.MVVMHelper;
using ElementManagerControl.Services.Message;
using WPFFramework.Services.Message;

namespace ElementManagerControl.View.OrderData
{
    public partial class FavoritePrincipleItemSelectView : Window
    {
        #region Declaration Section
        /// <summary>
        /// Member for pass loaded event to establish user control can be shown.
        /// </summary>
        private Boolean userControlLoaded = false;

        /// <summary>
        /// Member for service of application settings interface.
        /// </summary>
        private IApplicationSettings settings;

        /// <summary>
        /// Resolved once in the constructor and read later by the queued fill request in
        /// Window_Loaded, which does not resolve it again.
        /// </summary>
        private IMessageBroker _messageBroker;
        #endregion

        #region Constructor Section
        /// <summary>
        /// Constructor for UI component; resolves the application settings and message broker services.
        /// </summary>
        public FavoritePrincipleItemSelectView()
        {
            // If InitializeComponent or either resolve throws, the exception is logged and
            // swallowed, so the window is still built but its service fields may not be set.
            try
            {
                InitializeComponent();

                ServiceLocator.TryResolve<IApplicationSettings>(out this.settings);
                ServiceLocator.TryResolve<IMessageBroker>(out _messageBroker);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.frmDataTableEdit, ex, "FavoritePrincipleItemSelectView(): Exception occurred!");
            }
        }
        #endregion

        #region Event Handler Section

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loaded can fire more than once for a window, so this flag limits the fill
                // request to the first time, while the registration steps below run on every load.
                if (userControlLoaded == false)
                {
                    // Deferred through the dispatcher so the fill request runs after the load
                    // handler, including the registrations below, has completed. The delegate
                    // reads _messageBroker when it runs and sends nothing if the constructor
                    // resolved none.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var data = new FavoriteFillListContentMessage();
                        // fill list content.
                        if (this._messageBroker != null)
                        {
                            this._messageBroker.TryReceive<IFavoriteFillListContentMessage>(data);
                        }
                    }));
                }

                imosLogging.Log(CoderE.frmDataTableEdit, SeverityE.Information, "FavoritePrincipleItemSelectView.Window_Loaded(object, RoutedEventArgs)...");

                IUIDispatcher UIDispatcherService = null;

                // A new dispatcher service bound to this window is registered only when none
                // exists yet, so any later load keeps the service already registered.
                if (ServiceLocator.TryResolve<IUIDispatcher>(out UIDispatcherService) == false)
                {
                    UIDispatcherService = new UIDispatcher();

                    UIDispatcherService.Dispatcher = this.Dispatcher;
                    UIDispatcherService.Window = this;

                    ServiceLocator.Add<IUIDispatcher>(UIDispatcherService);
                }

                // This local hides the settings field and is resolved again here instead of using
                // the value from the constructor.
                IApplicationSettings settings = null;

                if (ServiceLocator.TryResolve<IApplicationSettings>(out settings) == true)
                {
                    settings.SetSetting("MAIN_WINDOW", this, true);
                }

                // This is set only after the steps above succeed, so if any of them throws, the
                // next Loaded event queues the fill request again.
                userControlLoaded = true;

                imosLogging.Log(CoderE.frmDataTableEdit,SeverityE.Information, "OrderDataMainWindowView.Window_Loaded(object, RoutedEventArgs) complete.");
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.frmDataTableEdit, ex, "FavoritePrincipleItemSelectView.Window_Loaded(object, RoutedEventArgs): Exception occurred!");
            }
        }
        /// <summary>
        /// WPF calls this once the native window handle exists, which happens before Loaded, so
        /// this message goes out before the fill request.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            try
            {
            imosLogging.Log(CoderE.frmDataTableEdit, SeverityE.Information, "OrderDataMainWindowView: OnSourceInitialized(EventArgs)...");

            IMessageBroker messageBroker = null;

            // If no broker resolves, no message is sent and only the two log entries are written.
            if (ServiceLocator.TryResolve<IMessageBroker>(out messageBroker) == true)
            {
                IFavoriteWindowSourceInitializedMessage data = new FavoriteWindowSourceInitializedMessage();

                messageBroker.TryReceive<IFavoriteWindowSourceInitializedMessage>(data);
            }

            imosLogging.Log(CoderE.frmDataTableEdit, SeverityE.Information, "OrderDataMainWindowView: ...OnSourceInitialized(EventArgs) complete.");
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.frmDataTableEdit, ex, "FavoritePrincipleItemSelectView.OnSourceInitialized(EventArgs): Exception occurred!");
            }
        }
        #endregion
    }
}
