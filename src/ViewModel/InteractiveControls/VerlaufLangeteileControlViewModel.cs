/*
 * Cycles a code through a fixed sequence of fourteen values and makes the visibility slot for the
 * current code visible. Each code is the sum of the side flags LINKS 1, VORNE 2, RECHTS 4 and
 * HINTEN 8, and each Vis property reads the slot at its code. The constructor finds the starting
 * position and shows the start code; UpdateByUser moves to the next position, refreshes the slots
 * and reports the new position under VERLAUF.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class VerlaufLangeteileControlViewModel : BaseInteracviteControlViewModel
    {
        
        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        /// <summary>
        /// Slot indexes as flag sums, e.g. VORN_RECHTS = VORNE 2 + RECHTS 4 = 6 and OHNE_HINTEN = 1
        /// + 2 + 4 = 7; no constant has the value 5 or 10.
        /// </summary>
        private static int OHNE = 0;
        private static int VORNE = 2;
        private static int RECHTS = 4;
        private static int HINTEN = 8;
        private static int LINKS = 1;
        private static int VORN_LINKS = 3;
        private static int VORN_RECHTS = 6;
        private static int HINTEN_RECHTS = 12;
        private static int HINTEN_LINKS = 9;
        private static int OHNE_HINTEN = 7;
        private static int OHNE_LINKS = 14;
        private static int OHNE_VORN = 13;
        private static int OHNE_RECHTS = 11;
        private static int RUDUM = 15;

        /// <summary>
        /// Sequence walked by UpdateByUser; _pos indexes into it and wraps from RUDUM back to OHNE.
        /// </summary>
        private int[] _order = { OHNE, VORNE, RECHTS, HINTEN, LINKS, VORN_LINKS, VORN_RECHTS, HINTEN_RECHTS, HINTEN_LINKS, OHNE_HINTEN, OHNE_LINKS, OHNE_VORN, OHNE_RECHTS, RUDUM };

        /// <summary>
        /// Sixteen slots, one per 4-bit code, all Collapsed until Update runs.
        /// </summary>
        private IList<Visibility> _visbility;

        /// <summary>
        /// Code currently shown; _pos is its position in _order.
        /// </summary>
        private int _actualVerlauf;
        private int _pos;

       

        public VerlaufLangeteileControlViewModel(int verlauf)
        {

            _actualVerlauf = verlauf;

            _visbility = new List<Visibility>();


            for (int i = 0; i < 16; i++)
            {
                _visbility.Add(Visibility.Collapsed);
            }

            // Update advances _actualVerlauf by one after showing it, so findPos runs first and looks
            // for the shown code. For example, verlauf 2 is found at
            // position 1.
            findPos();
            Update();
        }

        public override void ResetProperties()
        {
        }

        /// <summary>
        /// Linear search for the first position holding _actualVerlauf; a code missing from _order
        /// leaves _pos unchanged, so in the constructor verlauf 5 starts the cycle at position 0.
        /// </summary>
        private void findPos()
        {
            int i = 0;
            bool found = false;

            while ((i < _order.Length) && (!found))
            {
                if (_order[i] == _actualVerlauf)
                {

                    found = true;
                    _pos = i;
                }

                i++;
            }
        }
        
        public override void Refresh(params InteractiveControlProperty[] property) { }

        /// <summary>
        /// Makes only the slot for _actualVerlauf visible, so a code outside 0..15 leaves every
        /// slot collapsed, then notifies all fourteen Vis properties since any of them may have
        /// changed.
        /// </summary>
        private void Update()
        {

            for (int i = 0; i < _visbility.Count; i++)
            {
                if (i == _actualVerlauf)
                {
                    _visbility[i] = Visibility.Visible;
                }
                else
                {
                    _visbility[i] = Visibility.Collapsed;
                }
            }


            // Advances the code by one modulo 16 after showing it, e.g. 15 becomes 0.
            _actualVerlauf = ((_actualVerlauf + 1) % _visbility.Count);


            OnPropertyChanged(() => OhneVis);
            OnPropertyChanged(() => VorneVis);
            OnPropertyChanged(() => RechtsVis);
            OnPropertyChanged(() => HintenVis);
            OnPropertyChanged(() => LinksVis);
            OnPropertyChanged(() => VorneLinksVis);
            OnPropertyChanged(() => VorneRechtsVis);
            OnPropertyChanged(() => HintenRechtsVis);
            OnPropertyChanged(() => HintenLinksVis);
            OnPropertyChanged(() => OhneHintenVis);
            OnPropertyChanged(() => OhneLinksVis);
            OnPropertyChanged(() => OhneVorneVis);
            OnPropertyChanged(() => OhneRechtsVis);
            OnPropertyChanged(() => RudumVis);

        }
        
        
        


        /// <summary>
        /// The Vis setters write the slot without raising a notification; only Update notifies.
        /// </summary>
        public Visibility OhneVis
        {
            get { return _visbility[OHNE]; }
            set { _visbility[OHNE] = value; }
        }

        public Visibility VorneVis
        {
            get { return _visbility[VORNE]; }
            set { _visbility[VORNE] = value; }
        }

        public Visibility RechtsVis
        {
            get { return _visbility[RECHTS]; }
            set { _visbility[RECHTS] = value; }
        }

        public Visibility HintenVis
        {
            get { return _visbility[HINTEN]; }
            set { _visbility[HINTEN] = value; }
        }

        public Visibility LinksVis
        {
            get { return _visbility[LINKS]; }
            set { _visbility[LINKS] = value; }
        }

        public Visibility VorneLinksVis
        {
            get { return _visbility[VORN_LINKS]; }
            set { _visbility[VORN_LINKS] = value; }
        }

        public Visibility VorneRechtsVis
        {
            get { return _visbility[VORN_RECHTS]; }
            set { _visbility[VORN_RECHTS] = value; }
        }

        public Visibility HintenRechtsVis
        {
            get { return _visbility[HINTEN_RECHTS]; }
            set { _visbility[HINTEN_RECHTS] = value; }
        }

        public Visibility HintenLinksVis
        {
            get { return _visbility[HINTEN_LINKS]; }
            set { _visbility[HINTEN_LINKS] = value; }
        }

        public Visibility OhneHintenVis
        {
            get { return _visbility[OHNE_HINTEN]; }
            set { _visbility[OHNE_HINTEN] = value; }
        }

        public Visibility OhneLinksVis
        {
            get { return _visbility[OHNE_LINKS]; }
            set { _visbility[OHNE_LINKS] = value; }
        }

        public Visibility OhneVorneVis
        {
            get { return _visbility[OHNE_VORN]; }
            set { _visbility[OHNE_VORN] = value; }
        }

        public Visibility OhneRechtsVis
        {
            get { return _visbility[OHNE_RECHTS]; }
            set { _visbility[OHNE_RECHTS] = value; }
        }

        public Visibility RudumVis
        {
            get { return _visbility[RUDUM]; }
            set { _visbility[RUDUM] = value; }
        }

        public void UpdateByUser()
        {

            // Advances and wraps the position: from 13, RUDUM, it returns to 0, OHNE.
            _pos = ((_pos + 1) % _order.Length);
            _actualVerlauf = _order[_pos];

            Update();
            // The reported value is the position in _order, not the code, e.g. VORN_LINKS (3) is
            // reported as 5; the event is raised without a null check, so a subscriber is
            // required.
            OnControlPropertyChanged(new InteractiveControlProperty() { Key = "VERLAUF", Value = _pos });
        }
        
    }
}
