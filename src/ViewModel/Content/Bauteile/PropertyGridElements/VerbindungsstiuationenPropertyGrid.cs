using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    /// <summary>
    /// Expander group with the connection situations of one element of a part (the KMS
    /// connections of the part's name and element number); its New button adds a row.
    /// </summary>
    public class VerbindungsstiuationenPropertyGrid : GroupWithUserControlPropertyViewModel
    {
        private VerbindungssituationListeViewModel _list;

        public VerbindungsstiuationenPropertyGrid(string name, int childnum)
        {
            Label = Translate(9016, "Verbinder");
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
            _list = new VerbindungssituationListeViewModel(name, childnum, (string)null);
            SnapIn = _list;
            OnNewButtonClick += NewButtonClickMethod;
        }

        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            IsExpanded = true;
            _list.AddNewElement();
        }

        protected override bool GetDataChanged()
        {
            return base.GetDataChanged() || (_list != null && _list.DataChanged);
        }

        protected override void Deinitialize()
        {
            OnNewButtonClick -= NewButtonClickMethod;
            _list = null;
            base.Deinitialize();
        }
    }
}
