/*
 * Holds the parameter dictionary, binary data and selection state for an interactive control, and
 * decides when a newly assigned parameter set counts as a change. Values given at construction or
 * through updateParametesFromDB are overrides, merged into the first dictionary assigned to
 * Parameters and then cleared. That first assignment also records a snapshot of the parameters and
 * the polyline count. Each later assignment is compared with that snapshot: if it differs it is
 * adopted and announced through OnParametersLoad, otherwise the current parameters are
 * republished. Refresh collects keyed string values into a separate change list, which
 * ResetProperties empties.
 */
using imos.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class IctWpfControlViewModel : BaseInteracviteControlViewModel
    {
        private byte[] _binaryData;

        private bool _init;

        private IEnumerable<int> _selectedElements;

        private IEnumerable<int> _polylines;

        private IDictionary<string, string> _parametersInit;

        private IDictionary<string, string> _parameters;

        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        /// <summary>
        /// Pending overrides keyed like the parameters; cleared once they have been merged.
        /// </summary>
        private IDictionary<string, string> _parametersDB;

        /// <summary>
        /// Polyline count taken at the first Parameters assignment; checkIdentical compares against
        /// it.
        /// </summary>
        private int _polInit;

        /// <summary>
        /// Filled by Refresh and emptied by ResetProperties.
        /// </summary>
        private Dictionary<string, string> _changeParamList = new Dictionary<string, string>();

        
        public IDictionary<string, string> ParametersDB
        {
            get { return _parametersDB; }
            set
            {
                _parametersDB = value;
            }
        }
        /// <summary>
        /// Each XKey must be unique in list, since Dictionary.Add throws ArgumentException on a
        /// repeated key. Assigning through Bindata raises its change notification during
        /// construction.
        /// </summary>
        public IctWpfControlViewModel(byte[] b, List<imos.Data.Model.Bauteile.IKeyValuePairs> list)
        {
            _init = false;
            _parameters = new Dictionary<string, string>();
            _parametersDB = new Dictionary<string, string>();
            _polylines = new List<int>();
            _selectedElements = new List<int>();

            foreach(imos.Data.Model.Bauteile.IKeyValuePairs kvp in  list)
            {
                _parametersDB.Add(kvp.XKey, kvp.XValue);
            }

            this.Bindata = b;
        }

        public byte[] Bindata
        {
            get { return _binaryData; }
            set
            {
                _binaryData = value;
                OnPropertyChanged(() => Bindata);
            }
        }

        public IEnumerable<int> SelectedElements
        {
            get { return _selectedElements; }
            set
            {
                _selectedElements = value;

                // OnSelectedItem is raised with a null sender and null arguments, so handlers have
                // to read SelectedElements themselves.
                if(OnSelectedItem!=null)
                {
                    OnSelectedItem(null, null);
                }
            }
        }

        public IEnumerable<int> Polylines
        {
            get { return _polylines; }
            set { _polylines = value; }
        }

        public IDictionary<string, string> Parameters
        {
            get { return _parameters; }
            set
            {
                // Reassigning the same dictionary instance is ignored.
                if (_parameters!=value)
                {
                    if (!_init)
                    {
                        _parameters = value;
                        // The merge replaces _parameters, so it has to run after the assignment
                        // above.
                        if (chekParametersFromDB())
                        {
                            OnPropertyChanged(() => Parameters);
                        }
                        // The snapshot copies the incoming value, not the merged _parameters, so
                        // later comparisons use the values as first delivered.
                        _parametersInit = new Dictionary<string, string>(value);
                        _polInit = Polylines.Count();
                        _init = true;
                        OnParametersLoad?.Invoke(null,null);
                    }
                    else if (!checkIdentical(value))
                    {
                        _parameters = value;
                        OnPropertyChanged(()=>Parameters);
                        OnParametersLoad?.Invoke(null, null);
                    }
                    else
                    {
                        // When the sets are identical, the incoming dictionary is not adopted; the
                        // current parameters are republished as a new instance instead.
                        UpdateParameters();
                    }
                }
            }
        }

        public event EventHandler OnParametersLoad;
        public event EventHandler OnSelectedItem;

        /// <summary>
        /// Returns false when the polyline count differs from the first one, or when the entry
        /// count differs from the current parameters. It also returns false when any key is missing
        /// from the snapshot or maps to a different string. Example: snapshot {A:"1", B:"2"} and
        /// incoming {A:"1", B:"3"} give false at B.
        /// </summary>
        private bool checkIdentical(IDictionary<string,string> aux)
        {
            bool retValue=true;
            //check the polyine first  olny for platten
            if (Polylines!=null && _polInit != Polylines.Count())
            {
                retValue = false;
            }
            else
            {
                if (aux.Count == _parameters.Count)//check parameters
                {
                    foreach (KeyValuePair<string, string> kvp in aux)
                    {
                        if (_parametersInit.ContainsKey(kvp.Key))
                        {
                            // string.CompareTo compares culture-sensitively; a null incoming value
                            // compares greater and counts as a difference.
                            var t = _parametersInit[kvp.Key].CompareTo(kvp.Value);
                            if (t != 0)
                            {
                                retValue = false;
                                break;
                            }
                        }
                        else
                        {
                            retValue = false;
                            break;
                        }
                    }
                }
                else
                {
                    retValue = false;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Only keys already present are overwritten, and override keys missing from _parameters
        /// are dropped. Example: parameters {A:"1", B:"2"} with overrides {B:"5", C:"9"} give
        /// {A:"1", B:"5"}. Returns true whenever any override was present, even if none matched.
        /// </summary>
        private bool chekParametersFromDB()
        {
            bool retValue = false;   
                if (_parametersDB.Count > 0)
                {
                    Dictionary<string, string> _aux = new Dictionary<string, string>(_parameters);
                    retValue = true;
                    foreach (KeyValuePair<string, string> kvp in _parametersDB)
                    {
                        if(_aux.ContainsKey(kvp.Key))
                        {
                            _aux[kvp.Key] = kvp.Value;
                        }
                    }
                    // Clearing means the overrides are applied only once.
                    _parametersDB.Clear();
                    _parameters = _aux;
                }
            return retValue;
        }

        /// <summary>
        /// Replaces the pending overrides, and a repeated XKey throws. The Parameters setter merges
        /// overrides only on its first assignment.
        /// </summary>
        public void updateParametesFromDB(List<imos.Data.Model.Bauteile.IKeyValuePairs> list)
        {
            _parametersDB.Clear();

            foreach (imos.Data.Model.Bauteile.IKeyValuePairs kvp in list)
            {
                _parametersDB.Add(kvp.XKey, kvp.XValue);
            }
        }

        public override void ResetProperties()
        {
            _changeParamList.Clear();
        }

        public override void Refresh(params InteractiveControlProperty[] propertyList)
        {
            if (propertyList == null)
            {
                return;
            }
            foreach (InteractiveControlProperty test in propertyList)
            {
                // Later entries with the same key overwrite earlier ones; values that are not
                // strings are stored as null.
                _changeParamList[test.Key] = test.Value as string;
            }            
        }

        /// <summary>
        /// Returns the live change list, not a copy.
        /// </summary>
        private Dictionary<string, string> GenerateParameter()
        {
            return _changeParamList;
        }

        /// <summary>
        /// Turns each entry into an InteractiveControlProperty and raises OnControlPropertyChanged
        /// only when it has subscribers.
        /// </summary>
        private void ResponceToParameterChanges(Dictionary<string, string> parameter)
        {
            if (OnControlPropertyChanged != null)
            {
                List<InteractiveControlProperty> parameters = new List<InteractiveControlProperty>();
                foreach (var kvp in parameter)
                {
                    var tmp = new InteractiveControlProperty { Key = kvp.Key, Value = kvp.Value };
                    parameters.Add(tmp);
                }
                OnControlPropertyChanged(parameters.ToArray());
            }
        }

        /// <summary>
        /// Adds the key if it is absent. The dictionary is then copied into a new instance before
        /// notifying, so the Parameters getter returns a different reference afterwards.
        /// </summary>
        public void UpdateParameters(imos.Data.Model.Bauteile.IKeyValuePairs keyValuePairs)
        {
            _parameters[keyValuePairs.XKey] = keyValuePairs.XValue;
            Dictionary<string, string> aux = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in _parameters)
            {
                if(kvp.Key==keyValuePairs.XKey)
                {
                    aux.Add(kvp.Key, keyValuePairs.XValue);
                }
                else
                {
                    aux.Add(kvp.Key,kvp.Value);
                }
            }

            _parameters = aux;

            OnPropertyChanged(() => Parameters);
        }

        /// <summary>
        /// Same copy-and-notify step, without changing any value.
        /// </summary>
        public void UpdateParameters()
        {
            Dictionary<string, string> aux = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kvp in _parameters)
            {
                aux.Add(kvp.Key, kvp.Value);
            }

            _parameters = aux;

            OnPropertyChanged(() => Parameters);
        }
    }
}
