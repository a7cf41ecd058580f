// Stand-in for WPFFramework.Services.DataChangeLogs.TransvarDataChangeLogService: the change-log entries of Transvar rows.
using imos.Data.Model.Basisdaten;

namespace WPFFramework.Services.DataChangeLogs
{
    public class TransvarDataChangeLogService
    {
        /// <summary>The entry for a deleted value: the variable and its value set.</summary>
        public DataChangeLog CreateLogForDelete(ITransvar transvar)
        {
            var row = transvar as Transvar;
            return new DataChangeLog(null) { Name = row?.Fuer_Var, Name2 = row?.Codewert, InternalEventType = DATACHANGELOG_EVENT_TYPE.DELETE };
        }
    }
}
