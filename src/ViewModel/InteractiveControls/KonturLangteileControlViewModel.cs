using System;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// View model for the contour of a long part: the indents at the front, back, left, right and
    /// corner, as offsets, and whether the back and front edges are smooth.
    /// </summary>
    public class KonturLangteileControlViewModel : BaseInteracviteControlViewModel
    {
        public double EinruckVo { get; private set; }

        public double EinruckHi { get; private set; }

        public double EinruckLi { get; private set; }

        public double EinruckRe { get; private set; }

        public double EinrEck { get; private set; }

        public bool HintGlatt { get; private set; }

        public bool VornGlatt { get; private set; }

        public override void ResetProperties()
        {
        }

        /// <summary>
        /// Reads the keys that the long-part page sends and ignores others; a key that is absent
        /// keeps its last value.
        /// </summary>
        public override void Refresh(params InteractiveControlProperty[] property)
        {
            foreach (InteractiveControlProperty p in property)
            {
                switch (p.Key)
                {
                    case "EINRUCK_VO": EinruckVo = Convert.ToDouble(p.Value); break;
                    case "EINRUCK_HI": EinruckHi = Convert.ToDouble(p.Value); break;
                    case "EINRUCK_LI": EinruckLi = Convert.ToDouble(p.Value); break;
                    case "EINRUCK_RE": EinruckRe = Convert.ToDouble(p.Value); break;
                    case "EINR_ECK": EinrEck = Convert.ToDouble(p.Value); break;
                    case "HINT_GLATT": HintGlatt = Convert.ToBoolean(p.Value); break;
                    case "VORN_GLATT": VornGlatt = Convert.ToBoolean(p.Value); break;
                }
            }
            // An empty name tells the bindings that every property may have changed.
            OnPropertyChanged(string.Empty);
        }
    }
}
