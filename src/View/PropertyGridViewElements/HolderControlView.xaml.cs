/*
 * Property view that sets column widths at construction and, on each Loaded, fills the width,
 * height and arc-height labels with translated texts.
 */
using System.Windows;
using System.Windows.Controls;
using imos.MVVMHelper;
using imos.Translation;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für HolderControlView.xaml
    /// </summary>
    public partial class HolderControlView
    {
        private IMSGFile _msgFile;
        private IMessageBroker _messageBroker;

        public HolderControlView()
        {
            InitializeComponent();

            ServiceLocator.TryResolve(out _msgFile);
            ServiceLocator.TryResolve(out _messageBroker);

            new Services.Views.PropertyViewColumnWidths().Init(this, textBoxGrid, TextBoxValue);
        }

        /// <summary>
        /// Without a resolved message file, the German source text is returned unchanged.
        /// </summary>
        public string Translate(int iMSGCode, string sourceText)
        {
            if (_msgFile != null)
            {
                return _msgFile.Translate(iMSGCode, sourceText);
            }

            return sourceText;
        }



        /// <summary>
        /// Runs on every load, so the labels are translated again each time the control is shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            WidthLabel.Text = Translate(4967, "Breite");
            HeightLabel.Text = Translate(4969, "Höhe");
            ArcWidthLabel.Text = Translate(11662, "Bogenhöhe");
        }
    }
}
