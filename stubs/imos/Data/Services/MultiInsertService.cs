// Stand-in for imos.Data.Services.MultiInsertService: inserts records in batches of a given size.
using System.Collections.Generic;

namespace imos.Data.Services
{
    public class MultiInsertService<T> where T : ImosDataBase
    {
        private readonly int _batchSize;
        private readonly List<T> _pending = new List<T>();

        public MultiInsertService(int batchSize)
        {
            _batchSize = batchSize < 1 ? 1 : batchSize;
        }

        /// <summary>Queues the record; a full batch is written at once.</summary>
        public void Add(T record)
        {
            _pending.Add(record);
            if (_pending.Count >= _batchSize)
                Flush();
        }

        /// <summary>Writes the queued records.</summary>
        public void Flush()
        {
            foreach (var record in _pending)
                record.Insert();
            _pending.Clear();
        }
    }
}
