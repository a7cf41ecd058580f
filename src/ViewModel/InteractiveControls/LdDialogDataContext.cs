/*
 * View model for a linear-division dialog. It wraps an LdDialogData model and exposes its formula,
 * length, divider thickness and reference points for binding, and it drives a DrawingViewModel
 * created for "LINEARDIVISION". Each setter writes the model only when the value changes, then
 * calls UpdatePicture to refresh and redraw. The drawing view model gets two callbacks:
 * GenerateParameter turns the model into strings, and ResponceToParameterChanges writes a length
 * coming back from the drawing into the model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using ImosGenPainter;
using WPFFramework;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class LdDialogDataContext : INotifyPropertyChanged
    {
        public LdDialogDataContext(IImosGen imosGen)
        {
            ModelLindiv = new LdDialogData();
            DrawingViewModel = new DrawingViewModel("LINEARDIVISION", imosGen);
            DrawingViewModel.GenerateParameter += new DrawingViewModel.DGenerateParameter(GenerateParameter);
            DrawingViewModel.ResponceToParameterChanges += new DrawingViewModel.DResponceToParameterChanges(ResponceToParameterChanges);
            // Executing this command redraws without touching the model, for example after the
            // RefPointsData object was changed in place, which the RefPoints setter cannot detect.
            CommandRefPointsChanged = new CommandButtonClick(new CommandButtonClick.OnClick(UpdatePicture));
        }

        public LdDialogData ModelLindiv { get; private set; }

        public string Formular
        {
            get { return ModelLindiv.Formular; }
            set
            {
                if (ModelLindiv.Formular != value)
                {
                    ModelLindiv.Formular = value;
                    UpdatePicture();
                }
            }
        }

        public double Length
        {
            get { return ModelLindiv.Length; }
            set
            {
                if (ModelLindiv.Length != value)
                {
                    ModelLindiv.Length = value;
                    UpdatePicture();
                }
            }
        }

        public double DividerThickness
        {
            get { return ModelLindiv.DividerThickness; }
            set
            {
                if (ModelLindiv.DividerThickness != value)
                {
                    ModelLindiv.DividerThickness = value;
                    UpdatePicture();
                }
            }
        }

        public RefPointsData RefPoints
        {
            get { return ModelLindiv.RefPoints; }
            set
            {
                // Uses RefPointsData's value comparison, so assigning a different object holding
                // the same five points skips the redraw.
                if (ModelLindiv.RefPoints != value)
                {
                    ModelLindiv.RefPoints = value;
                    UpdatePicture();
                }
            }
        }

        public ICommand CommandRefPointsChanged { get; private set; }

        public DrawingViewModel DrawingViewModel { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        private Dictionary<string, string> GenerateParameter()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>() { { "FORMULAR", Formular } };
            // Numbers use the invariant culture, so a length of 1200.5 is always sent as "1200.5"
            // and never with a locale's decimal comma.
            parameters.Add("LENGTH", Length.ToString(CultureInfo.InvariantCulture));
            parameters.Add("DIVIDERTHICKNESS", DividerThickness.ToString(CultureInfo.InvariantCulture));

            RefPointsData refPoints = RefPoints;
            // Each reference point is sent as the single character whose code equals the enum's
            // numeric value.
            parameters.Add("REFPOINT.LEFT", ((char)(int)refPoints.Left).ToString());
            parameters.Add("REFPOINT.CENTERLEFT", ((char)(int)refPoints.CenterLeft).ToString());
            parameters.Add("REFPOINT.CENTER", ((char)(int)refPoints.Center).ToString());
            parameters.Add("REFPOINT.CENTERRIGHT", ((char)(int)refPoints.CenterRight).ToString());
            parameters.Add("REFPOINT.RIGHT", ((char)(int)refPoints.Right).ToString());
            return parameters;
        }

        private void UpdatePicture()
        {
            DrawingViewModel.UpdateParameter();
            DrawingViewModel.DrawPicture();
        }

        private void ResponceToParameterChanges(Dictionary<string, string> parameter)
        {
            // A missing or unparsable LENGTH entry is ignored, and no other keys are read back.
            double length;
            if (parameter.ContainsKey("LENGTH")
                && double.TryParse(parameter["LENGTH"], NumberStyles.Float, CultureInfo.InvariantCulture, out length))
            {
                // Setting through the property means a changed length also redraws;
                // PropertyChanged is raised here by hand, even when the value was unchanged.
                Length = length;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Length"));
            }
        }
    }
}
