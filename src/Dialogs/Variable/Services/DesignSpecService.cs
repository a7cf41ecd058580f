/*
 * Reads design spec entries (variable name and value) for each spec name, caches them, and
 * overlays pending edits before writing them back to the database. The constructor's list holds
 * the initially selected global spec at index 0 and the detail spec at index 1. GlobalSpec and
 * DetailSpec can then be changed, and IsSpecChanged compares them with that list. Edits go through
 * SetChangeValue into a per-spec change map, where null means removing the entry. SaveChanges or
 * SaveAs writes them out, then Reset drops the changes and the read caches.
 */
using ElementManagerControl.Dialogs.Variable.Model;
using imos.Data;
using imos.Data.Model.Variables;
using imos.Data.Services;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using imos.Settings.Constraints;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.Dialogs.Variable.Services
{
    public class DesignSpecService : IDesignSpecService
    {
        private ISQLConnect _sqlConnect;
        /// <summary>
        /// Resolved from the service locator on first use and reused afterwards.
        /// </summary>
        public ISQLConnect SqlConnect => _sqlConnect ?? (_sqlConnect = ServiceLocator.Resolve<ISQLConnect>());

        private readonly DesignSpecPrincipleData _designSpecPrincipleData;
        private readonly List<string> _specs;

        private string _globalSpec;
        private string _detailSpec;

        private Dictionary<string, List<IDesignSpecItem>> _cacheList = new Dictionary<string, List<IDesignSpecItem>>();
        private Dictionary<string, Dictionary<string, string>> _cache = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Variable type per variable name, shared across all specs; the last SetChangeValue call
        /// for a name wins, and saving uses 0 when none was recorded.
        /// </summary>
        private Dictionary<string, int> _variableTypes = new Dictionary<string, int>();
        /// <summary>
        /// Pending edits: spec name to variable name to new value, where null marks an entry to
        /// delete.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> _changes = new Dictionary<string, Dictionary<string, string>>();

        public DesignSpecService(DesignSpecPrincipleData designSpecPrincipleData, List<string> specs)
        {
            _designSpecPrincipleData = designSpecPrincipleData;
            _specs = specs;
            GlobalSpec = _specs != null && specs.Count > 0 ? _specs[0] : null;
            DetailSpec = _specs != null && specs.Count > 1 ? _specs[1] : null;
        }

        /// <summary>
        /// Gets those specs from a spec whose variable doesn't exist in the database.
        /// </summary>
        /// <param name="specName">The name of the spec whose variables to check.</param>
        /// <returns></returns>
        public List<IDesignSpecItem> GetSpecsWithMissingVariables(string specName)
        {
            // Asks ImosData which of the spec's variable names exist and keeps the items whose
            // name was not returned; a spec with X and Y where only X exists yields the Y item.
            var specList = GetList(specName);
            var specVariableNames = new List<string>(specList.Select(i => i.VarName));
            var database = new ImosData();
            var usedVariables = database.GetItemsWithoutFamily(specVariableNames.ToArray());
            var variableNames = usedVariables.Select(v => v.Name);
            return new List<IDesignSpecItem>(specList.Where(i => !variableNames.Contains(i.VarName)));
        }

        public List<IDesignSpecItem> GetList(string specName)
        {
            if (!_cacheList.ContainsKey(specName))
            {
                _cacheList[specName] = _designSpecPrincipleData.GetList(specName);
            }
            return _cacheList[specName];
        }

        public Dictionary<string, string> GetValuePairs(string specName)
        {
            if (!_cache.ContainsKey(specName))
            {
                var list = GetList(specName);
                // ToDictionary throws if a spec holds the same VarName twice.
                _cache[specName] = list.ToDictionary(i => i.VarName, i => i.Wert);
            }
            return _cache[specName];
        }

        public string GetValue(string specName, string varName)
        {
            // Returns null both for a variable the spec lacks and for one stored with a null
            // value, so callers cannot tell these apart.
            if (string.IsNullOrEmpty(specName)) return null;
            var valuePairs = GetValuePairs(specName);
            if (!valuePairs.ContainsKey(varName))
            {
                return null;
            }
            return valuePairs[varName];
        }

        public string GlobalSpec
        {
            get
            {
                return _globalSpec;
            }
            set
            {
                _globalSpec = value;
            }
        }

		/// <summary>
		/// Before the dialog is applied, returns the global spec from the constructor's list,
		/// ignoring any new selection in GlobalSpec; afterwards returns GlobalSpec.
		/// </summary>
		public string AppliedGlobalSpec
		{
			get
			{
                if (!IsApplied)
                {
                    return _specs?.Count > 0 ? _specs[0] : null;
                }
				return GlobalSpec;
			}
		}

		public string DetailSpec
        {
            get
            {
                return _detailSpec;
            }
            set
            {
                _detailSpec = value;
            }
        }

		public string AppliedDetailSpec
		{
			get
			{
                if (!IsApplied)
                {
                    return _specs?.Count > 1 ? _specs[1] : null;
                }

                return DetailSpec;
			}
		}

        public bool IsApplied { get; set; }

        /// <summary>
        /// Index 0 reads from the initial global spec and 1 from the initial detail spec, not from
        /// the current GlobalSpec or DetailSpec; an index past the list yields null.
        /// </summary>
        public string GetValue(int index, string varName)
        {
            var specName = _specs.Count > index ? _specs[index] : null;
            if (string.IsNullOrEmpty(specName))
            {
                return null;
            }
            return GetValue(specName, varName);
        }

        public string GetGlobalSpecValue(string varName)
        {
            return GetValue(GlobalSpec, varName);
        }

        public string GetDetailSpecValue(string varName)
        {
            return GetValue(DetailSpec, varName);
        }

        /// <summary>
        /// Records the type, then stores the value unless it is null for a variable with neither a
        /// pending change nor a saved entry. Example: spec A holds X=5 and nothing for Y; passing
        /// null for X records a deletion, passing null for Y changes nothing.
        /// </summary>
        public void SetChangeValue(string specName, string varName, string value, int type)
        {
            _variableTypes[varName] = type;
            if (!_changes.ContainsKey(specName))
            {
                _changes[specName] = new Dictionary<string, string>();
            }

            if (value != null || _changes[specName].ContainsKey(varName))
            {
                _changes[specName][varName] = value;
                return;
            }

            if (GetValuePairs(specName).ContainsKey(varName))
            {
                _changes[specName][varName] = value;
            }
        }

        public string GetChangeValue(string specName, string varName)
        {
            if (!_changes.ContainsKey(specName))
            {
                return null;
            }

            if (!_changes[specName].ContainsKey(varName))
            {
                return null;
            }

            return _changes[specName][varName];
        }

        public bool HasChangeValue(string specName, string varName)
        {
            return _changes.ContainsKey(specName) && _changes[specName].ContainsKey(varName);
        }

        public string GetChangedOrSavedValue(string specName, string varName)
        {
            if (!HasChangeValue(specName, varName))
            {
                return GetValue(specName, varName);
            }

            return GetChangeValue(specName, varName);
        }

        public Dictionary<string, string> GetChangedOrSavedValues(string specName)
        {
            var list = GetValuePairs(specName); 
            // Changes come first in the concatenation and GroupBy keeps the first value per key,
            // so a pending change wins and pending deletions stay as null entries. Example: saved
            // {X:5, Y:7} with changes {X:null, Z:3} gives {X:null, Z:3, Y:7}.
            return GetChanges(specName).Concat(list).GroupBy(d => d.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }

        public Dictionary<string, string> GetChanges(string specName)
        {
            // Returns the stored inner map itself when the spec has changes, so edits to the
            // result alter the pending changes; otherwise a new empty map.
            return !_changes.ContainsKey(specName) ? new Dictionary<string, string>() : _changes[specName];
        }

        public bool HasChanges(string specName)
        {
            return GetChanges(specName).Count() > 0;
        }

        public bool IsSpecChanged()
        {
            // True when either current selection differs from what the constructor's list held at
            // that index, including a change to or from null.
            return GlobalSpec != (_specs != null && _specs.Count > 0 ? _specs[0] : null) ||
                   DetailSpec != (_specs != null && _specs.Count > 1 ? _specs[1] : null);
        }

        public void SaveChanges()
        {
            var environmentService = new WPFFramework.Services.EnvironmentService();
            // Batches 200 inserts at a time when the environment allows SQL multi-insert,
            // otherwise one per insert.
            var multiInsert = new MultiInsertService<DesignSpecItem>(
                environmentService.IsSqlMultiInsertAllowed ? 200 : 1);

            foreach (var specChanges in _changes)
            {
                foreach (var variableChange in specChanges.Value)
                {
                    // Whether the entry is saved is judged by GetValue, so a saved entry with a
                    // null value counts as absent.
                    var isNameInSpec = GetValue(specChanges.Key, variableChange.Key) != null;
                    // Saved and now null: delete the row. Absent and non-null: queue an insert.
                    // Saved and non-null: update the value. Absent and null: nothing to write.
                    if (isNameInSpec && variableChange.Value == null)
                    {
                        var specItem = new DesignSpecItem(SqlConnect);
                        specItem.Read(specChanges.Key, variableChange.Key);
                        specItem.Delete();
                    }
                    else if (!isNameInSpec && variableChange.Value != null)
                    {
                        var specItem = new DesignSpecItem(SqlConnect);
                        specItem.ReadEmptyFields();
                        specItem.Name = specChanges.Key;
                        specItem.VarName = variableChange.Key;
                        specItem.Wert = variableChange.Value;
                        specItem.Typ = _variableTypes.ContainsKey(specItem.VarName) ? _variableTypes[specItem.VarName] : 0;
                        multiInsert.Add(specItem);
                    }
                    else if (isNameInSpec && variableChange.Value != null)
                    {
                        var specItem = new DesignSpecItem(SqlConnect);
                        specItem.Read(specChanges.Key, variableChange.Key);
                        specItem.Wert = variableChange.Value;
                        specItem.Update();
                    }
                }
            }

            // Sends inserts still queued in the batch; deletes and updates were issued as each
            // change was visited.
            multiInsert.Flush();

            // Clears changes and caches so later reads reflect the database.
            Reset();
        }

        public void SaveAs(string oldSpecName, string specName)
        {
            var environmentService = new WPFFramework.Services.EnvironmentService();
            var multiInsert = new MultiInsertService<DesignSpecItem>(
                environmentService.IsSqlMultiInsertAllowed ? 200 : 1);

            // Copies the old spec's merged values under the new name, skipping pending deletions;
            // entries already stored under the new name are not removed first.
            foreach (var variableValue in GetChangedOrSavedValues(oldSpecName))
            {
                if (variableValue.Value != null)
                {
                    var specItem = new DesignSpecItem(SqlConnect);
                    specItem.ReadEmptyFields();
                    specItem.Name = specName;
                    specItem.VarName = variableValue.Key;
                    specItem.Wert = variableValue.Value;
                    specItem.Typ = _variableTypes.ContainsKey(specItem.VarName) ? _variableTypes[specItem.VarName] : 0;
                    multiInsert.Add(specItem);
                }
            }

            multiInsert.Flush();

            // Reset drops the pending changes of every spec, not only of the one copied.
            Reset();
        }

        public void Reset()
        {
            _changes = new Dictionary<string, Dictionary<string, string>>();
            ResetCache();
        }

        public void ResetCache()
        {
            _cache = new Dictionary<string, Dictionary<string, string>>();
            _cacheList = new Dictionary<string, List<IDesignSpecItem>>();
        }
    }
}
