// Stand-in for imos.Data.Services.Data.DataTrackerService: remembers for each record whether it is to be inserted or updated, and saves it so.
using System.Collections.Generic;

namespace imos.Data.Services.Data
{
    public class DataTrackerService
    {
        public enum SAVE_OP
        {
            NONE,
            INSERT,
            UPDATE,
        }

        private readonly Dictionary<IimosData, SAVE_OP> _operations = new Dictionary<IimosData, SAVE_OP>();

        public void Track(IimosData data, SAVE_OP operation)
        {
            _operations[data] = operation;
        }

        /// <summary>How the record is to be saved; NONE for a record not tracked.</summary>
        public SAVE_OP GetSaveOp(IimosData data)
        {
            return _operations.TryGetValue(data, out SAVE_OP operation) ? operation : SAVE_OP.NONE;
        }

        /// <summary>Inserts or updates the record as tracked; an inserted record is updated next time.</summary>
        public void Save(IimosData data)
        {
            switch (GetSaveOp(data))
            {
                case SAVE_OP.INSERT:
                    data.Insert();
                    _operations[data] = SAVE_OP.UPDATE;
                    break;
                case SAVE_OP.UPDATE:
                    data.Update();
                    break;
            }
        }
    }
}
