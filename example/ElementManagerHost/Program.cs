using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.Dialogs.Variable;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.View;
using ElementManagerControl.View.OrderData;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.Content.OrderData;
using Host;
using imos.Data;
using imos.MVVMHelper;
using imos.Translation;
using WPFFramework.HelperClassen;
using WPFFramework.Services;

namespace ElementManagerHost
{
    /// <summary>
    /// The example host: it does the host program's part and no more. It registers the host's
    /// services (the stand-ins of stubs/Host, its settings from App.config) and shows the element
    /// manager (MainUserControlView on its MainUserControlViewModel) in a window; "variables [file]" runs the variables dialog as the host's tool does
    /// (the JSON of the file is the tool's "Data" parameter), "orders [order ...]" opens the order window on the orders opened last.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var app = new Application { ShutdownMode = ShutdownMode.OnMainWindowClose };
            var uiDispatcher = RegisterHostServices();
            string command = args.FirstOrDefault();

            if (command == "variables")
            {
                var parameters = new Dictionary<string, object> { ["Data"] = args.Length > 1 ? System.IO.File.ReadAllText(args[1]) : "{}" };
                var results = new Dictionary<string, object>();
                VariableController.ShowDialog(parameters, results);
                Console.WriteLine(results.TryGetValue("Result", out object result) ? result : "no result");
                return results.ContainsKey("Result") ? 0 : 1;
            }

            Window window;
            if (command == "orders")
                window = new OrderDataMainWindowView { DataContext = new OrderDataMainWindowViewModel(args.Skip(1).ToList(), 0, null, null) };
            else if (command == null)
                window = CreateElementManagerWindow();
            else
            {
                Console.Error.WriteLine("usage: ElementManagerHost [variables [file] | orders [order ...]]");
                return 2;
            }
            uiDispatcher.Window = window;
            return app.Run(window);
        }

        /// <summary>The element manager in a window, under the host's ribbon: buttons on the ribbon bar's commands.</summary>
        private static Window CreateElementManagerWindow()
        {
            var viewModel = new MainUserControlViewModel();
            var ribbon = new ToolBar();
            foreach (string tag in new[] { "Save", "Save_As", "Delete", "Rename", "New_Order", "New_Variable", "New_Variable_Family", "RefreshView", "Favourite", "Help" })
                ribbon.Items.Add(new Button { Content = tag, Command = viewModel.RibbonBar.RibbonBarButtonClick, CommandParameter = tag });
            ribbon.Items.Add(new Button { Content = "OK", Command = viewModel.RibbonBar.RibbonBarOkButtonClick });
            ribbon.Items.Add(new Button { Content = "Cancel", Command = viewModel.RibbonBar.RibbonBarCancelButtonClick });
            var panel = new DockPanel();
            DockPanel.SetDock(ribbon, Dock.Top);
            panel.Children.Add(ribbon);
            panel.Children.Add(new MainUserControlView { DataContext = viewModel });
            var window = new Window { Title = "Element manager", Content = panel };
            window.Closed += (sender, e) => viewModel.Dispose();
            return window;
        }

        /// <summary>Registers what the host program hands to the library.</summary>
        private static UIDispatcher RegisterHostServices()
        {
            var values = ConfigurationManager.AppSettings.AllKeys.ToDictionary(key => key, key => ConfigurationManager.AppSettings[key]);
            var settings = new HostSettings(values.ToDictionary(p => p.Key, p => (object)p.Value));
            var uiDispatcher = new UIDispatcher();

            ServiceLocator.Add<IimosAPIInterface>(new HostApi(values));
            ServiceLocator.Add<IApplicationSettings>(settings);
            ServiceLocator.Add<IimosApplicationSettings>(settings);
            ServiceLocator.Add<IMSGFile>(new HostMessageFile());
            ServiceLocator.Add<IDevLevel>(new HostDevLevel());
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(values.TryGetValue("CONNECTION_STRING", out string connectionString) ? connectionString : null));
            ServiceLocator.Add<IImosUserRights>(new ImosUserRights());
            ServiceLocator.Add<IUIDispatcher>(uiDispatcher);
            ServiceLocator.Add<IMessageBroker>(new MessageBroker());
            // The layout and the tree state, from the XML the host keeps of them; each puts itself into the settings.
            new SplitterValuesDictionary(settings.GetSetting("SPLITTER_VALUES") as string, settings);
            new ControlSettingsHelper(settings.GetSetting("CONTROL_SETTINGS") as string, settings);
            return uiDispatcher;
        }
    }
}
