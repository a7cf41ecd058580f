// Stand-in for WPFFramework.Services.DataChangeLogs.ValueSetDataChangeLogService: the change-log entries of the values of the value sets.
using System.Collections.Generic;
using imos.Data.Model.Basisdaten;

namespace WPFFramework.Services.DataChangeLogs
{
    public class ValueSetDataChangeLogService
    {
        /// <summary>The entry for a value that was added; the pair is (variable, value set).</summary>
        public DataChangeLog CreateLogForInsert(KeyValuePair<string, string> variableAndValueSet)
        {
            return Create(variableAndValueSet, DATACHANGELOG_EVENT_TYPE.INSERT);
        }

        public DataChangeLog CreateLogForUpdate(KeyValuePair<string, string> variableAndValueSet)
        {
            return Create(variableAndValueSet, DATACHANGELOG_EVENT_TYPE.UPDATE);
        }

        public DataChangeLog CreateLogForDelete(KeyValuePair<string, string> variableAndValueSet)
        {
            return Create(variableAndValueSet, DATACHANGELOG_EVENT_TYPE.DELETE);
        }

        private static DataChangeLog Create(KeyValuePair<string, string> variableAndValueSet, DATACHANGELOG_EVENT_TYPE eventType)
        {
            return new DataChangeLog(null) { Name = variableAndValueSet.Key, Name2 = variableAndValueSet.Value, InternalEventType = eventType };
        }
    }
}
