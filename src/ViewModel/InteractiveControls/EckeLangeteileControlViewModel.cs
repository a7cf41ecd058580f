/*
 * Keeps the corner settings of the Vorne and Hinten sides of an element and turns them into
 * Visibility flags that choose between alternative corner drawings. Refresh takes keyed values
 * from outside, stores the angle codes and diameters, then recomputes the flags for both sides. A
 * user click instead advances one side's angle code and redraws only that side. It then raises
 * OnControlPropertyChanged with all six values under the same keys Refresh reads, so the result
 * can be fed straight back. The draw methods take their only input from the private fields, and
 * every flag setter raises a change notification.
 */
using System;
using System.Windows;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class EckeLangeteileControlViewModel : BaseInteracviteControlViewModel
    {
        /// <summary>
        /// Raised with the full six-value snapshot after a user click changes either angle code;
        /// Refresh never raises it.
        /// </summary>
        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        /// <summary>
        /// Angle code for the Vorne side: 3 selects the Bogen drawing and 2 the asymmetric corner,
        /// while 0 and 1 give the symmetric or normal corner depending on _dia_Ubst_V. Any other
        /// value leaves the Vorne flags as they were.
        /// </summary>
        private int _winkel_V;

        /// <summary>
        /// True after the last user click went to the Hinten side, false after one on the Vorne
        /// side; Refresh does not change it.
        /// </summary>
        public bool Hinten
        {
            get { return hinten; }
            set { hinten = value; }
        }

        private bool hinten;

        /// <summary>
        /// Must be greater than zero for the symmetric drawing, and together with _dia_Ubs_Vy for
        /// the asymmetric one; zero or a negative value falls back to the normal drawing.
        /// </summary>
        private float _dia_Ubst_V;

        private float _dia_Ubs_Vy;

        /// <summary>
        /// Same codes as _winkel_V, read by drawHinten.
        /// </summary>
        private int _winkel_H;

        private float _dia_Ubst_H;

        private float _dia_Ubs_Hy;

        /// <summary>
        /// These backing fields start as Visibility.Visible, the enum's zero value, until the first
        /// draw of a handled code collapses all but one of them.
        /// </summary>
        private Visibility _vorneBogen;
        private Visibility _vorneNormal;
        private Visibility _vorneSymetrich;
        private Visibility _vorneAsymetrich;

        private Visibility _hintenBogen;
        private Visibility _hintenNormal;
        private Visibility _hintenSymetrich;
        private Visibility _hintenAsymetrich;
        /// <summary>
        /// The horizontal pair exists only for Hinten: the asymmetric one is shown only for an
        /// asymmetric Hinten corner, the normal one in every other handled case.
        /// </summary>
        private Visibility _hintenHorizontalAsymetrich;
        private Visibility _hintenHorizontalNormal;

        /// <summary>
        /// Leaves all stored angles, diameters and flags as they are.
        /// </summary>
        public override void ResetProperties()
        {
        }

        /// <summary>
        /// Each property updates only the field its key names, and unknown keys are skipped. Keys
        /// that are not sent keep their previous values, so a partial update redraws using the old
        /// values for the rest. Both sides are redrawn even if only one changed.
        /// </summary>
        public override void Refresh(params InteractiveControlProperty[] property)
        {

            foreach (InteractiveControlProperty ip in property)
            {
                if (ip.Key == "WINKEL_V")
                {
                    // Convert.ToInt32 throws on a value it cannot convert, such as a non-numeric
                    // string. The exception ends the loop before any redraw, while fields set
                    // earlier in the loop keep their new values.
                    _winkel_V = Convert.ToInt32(ip.Value);
                }
                else if (ip.Key == "DIA_UBST_V")
                {
                    // The float is parsed from the value's string form and stored only through the
                    // callback, so the field changes only if the converter calls it.
                    DataFieldConverter.ConvertFloatFromString(ip.Value.ToString(), delegate (float f) {
                        _dia_Ubst_V = f;
                    }, null);
                }
                else if (ip.Key == "DIA_UBS_VY")
                {
                    DataFieldConverter.ConvertFloatFromString(ip.Value.ToString(), delegate (float f) {
                        _dia_Ubs_Vy = f;
                    }, null);
                }
                else if (ip.Key == "WINKEL_H")
                {
                    _winkel_H = Convert.ToInt32(ip.Value);
                }
                else if (ip.Key == "DIA_UBST_H")
                {
                    DataFieldConverter.ConvertFloatFromString(ip.Value.ToString(), delegate (float f) {
                        _dia_Ubst_H = f;
                    }, null);
                }
                else if (ip.Key == "DIA_UBS_HY")
                {
                    DataFieldConverter.ConvertFloatFromString(ip.Value.ToString(), delegate (float f) {
                        _dia_Ubs_Hy = f;
                    }, null);
                }
            }
            //update
            drawVorne();
            drawHinten();
        }

        /// <summary>
        /// For each handled code exactly one of the four Vorne flags becomes Visible. Example:
        /// _winkel_V = 2, _dia_Ubst_V = 10 and _dia_Ubs_Vy = 0 fail the both-positive test, so
        /// VorneNormal is shown instead of VorneAsymetrich.
        /// </summary>
        private void drawVorne()
        {
            switch (_winkel_V)
            {
                case 3: //bogen
                    VorneAsymetrich = Visibility.Collapsed;
                    VorneBogen = Visibility.Visible;
                    VorneSymetrich = Visibility.Collapsed;
                    VorneNormal = Visibility.Collapsed;
                    break;
                case 2: //asymetrische Ecke
                    if (_dia_Ubst_V > 0 && _dia_Ubs_Vy > 0)
                    {
                        VorneAsymetrich = Visibility.Visible;
                        VorneBogen = Visibility.Collapsed;
                        VorneSymetrich = Visibility.Collapsed;
                        VorneNormal = Visibility.Collapsed;
                    }
                    else
                    {
                        VorneAsymetrich = Visibility.Collapsed;
                        VorneBogen = Visibility.Collapsed;
                        VorneSymetrich = Visibility.Collapsed;
                        VorneNormal = Visibility.Visible;
                    }
                    break;
                // Codes 0 and 1 share the same drawing.
                case 0:
                case 1:
                    if (_dia_Ubst_V > 0)
                    {
                        VorneAsymetrich = Visibility.Collapsed;
                        VorneBogen = Visibility.Collapsed;
                        VorneSymetrich = Visibility.Visible;
                        VorneNormal = Visibility.Collapsed;
                    }
                    else
                    {
                        VorneAsymetrich = Visibility.Collapsed;
                        VorneBogen = Visibility.Collapsed;
                        VorneSymetrich = Visibility.Collapsed;
                        VorneNormal = Visibility.Visible;
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors drawVorne for the Hinten flags and also sets the horizontal pair.
        /// </summary>
        private void drawHinten()
        {
            switch (_winkel_H)
            {
                case 3: //bogen
                    HintenAsymetrich = Visibility.Collapsed;
                    HintenNormal = Visibility.Collapsed;
                    HintenSymetrich = Visibility.Collapsed;
                    HintenBogen = Visibility.Visible;
                    HintenHorizontalNormal = Visibility.Visible;
                    HintenHorizontalAsymetrich = Visibility.Collapsed;
                    break;
                case 2: //asymetrische Ecke
                    if (_dia_Ubst_H > 0 && _dia_Ubs_Hy > 0)
                    {
                        HintenAsymetrich = Visibility.Visible;
                        HintenNormal = Visibility.Collapsed;
                        HintenSymetrich = Visibility.Collapsed;
                        HintenBogen = Visibility.Collapsed;
                        HintenHorizontalNormal = Visibility.Collapsed;
                        HintenHorizontalAsymetrich = Visibility.Visible;
                    }
                    else
                    {
                        HintenAsymetrich = Visibility.Collapsed;
                        HintenNormal = Visibility.Visible;
                        HintenSymetrich = Visibility.Collapsed;
                        HintenBogen = Visibility.Collapsed;
                        HintenHorizontalNormal = Visibility.Visible;
                        HintenHorizontalAsymetrich = Visibility.Collapsed;
                    }
                    break;
                case 0:
                case 1:
                    if (_dia_Ubst_H > 0)
                    {
                        HintenAsymetrich = Visibility.Collapsed;
                        HintenNormal = Visibility.Collapsed;
                        HintenSymetrich = Visibility.Visible;
                        HintenBogen = Visibility.Collapsed;
                        HintenHorizontalNormal = Visibility.Visible;
                        HintenHorizontalAsymetrich = Visibility.Collapsed;
                    }
                    else
                    {
                        HintenAsymetrich = Visibility.Collapsed;
                        HintenNormal = Visibility.Visible;
                        HintenSymetrich = Visibility.Collapsed;
                        HintenBogen = Visibility.Collapsed;
                        HintenHorizontalNormal = Visibility.Visible;
                        HintenHorizontalAsymetrich = Visibility.Collapsed;
                    }
                    break;
            }
        }

        /// <summary>
        /// Each Visibility setter notifies even when the value is unchanged, so every handled draw
        /// raises notifications for all flags of its side.
        /// </summary>
        public Visibility VorneBogen
        {
            get { return _vorneBogen; }
            set { _vorneBogen = value; OnPropertyChanged(() => VorneBogen); }
        }

        public Visibility VorneNormal
        {
            get { return _vorneNormal; }
            set { _vorneNormal = value; OnPropertyChanged(() => VorneNormal); }
        }

        public Visibility VorneAsymetrich
        {
            get { return _vorneAsymetrich; }
            set { _vorneAsymetrich = value; OnPropertyChanged(() => VorneAsymetrich); }
        }

        public Visibility VorneSymetrich
        {
            get { return _vorneSymetrich; }
            set { _vorneSymetrich = value; OnPropertyChanged(() => VorneSymetrich); }
        }

        public Visibility HintenBogen
        {
            get { return _hintenBogen; }
            set { _hintenBogen = value; OnPropertyChanged(() => HintenBogen); }
        }

        public Visibility HintenNormal
        {
            get { return _hintenNormal; }
            set { _hintenNormal = value; OnPropertyChanged(() => HintenNormal); }
        }

        public Visibility HintenAsymetrich
        {
            get { return _hintenAsymetrich; }
            set { _hintenAsymetrich = value; OnPropertyChanged(() => HintenAsymetrich); }
        }

        public Visibility HintenSymetrich
        {
            get { return _hintenSymetrich; }
            set { _hintenSymetrich = value; OnPropertyChanged(() => HintenSymetrich); }
        }

        public Visibility HintenHorizontalAsymetrich
        {
            get { return _hintenHorizontalAsymetrich; }
            set { _hintenHorizontalAsymetrich = value; OnPropertyChanged(() => HintenHorizontalAsymetrich); }
        }

        public Visibility HintenHorizontalNormal
        {
            get { return _hintenHorizontalNormal; }
            set { _hintenHorizontalNormal = value; OnPropertyChanged(() => HintenHorizontalNormal); }
        }

        /// <summary>
        /// Advances the Hinten angle, marks Hinten as the side last changed, then reports all six
        /// values, with the Vorne ones unchanged.
        /// </summary>
        public void updatedHintenByUserInterface()
        {
            UpdateHinten();
            hinten = true;
            OnControlPropertyChanged(eckeControlParameters());
        }

        private void UpdateHinten()
        {
            // These two steps keep the code in 1..3 in the cycle 1 → 3 → 2 → 1. Example: 1 gives
            // (2 % 3) + 1 = 3, 3 gives (4 % 3) + 1 = 2, and 2 gives (3 % 3) + 1 = 1. Starting from
            // 0 gives 2, so clicking never produces 0.
            _winkel_H = (_winkel_H + 1) % 3;
            ++_winkel_H;

            drawHinten();
        }

        /// <summary>
        /// Same as updatedHintenByUserInterface for the Vorne side, and it resets Hinten to false.
        /// </summary>
        public void updatedVorneByUserInterface()
        {
            UpdateVorne();
            hinten = false;
            OnControlPropertyChanged(eckeControlParameters()); 
        }
        private void UpdateVorne()
        {
            // Same cycle as UpdateHinten: 1 → 3 → 2 → 1, and 0 → 2.
            _winkel_V = (_winkel_V + 1) % 3;
            ++_winkel_V;

            drawVorne();
        }

        /// <summary>
        /// Builds the six properties in a fixed order with the keys Refresh recognizes. Angles are
        /// boxed as int and diameters as float, which Refresh accepts through Convert.ToInt32 and
        /// ToString.
        /// </summary>
        private InteractiveControlProperty[] eckeControlParameters()
        {
            InteractiveControlProperty[] r = new InteractiveControlProperty[6];

            for (int i = 0; i < r.Length; ++i)
            {
                r[i] = new InteractiveControlProperty();
            }
            //vorne
            r[0].Key = "WINKEL_V";
            r[0].Value = _winkel_V;
            //zuschnitt vorne
            r[1].Key = "DIA_UBST_V";
            r[1].Value = _dia_Ubst_V;
            //zuschnitt vorne asymteischeecke
            r[2].Key = "DIA_UBS_VY";
            r[2].Value = _dia_Ubs_Vy;
            //hinten                        
            r[3].Key = "WINKEL_H";
            r[3].Value = _winkel_H;
            //zuschnitt hinten
            r[4].Key = "DIA_UBST_H";
            r[4].Value = _dia_Ubst_H;
            //zuschnitt hinten
            r[5].Key = "DIA_UBS_HY";
            r[5].Value = _dia_Ubs_Hy;

            return r;
        }

    }
}
