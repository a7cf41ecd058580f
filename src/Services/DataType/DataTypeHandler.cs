using System;
using ElementManagerControl.Services.DataType.Constraints;
using imos.Data;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.DataType
{
    /// <summary>
    /// Looks up the record of one data type by its name (column NAME); a data type without
    /// records gives null.
    /// </summary>
    public class DataTypeHandler : IDataTypeHandler
    {
        private readonly Func<ISQLConnect, ImosDataBase> _createRecord;

        public DataTypeHandler(Func<ISQLConnect, ImosDataBase> createRecord)
        {
            _createRecord = createRecord;
        }

        public IimosData Get(string name)
        {
            if (_createRecord == null || string.IsNullOrEmpty(name))
                return null;
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            ImosDataBase record = _createRecord(sqlConnect);
            return record.Read(new WhereTemplate { ID = "NAME", Value = name }) > 0 ? record : null;
        }
    }
}
