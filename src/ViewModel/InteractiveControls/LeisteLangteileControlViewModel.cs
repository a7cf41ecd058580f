/*
 * Keeps the state of an interactive control as five _uberg_ codes, a _bauart bit field and a
 * _stutzen toggle, and exposes them as boolean properties for binding. Values arriving from
 * outside go through Refresh, which stores them and raises change notifications only for the
 * property group that was touched. User actions go through the updated...ByUserInterface methods:
 * each flips or cycles one value, renotifies the affected properties and reports the full current
 * state through OnControlPropertyChanged as a freshly built property array. Every one of those
 * methods does nothing while DisableIC is set.
 */
using System;
using System.Windows;
using System.Linq.Expressions;


namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class LeisteLangteileControlViewModel : BaseInteracviteControlViewModel
    {
        /// <summary>
        /// Single-bit flags tested against _bauart; each has its own bit, so one side can be set or
        /// cleared without touching the others, e.g. VORNE together with LINKS is 9.
        /// </summary>
        private static int VORNE = 0x1;
        private static int RECHTS = 0x2;
        private static int HINTEN = 0x4;
        private static int LINKS = 0x8;
        
        /// <summary>
        /// Each _uberg_ field holds a code that the boolean properties read as 0, 1 or 2; the
        /// user-interface methods keep it in that range by cycling modulo 3, while Refresh stores
        /// whatever integer it receives.
        /// </summary>
        private int _uberg_hili;
        private int _uberg_hire;
        private int _uberg_voli;
        private int _uberg_kont;
        private int _uberg_vore;

        /// <summary>
        /// Bit field of VORNE, RECHTS, HINTEN and LINKS; a set bit makes the matching ...Normal
        /// property true and its ...Dash property false.
        /// </summary>
        private int _bauart;
        /// <summary>
        /// Read as 0 or 1 by MittelNormal and MittelDash; it is only sent outward by
        /// leisteControlParameters when _isSockel is true.
        /// </summary>
        private int _stutzen;
        private Style _normalKontour;
        private bool _isSockel;

        /// <summary>
        /// When true, each updated...ByUserInterface method returns without changing state or
        /// raising events; Refresh does not check it.
        /// </summary>
        public bool DisableIC { get; set; }

        public Style NormalKontour { get { return _normalKontour; } set { _normalKontour = value; } }
        
        /// <summary>
        /// _isSockel is fixed for the life of the instance and decides whether STUTZEN is part of
        /// the outgoing parameter array.
        /// </summary>
        public LeisteLangteileControlViewModel(bool isSockel)
        {
            _isSockel = isSockel;
        }

        /// <summary>
        /// True only when every bit of the given mask is set in _bauart; with the single-bit flags
        /// this is a plain bit test, e.g. _bauart 10 (8+2) gives true for LINKS and RECHTS and
        /// false for VORNE.
        /// </summary>
        private bool mask(int mask)
                            {
                                bool a = false;
                                if ((_bauart & mask) == mask)
                                {
                                    a = true;
                                }
                                return a;
                            }

        /// <summary>
        /// Toggles one flag: subtracting when set and adding when clear acts like XOR only because
        /// mask checks the bit first, so fieldMask has to be a single bit; e.g. _bauart 10 toggled
        /// with LINKS becomes 2, toggled with VORNE becomes 11.
        /// </summary>
        private void UpdateBauart(int fieldMask)
                            {
                                if (mask(fieldMask))
                                {
                                    _bauart -= fieldMask;
                                }
                                else
                                {
                                    _bauart += fieldMask;
                                }
                            }
        
        /// <summary>
        /// Invoked directly by the user-interface methods, so a handler must be attached before any
        /// of them runs while DisableIC is false.
        /// </summary>
        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;
        
        public override void ResetProperties()
        {
        }

        /// <summary>
        /// Applies externally supplied values by key; unknown keys are skipped, and Convert.ToInt32
        /// turns a null value into 0 and throws on text that is not an integer. The edge and line
        /// flags record which property groups were touched, so each group is notified once after
        /// the loop however many of its keys arrived; e.g. passing UBERG_HILI and UBERG_KONT
        /// together calls updateEdges a single time and skips updateLines. No
        /// OnControlPropertyChanged event is raised and DataChanged is left as it is.
        /// </summary>
        public override void Refresh(params InteractiveControlProperty[] property)
                            {
                                // OR-ing a flag with this constant simply sets it to true.
                                const bool IMMEDIATE = true;
                                bool edge = false;
                                bool line = false;

                                foreach (InteractiveControlProperty p in property)
                                {
                                    switch (p.Key)
                                    {
                                        case "UBERG_HILI":
                                            _uberg_hili = Convert.ToInt32(p.Value);
                                            edge |= IMMEDIATE;
                                            break;
                                        case "UBERG_VOLI":
                                            _uberg_voli = Convert.ToInt32(p.Value);
                                            edge |= IMMEDIATE;
                                            break;
                                        case "UBERG_HIRE":
                                            _uberg_hire = Convert.ToInt32(p.Value);
                                            edge |= IMMEDIATE;
                                            break;
                                        case "UBERG_VORE":
                                            _uberg_vore = Convert.ToInt32(p.Value);
                                            edge |= IMMEDIATE;
                                            break;
                                        case "UBERG_KONT":
                                            _uberg_kont = Convert.ToInt32(p.Value);
                                            edge |= IMMEDIATE;
                                            break;
                                        case "BAUART":
                                            _bauart = Convert.ToInt32(p.Value);
                                            line |= IMMEDIATE;
                                            break;
                                        case "STUTZEN":
                                            _stutzen = Convert.ToInt32(p.Value);
                                            line |= IMMEDIATE;
                                            break;
                                    }
                                }
                                // Notifications run only after every value in the batch is stored,
                                // so bound views never read a half-applied set of values.
                                if (edge)
                                {
                                    updateEdges();
                                }
                                if (line)
                                {
                                    updateLines();
                                }
                                
                            }

        /// <summary>
        /// Renotifies every boolean derived from the five _uberg_ fields, since Refresh does not
        /// track which of them actually changed.
        /// </summary>
        private void updateEdges()
                            {
                                OnPropertyChanged(() => VorneDiagonal);
                                OnPropertyChanged(() => VorneHorizontal);
                                OnPropertyChanged(() => VorneVertical);
                                OnPropertyChanged(() => VorneDiagonalSym);
                                OnPropertyChanged(() => VorneHorizontalSym);
                                OnPropertyChanged(() => VorneVerticalSym);

                                OnPropertyChanged(() => LinksDiagonal);
                                OnPropertyChanged(() => LinksHorizontal);
                                OnPropertyChanged(() => LinksVertical);

                                OnPropertyChanged(() => HintenLinksDiagonal);
                                OnPropertyChanged(() => HintenLinksHorizontal);
                                OnPropertyChanged(() => HintenLinksVertical);

                                OnPropertyChanged(() => RechtsDiagonal);
                                OnPropertyChanged(() => RechtsHorizontal);
                                OnPropertyChanged(() => RechtsVertical);

                                OnPropertyChanged(() => HintenRechtsDiagonal);
                                OnPropertyChanged(() => HintenRechtsHorizontal);
                                OnPropertyChanged(() => HintenRechtsVertical);

                            }

        /// <summary>
        /// Renotifies every property derived from _bauart and _stutzen; the side toggles call it as
        /// a whole even though only one flag changed.
        /// </summary>
        private void updateLines()
                            {
                                OnPropertyChanged(() => LinksNormal);
                                OnPropertyChanged(() => LinksDash);
                                OnPropertyChanged(() => RechtsNormal);
                                OnPropertyChanged(() => RechtsDash);
                                OnPropertyChanged(() => HintenNormal);
                                OnPropertyChanged(() => HintenDash);
                                OnPropertyChanged(() => VorneNormal);
                                OnPropertyChanged(() => VorneDash);

                                OnPropertyChanged(() => MittelDash);
                                OnPropertyChanged(() => MittelNormal);

                            }

        /// <summary>
        /// Builds a fresh snapshot of the current state: all five _uberg_ codes, _bauart, and the
        /// originating side name, which is string.Empty for the cycling methods. The array always
        /// has eight entries; when _isSockel is false the last entry keeps no assigned key or
        /// value, so receivers must allow an entry without a key.
        /// </summary>
        private InteractiveControlProperty[] leisteControlParameters(string side)
                            {
                                InteractiveControlProperty[] ictp = new InteractiveControlProperty[8];
                                for (int i = 0; i < ictp.Length; i++) ictp[i] = new InteractiveControlProperty();
                                ictp[0].Key = "UBERG_VOLI"; ictp[0].Value = _uberg_voli;
                                ictp[1].Key = "UBERG_HILI"; ictp[1].Value = _uberg_hili;
                                ictp[2].Key = "UBERG_HIRE"; ictp[2].Value = _uberg_hire;
                                ictp[3].Key = "UBERG_VORE"; ictp[3].Value = _uberg_vore;
                                ictp[4].Key = "UBERG_KONT"; ictp[4].Value = _uberg_kont;
                                ictp[5].Key = "BAUART"; ictp[5].Value = _bauart;
                                ictp[6].Key = "SIDE"; ictp[6].Value = side;
                                if (_isSockel)
                                {
                                    ictp[7].Key = "STUTZEN"; ictp[7].Value = _stutzen;
                                }

                                return ictp;
                            }

        
        /// <summary>
        /// Links properties each test one value of _uberg_voli (0 Diagonal, 1 Vertical, 2
        /// Horizontal), so exactly one is true while the code stays in 0..2 and all three are false
        /// outside it.
        /// </summary>
        public bool LinksDiagonal
                            {
                                get { return _uberg_voli == 0; }
                            }

        public bool LinksVertical
                            {
                                get { return _uberg_voli == 1; }
                            }

        public bool LinksHorizontal
                            {
                                get { return _uberg_voli == 2; }
                            }
        
        /// <summary>
        /// Same scheme for _uberg_vore: 0 Diagonal, 1 Horizontal, 2 Vertical.
        /// </summary>
        public bool RechtsDiagonal
                            {
                                get { return _uberg_vore == 0; }
                            }

        public bool RechtsHorizontal
                            {
                                get { return _uberg_vore == 1; }
                            }

        public bool RechtsVertical
                            {
                                get { return _uberg_vore == 2; }
                            }
        
        /// <summary>
        /// Same scheme for _uberg_hili: 0 Diagonal, 1 Horizontal, 2 Vertical.
        /// </summary>
        public bool HintenLinksDiagonal
                            {
                                get { return _uberg_hili == 0; }
                            }

        public bool HintenLinksHorizontal
                            {
                                get { return _uberg_hili == 1; }
                            }

        public bool HintenLinksVertical
                            {
                                get { return _uberg_hili == 2; }
                            }
        
        /// <summary>
        /// Same scheme for _uberg_hire: 0 Diagonal, 1 Vertical, 2 Horizontal.
        /// </summary>
        public bool HintenRechtsDiagonal
                            {
                                get { return _uberg_hire == 0; }
                            }

        public bool HintenRechtsVertical
                            {
                                get { return _uberg_hire == 1; }
                            }

        public bool HintenRechtsHorizontal
                            {
                                get { return _uberg_hire == 2; }
                            }

        /// <summary>
        /// The Vorne and VorneSym sets both read _uberg_kont; both map 0 to Diagonal, the plain set
        /// maps 1 to Horizontal and 2 to Vertical, and the Sym set maps 1 to Vertical and 2 to
        /// Horizontal.
        /// </summary>
        public bool VorneDiagonal
                            {
                                get { return _uberg_kont == 0; }
                            }

        public bool VorneHorizontal
                            {
                                get { return _uberg_kont == 1; }
                            }
        public bool VorneVertical
                           {
                                get { return _uberg_kont == 2; }
                            }
        public bool VorneDiagonalSym
                            {
                                get { return _uberg_kont == 0; }
                            }

        public bool VorneVerticalSym
                            {
                                get { return _uberg_kont == 1; }
                            }
        public bool VorneHorizontalSym
                            {
                                get { return _uberg_kont == 2; }
                            }

        /// <summary>
        /// Each Normal/Dash pair is a complement over one _bauart flag, so exactly one of the two
        /// is true for any _bauart value.
        /// </summary>
        public bool LinksNormal
                            {
                                get { return mask(LINKS); } 
                            }

        public bool LinksDash
                            {
                                get { return !mask(LINKS); } 
                            }
        public bool RechtsNormal
                            {
                                get { return mask(RECHTS); } 
                            }

        public bool RechtsDash
                            {
                                get { return !mask(RECHTS); }  
                            }
        /// <summary>
        /// Unlike the side pairs these are not complements: a _stutzen value other than 0 or 1,
        /// which Refresh can store, leaves both false.
        /// </summary>
        public bool MittelNormal {  get { return _stutzen == 1 ? true : false; } }
        
        public bool MittelDash{  get { return _stutzen == 0 ? true : false; } }
        
        public bool HintenNormal
                            {
                                get { return mask(HINTEN); } 
                            }
        public bool HintenDash
                            {
                                get { return !mask(HINTEN); } 
                            }
        public bool VorneNormal
                            {
                                get { return mask(VORNE); } 
                            }

        public bool VorneDash
                            {
                                get { return !mask(VORNE); } 
                            }

        public bool IsSockel
                            {
                                get {
                                        return _isSockel;
                                    }
                            }
        
        /// <summary>
        /// Side toggles share one sequence: flip the flag in _bauart, renotify all line properties,
        /// then report the full state tagged with the side name. They leave DataChanged untouched,
        /// unlike the cycling methods further down.
        /// </summary>
        public void updatedLinksByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                    UpdateBauart(LINKS);
                                    updateLines();
                                    OnControlPropertyChanged(leisteControlParameters("LINKS"));
                                }
                            }

        public void updatedVorneByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                    UpdateBauart(VORNE);
                                    updateLines();
                                    OnControlPropertyChanged(leisteControlParameters("VORNE"));
                                }
                            }

        public void updatedRechtsByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                    UpdateBauart(RECHTS);
                                    updateLines();
                                    OnControlPropertyChanged(leisteControlParameters("RECHTS"));
                                }
                            }

        public void updatedHintenByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                    UpdateBauart(HINTEN);
                                    updateLines();
                                    OnControlPropertyChanged(leisteControlParameters("HINTEN"));
                                }
                            }

        /// <summary>
        /// Same sequence as the side toggles, but it flips _stutzen instead of a _bauart flag.
        /// </summary>
        public void updatedeMittelByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                // Toggles between 0 and 1; any other stored value is first brought
                                // into range, e.g. 2 becomes 1.
                                _stutzen = (_stutzen + 1) % 2;

                                updateLines();
                                // The state sent with MITTEL carries STUTZEN only when _isSockel
                                // is true, because leisteControlParameters leaves it out
                                // otherwise.
                                OnControlPropertyChanged(leisteControlParameters("MITTEL"));
                                }
                            }

        /// <summary>
        /// Each cycling method steps one _uberg_ code through 0, 1, 2 and back to 0, renotifies
        /// only the three properties for that code, sends the state with an empty side name and
        /// sets DataChanged.
        /// </summary>
        public void updatedLinksHandsByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                // e.g. 2 becomes 0; a stored -1 from Refresh also becomes 0.
                                _uberg_voli = (_uberg_voli + 1) % 3;

                                OnPropertyChanged(() => LinksDiagonal);
                                OnPropertyChanged(() => LinksHorizontal);
                                OnPropertyChanged(() => LinksVertical);
                                OnControlPropertyChanged(leisteControlParameters(string.Empty));
                                DataChanged = true;
                                    }
                            }

        public void updatedRechtsHandsByUserInterface()
        {
            if (!DisableIC)
            {
                _uberg_vore = (_uberg_vore + 1) % 3;

                OnPropertyChanged(() => RechtsDiagonal);
                OnPropertyChanged(() => RechtsHorizontal);
                OnPropertyChanged(() => RechtsVertical);
                OnControlPropertyChanged(leisteControlParameters(string.Empty));
                DataChanged = true;
            }
        }

        public void updatedHinteLinksHandsByUserInterface()
                            {
                                if (!DisableIC)
                                {
                                _uberg_hili = (_uberg_hili + 1) % 3;

                                OnPropertyChanged(() => HintenLinksDiagonal);
                                OnPropertyChanged(() => HintenLinksHorizontal);
                                OnPropertyChanged(() => HintenLinksVertical);
                                OnControlPropertyChanged(leisteControlParameters(string.Empty));
                                DataChanged = true;
                                    }
                            }

        public void updatedHinteRechtsHandsByUserInterface()
        {
            if (!DisableIC)
            {
                _uberg_hire = (_uberg_hire + 1) % 3;

                OnPropertyChanged(() => HintenRechtsDiagonal);
                OnPropertyChanged(() => HintenRechtsHorizontal);
                OnPropertyChanged(() => HintenRechtsVertical);
                OnControlPropertyChanged(leisteControlParameters(string.Empty));
                DataChanged = true;
            }
        }

        /// <summary>
        /// _uberg_kont feeds both the Vorne and VorneSym sets, so all six properties are renotified
        /// here.
        /// </summary>
        public void updatedVorneHandsByUserInterface()
        {
            if (!DisableIC)
            {
                _uberg_kont = (_uberg_kont + 1) % 3;

                OnPropertyChanged(() => VorneDiagonalSym);
                OnPropertyChanged(() => VorneHorizontalSym);
                OnPropertyChanged(() => VorneVerticalSym);
                OnPropertyChanged(() => VorneDiagonal);
                OnPropertyChanged(() => VorneHorizontal);
                OnPropertyChanged(() => VorneVertical);
                OnControlPropertyChanged(leisteControlParameters(string.Empty));
                DataChanged = true;
            }
        }
    }
}
