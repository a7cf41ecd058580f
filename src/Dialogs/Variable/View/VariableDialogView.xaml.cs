/*
 * Code-behind for the dialog window: the constructor loads the XAML, then installs the framework's
 * Telerik localization service.
 */
using System.Windows;

namespace ElementManagerControl.Dialogs.Variable.View
{
    /// <summary>
    /// Interaction logic for VariableDialogView.xaml
    /// </summary>
    public partial class VariableDialogView : Window
    {
        public VariableDialogView()
        {
            InitializeComponent();
            // Manager is static, so this affects every Telerik control in the process.
            Telerik.Windows.Controls.LocalizationManager.Manager = new WPFFramework.Services.TelerikLocalizationService();
        }
    }
}
