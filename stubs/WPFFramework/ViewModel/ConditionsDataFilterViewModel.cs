// Stand-in for WPFFramework.ViewModel.ConditionsDataFilterViewModel: the framework's editor of the filter conditions stored under one condition ID; its logic nodes are the rows of table CONDITIONS with that CONDITIONID.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;

namespace WPFFramework.ViewModel
{
    public class ConditionsDataFilterViewModel : ViewModelBase
    {
        private const string Table = "CONDITIONS";
        private bool _enabled = true;

        /// <summary>The editor of the conditions of <paramref name="conditionId"/> (0: none yet) on records of table type <paramref name="imosTable"/>.</summary>
        public ConditionsDataFilterViewModel(ISQLConnect sqlConnect, int conditionId, int imosTable, bool showPrinciples, List<string> filterList, IConditionPrincipleDataMem conditionPrincipleData)
        {
            SqlConnect = sqlConnect;
            ConditionId = conditionId;
            ImosTable = imosTable;
            LogicNodes = new ObservableCollection<Dictionary<string, object>>(
                conditionId > 0 ? ImosTableStore.Table(Table).Select(new WhereTemplate { ID = "CONDITIONID", Value = conditionId }) : new List<Dictionary<string, object>>());
            LogicNodes.CollectionChanged += (s, e) => DataChanged = true;
        }

        /// <summary>The editor of the conditions of <paramref name="conditionId"/> (0: none yet) offered for the given record ids; on saving, the conditions are written as a copy (<paramref name="operation"/>).</summary>
        public ConditionsDataFilterViewModel(ISQLConnect sqlConnect, IConditionPrincipleDataMem conditionPrincipleData, int conditionId, List<int> ids, imos.Data.Model.Conditions.CONDITION_OPERATION_TYPE operation)
            : this(sqlConnect, conditionId, 0, false, null, conditionPrincipleData)
        {
        }

        public ISQLConnect SqlConnect { get; private set; }

        public int ConditionId { get; private set; }

        public int ImosTable { get; private set; }

        /// <summary>The condition rows (column name to value).</summary>
        public ObservableCollection<Dictionary<string, object>> LogicNodes { get; private set; }

        /// <summary>The text of the button that adds a condition.</summary>
        public string NewButtonLabel { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value, () => Enabled); }
        }

        public bool IsChanged
        {
            get { return DataChanged; }
            set { DataChanged = value; }
        }

        /// <summary>Stores the conditions under <paramref name="conditionId"/>, in addition to what is stored there.</summary>
        public void SaveAs(int conditionId)
        {
            var table = ImosTableStore.Table(Table);
            foreach (var node in LogicNodes)
            {
                var row = node.ToDictionary(p => p.Key, p => p.Value);
                row["CONDITIONID"] = conditionId;
                table.Insert(row, null);
            }
            ConditionId = conditionId;
        }

        /// <summary>Replaces the stored conditions of the editor's condition ID by the shown ones.</summary>
        public void Save()
        {
            DeleteAll(SqlConnect, ConditionId);
            SaveAs(ConditionId);
        }

        /// <summary>Removes the stored conditions of a condition ID.</summary>
        public static int DeleteAll(ISQLConnect sqlConnect, int conditionId)
        {
            return ImosTableStore.Table(Table).Delete(new WhereTemplate { ID = "CONDITIONID", Value = conditionId });
        }
    }
}
