/*
 * Binds an editing view to a drawing: Formular, Length, DividerThickness and RefPoints read and
 * write the held LdDialogData, and each real change redraws through the DrawingViewModel. The
 * constructor hooks GenerateParameter and ResponceToParameterChanges into that drawing model, so
 * parameter values flow out as a string dictionary and an edited LENGTH flows back in.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using ImosGenPainter;
using imos.MVVMHelper;
using System.Collections.Generic;
using System.Globalization;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class LinearDivisionControlViewModel : BaseInteracviteControlViewModel
    {
        /// <summary>
        /// ModelLindiv starts from the LdDialogData defaults; CommandRefPointsChanged ignores its
        /// command parameter and simply redraws.
        /// </summary>
        public LinearDivisionControlViewModel(ImosGenPainter.IImosGen imosGen)
        {
            ModelLindiv = new LdDialogData();
            DrawingViewModel = new DrawingViewModel("LINEARDIVISION", imosGen);
            DrawingViewModel.GenerateParameter += GenerateParameter;
            DrawingViewModel.ResponceToParameterChanges += ResponceToParameterChanges;

            CommandRefPointsChanged = new RelayCommand(UpdatePicture);
            Commands.Add(CommandRefPointsChanged);
        }

        protected override void Deinitialize()
        {
            // Disposes the drawing model created in the constructor before the base cleanup runs.
            if (DrawingViewModel != null)
                DrawingViewModel.Dispose();
            base.Deinitialize();
        }

        public LdDialogData ModelLindiv { get; private set; }

        public string Formular
        {
            get
            {
                return ModelLindiv.Formular;
            }
            // Setters redraw only when the value differs and raise no property-change notification
            // themselves, which is why ResponceToParameterChanges raises one for Length
            // explicitly.
            set
            {
                if (ModelLindiv.Formular != value)
                {
                    ModelLindiv.Formular = value;
                    UpdatePicture(null);
                }
            }
        }
        public double Length
        {
            get
            {
                return ModelLindiv.Length;                
            }
            set
            {
                if (ModelLindiv.Length != value)
                {
                    ModelLindiv.Length = value;
                    UpdatePicture(null);
                }
            }
        }
        public double DividerThickness
        {
            get
            {
                return ModelLindiv.DividerThickness;                
            }
            set
            {
                if (ModelLindiv.DividerThickness != value)
                {
                    ModelLindiv.DividerThickness = value;
                    UpdatePicture(null);
                }
            }
        }
        public RefPointsData RefPoints
        {
            get
            {
                return ModelLindiv.RefPoints;
            }
            set
            {
                if (ModelLindiv.RefPoints != value)
                {
                    ModelLindiv.RefPoints = value;
                    UpdatePicture(null);
                }
            }
        }
        public RelayCommand CommandRefPointsChanged { get; private set; }


        #region Interface Member
        public DrawingViewModel DrawingViewModel { get; set; }
        #endregion Inteface I2dPainter
        /// <summary>
        /// Numbers use the invariant culture so the drawing always receives a period as decimal
        /// separator whatever the UI locale, e.g. Length 1000.5 gives "1000.5"; each reference
        /// point value is cast to char and sent as a one-character string.
        /// </summary>
        private Dictionary<string, string> GenerateParameter()
        {
            Dictionary<string, string> parameter = new Dictionary<string, string>() { { "FORMULAR", Formular } };
            parameter.Add("LENGTH", Length.ToString(CultureInfo.InvariantCulture));
            parameter.Add("DIVIDERTHICKNESS", DividerThickness.ToString(CultureInfo.InvariantCulture));
            RefPointsData refPoints = RefPoints;
            parameter.Add("REFPOINT.LEFT", ((char)refPoints.Left).ToString());
            parameter.Add("REFPOINT.CENTERLEFT", ((char)refPoints.CenterLeft).ToString());
            parameter.Add("REFPOINT.CENTER", ((char)refPoints.Center).ToString());
            parameter.Add("REFPOINT.CENTERRIGHT", ((char)refPoints.CenterRight).ToString());
            parameter.Add("REFPOINT.RIGHT", ((char)refPoints.Right).ToString());
            return parameter;
        }

        private void UpdatePicture(object prop)
        {
            DrawingViewModel.UpdateParameter();
            DrawingViewModel.DrawPicture();
        }
        /// <summary>
        /// Accepts a LENGTH value coming back from the drawing; a missing key or text that fails
        /// invariant-culture parsing leaves Length unchanged. Assigning Length redraws only if the
        /// value differs, and the explicit notification afterwards updates bound views, since the
        /// setter raises none.
        /// </summary>
        private void ResponceToParameterChanges(Dictionary<string, string> parameter)
        {
            double newValue;
            if (parameter.ContainsKey("LENGTH") && ViewModelBase.TryParseInvariantCulture(parameter["LENGTH"], out newValue, true))
            {
                Length = newValue;
                OnPropertyChanged(() => Length);
            }
        }

        public override void ResetProperties()
        {
        }

        public override void Refresh(params InteractiveControlProperty[] property)
        {

        }
    }
}
