using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Variables;

namespace ElementManagerControl.Dialogs.Variable.Services
{
    /// <summary>
    /// Tracks the variables (master data) changed in the dialog until they are saved.
    /// </summary>
    public class VariableModelService
    {
        private readonly Dictionary<IImos, EVariableTrackState> _states = new Dictionary<IImos, EVariableTrackState>();

        public bool IsChanged => _states.Count > 0;

        /// <summary>
        /// True while a new variable is not saved yet.
        /// </summary>
        public bool IsChangedInsert => _states.Values.Contains(EVariableTrackState.Insert);

        public EVariableTrackState GetState(IImos imos)
        {
            return imos != null && _states.TryGetValue(imos, out var state) ? state : EVariableTrackState.None;
        }

        /// <summary>
        /// A new variable stays an insert when it is changed, and is forgotten when it is deleted
        /// before it was saved.
        /// </summary>
        public void Track(IImos imos, EVariableTrackState state)
        {
            var current = GetState(imos);
            if (current == EVariableTrackState.Insert && state == EVariableTrackState.Update)
            {
                return;
            }
            if (current == EVariableTrackState.Insert && state == EVariableTrackState.Delete)
            {
                _states.Remove(imos);
                return;
            }
            _states[imos] = state;
        }

        /// <summary>
        /// Writes the tracked variables: new ones first, then changes, then deletions.
        /// </summary>
        public void Save()
        {
            foreach (var pair in _states.OrderBy(p => p.Value == EVariableTrackState.Insert ? 0 : p.Value == EVariableTrackState.Update ? 1 : 2).ToList())
            {
                switch (pair.Value)
                {
                    case EVariableTrackState.Insert:
                        pair.Key.Insert();
                        break;
                    case EVariableTrackState.Update:
                        pair.Key.Update();
                        break;
                    case EVariableTrackState.Delete:
                        pair.Key.Delete();
                        break;
                }
            }
            Reset();
        }

        public void Reset()
        {
            _states.Clear();
        }
    }
}
