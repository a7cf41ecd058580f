/*
 * Builds the grid of machining rows for one principle type and lets that grid take part in copy
 * and paste. The constructor first sets the name, type, child number and preset dimensions, then
 * attaches the supplied machining list, and only then fills the grid. Pasting resizes the row
 * collection to match the incoming dictionary before the values are written row by row.
 */
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using imos.Base;
using imos.Data.Model.Bauteile;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class AlleBearbeitungenGroupPropertyGridViewModel : BearbeitungGroupPropertyGridViewModel
    {
        #region initialization

        /// <summary>
        /// The identity and preset dimensions are set before the list is attached, and the grid is
        /// filled only after both are in place.
        /// </summary>
        public AlleBearbeitungenGroupPropertyGridViewModel(string mvkName, BearbeitungPrinzType prinzType, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, ObservableCollection<IBearbeitung> list)
        {
            Init(mvkName, prinzType, childNum, vorgabemasseX, vorgabemasseY, vorgabemasseZ);
            this.SetBearbeitungCollection(list);
            FillPropertyGrid(mvkName);
        }

        protected void Init(string mvkName, BearbeitungPrinzType prinzType, int childNum)
        {
            _init_internal(mvkName, prinzType, childNum);
            SetUniqueId(prinzType, childNum);
        }

        /// <summary>
        /// Runs the three-argument Init first, so the unique id already exists when the preset
        /// dimensions are stored.
        /// </summary>
        protected void Init(string mvkName, BearbeitungPrinzType prinzType, int childNum, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ)
        {
            Init(mvkName, prinzType, childNum);
            _init_vorgabemasse_internal(vorgabemasseX, vorgabemasseY, vorgabemasseZ);
        }

        #endregion

        #region IUniqueID

        /// <summary>
        /// The id combines the fixed key "Bearbeitungen", the principle type and the GUID of the
        /// runtime type. Any exception is logged and not rethrown, so construction continues
        /// without an id.
        /// </summary>
        public void SetUniqueId(BearbeitungPrinzType prinzType, int ChildNum)
        {
            try
            {
                this.SetUniqueIdString("Bearbeitungen", prinzType, this.GetType().GUID);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.AB, ex);
            }
        }

        #endregion

        #region copy & paste

        /// <summary>
        /// Serializes the rows keyed by row id, which is the form that SetCopyPasteValue reads
        /// back.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            return CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(this.RowCollection);
        }

        public override void SetCopyPasteValue(object value)
        {
            var dict = value as Dictionary<string, object>;
            // The rest of the method runs only when the check passes, that is, when the value is a
            // Dictionary<string, object>.
            if (imosLogging.CheckBool((dict != null), CoderE.AB, SeverityE.CRITICAL, "BearbeitungenGroupPropertyGridViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                var rowCollectionCt = this.BearbeitungenCount;
                var dictCt = dict.Count();
                // Rows are trimmed from the end so the lower indices stay stable. For example, 5
                // rows and a 3-entry dictionary remove index 4 and then index 3. With 2 rows and 4
                // entries, the next loop adds two rows instead.
                for (; rowCollectionCt > dictCt; rowCollectionCt--)
                {
                    this.RemoveBearbeitungen(rowCollectionCt - 1);
                }
                for (; rowCollectionCt < dictCt; rowCollectionCt++)
                {
                    this.AddNewBearbeitungenItem();
                }
                // The lambda reads RowCollection at the moment values are set, so it sees the
                // collection after the resize.
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict, () => { return this.RowCollection; }, null);
            }
        }

        #endregion
    }
}
