/*
 * Obsolete subclass whose constructor builds the grid in one step: Init with name, types and
 * default dimensions, then the record list, then FillPropertyGrid, which needs that list already
 * set. A second obsolete class supplies translated captions for the grid columns.
 */
using ElementManagerControl.ViewModel.Content.Bauteile;
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using System;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// With false as the second argument, uses compile with a warning rather than an error.
    /// </summary>
    [Obsolete("Not used anymore", false)]
    public class BearbeitungsGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel
    {
        #region Constructor
        public BearbeitungsGroupPropertyGridViewModel(string mvkName,
            BearbeitungPrinzType prinzType,
            imos.Data.Model.Bauteile.BearbeitungType type,
            int childNum,
                        float vorgabemasseX,
            float vorgabemasseY,
            float vorgabemasseZ,
            ObservableCollection<imos.Data.Model.Bauteile.IBearbeitung> list )
        {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            //Beware! must be here after Init -> Deinit -> SetBearbeitungCollection
            this.SetBearbeitungCollection(list);
            FillPropertyGrid( mvkName);
        }
        #endregion Constructor
    }

    [Obsolete("Not used anymore", false)]
    public class BearbeitungsGroupPropertyGridTranslationViewModel : ViewModelBaseTranslate
    {
        /// <summary>
        /// Each caption calls Translate with a text id and uses the bracketed text as its fallback.
        /// </summary>
        public string Orienterung { get { return Translate(9451, "[OR]"); } }

        public string StartPunkx{get{return Translate(9446,"[SX]");}}

        public string StartPunky { get { return Translate(9447, "[SY]"); } }

        public string StartPunkz { get { return Translate(9448, "[SZ]"); } }


        public string Name{get{return Translate(9203, "Name");}}
    }
}
