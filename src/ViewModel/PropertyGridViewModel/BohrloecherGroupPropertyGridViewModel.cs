/*
 * Group model for Bohrloch rows. The constructor first applies the name, types, child number and
 * default dimensions, then attaches the item list. It fills the property grid from the name last,
 * once the settings and items are in place.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.ObjectModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    [Obsolete("Not used anymore", false)]
    public class BohrloecherGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel
    {
        public BohrloecherGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, BearbeitungType type, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list)
            : base()
        {
            Init(mvkName, prinzType, type, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            SetBearbeitungCollection(list);

            FillPropertyGrid(mvkName);
        }


    }
}
