/*
 * Shows machine stop types in a grid whose column headers are translated when the control loads. A
 * message-file translator is resolved at construction, and Translate falls back to the given text
 * when none is found. A row button cancels any open edit before running the grid's delete command.
 */
using imos.Translation;
using imos.MVVMHelper;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for CAMMachineStopTypeCollectionGridView.xaml
    /// </summary>
    public partial class CAMMachineStopTypeCollectionGridView : UserControl
    {
        /// <summary>
        /// The _MSG file
        /// </summary>
        private IMSGFile _msgFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="CAMMachineStopTypeCollectionGridView"/> class.
        /// </summary>
        public CAMMachineStopTypeCollectionGridView()
        {
            InitializeComponent();

            // TryResolve leaves _msgFile null when no translator is registered; Translate checks
            // for that.
            ServiceLocator.TryResolve(out _msgFile);            
        }

        /// <summary>
        /// Translates the specified ims g code.
        /// </summary>
        /// <param name="iMSGCode">The ims g code.</param>
        /// <param name="sourceText">The source text.</param>
        /// <returns></returns>
        public string Translate(int iMSGCode, string sourceText)
        {
            if (this._msgFile != null)
                return this._msgFile.Translate(iMSGCode, sourceText);

            // Without a translator, the fallback text is returned unchanged, e.g. Translate(7003,
            // "Name") gives "Name".
            return sourceText;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each header pairs a message code with its fallback text.
            NumberLabel.Text = Translate(6203, "Nr");
            NameLabel.Text = Translate(7003, "Name");
            CommentLabel.Text = Translate(7196, "Kommentar");
            XMirroredLabel.Text = Translate(19294, "Gespiegelt X");
            YMirroredLabel.Text = Translate(19295, "Gespiegelt Y");
            MinPartX.Text = Translate(25794, "Minimale Bauteilgröße X");
            MinPartY.Text = Translate(25795, "Minimale Bauteilgröße Y");
            MaxPartX.Text = Translate(25796, "Maximale Bauteilgröße X");
            MaxPartY.Text = Translate(25797, "Maximale Bauteilgröße Y");
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The open edit is cancelled before the row is deleted.
            this.MachineStopGridView.CancelEdit();
            Button obj = e.Source as Button;
            // Only a Button source supplies the CommandParameter; other sources do nothing, and a
            // null Delete command is skipped.
            if (obj != null)
                RadGridViewCommands.Delete?.Execute(obj.CommandParameter);
        }
    }
}
