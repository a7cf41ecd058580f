/*
 * Adapts a checked list element to the IimosData contract so that a generated checkbox can bind to
 * its IsChecked flag. The property reads and writes straight through to the wrapped element. Every
 * table and persistence member throws NotSupportedException, so the wrapper is usable only for
 * that binding.
 */
using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Basisdaten;
using System;
using System.Data.SqlClient;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class DataListCheckedElementWrapper : IimosData
    {
        /// <summary>
        /// The element passed to the constructor; IsChecked reads and writes go directly to it.
        /// </summary>
        private DataListCheckedElement _dataListCheckedElement;

        public DataListCheckedElementWrapper(DataListCheckedElement dataListCheckedElement)
        {
            _dataListCheckedElement = dataListCheckedElement;
        }

        public bool IsChecked
        {
            get
            {
                return _dataListCheckedElement.IsChecked;
            }
            set
            {
                _dataListCheckedElement.IsChecked = value;
            }
        }

        /// <summary>
        /// No table stands behind the wrapper, so table metadata and every read, write and field
        /// lookup below reject the call instead of returning a default.
        /// </summary>
        public string TableName
        {
            get
            {
                throw new NotSupportedException();
            }
        }


        public string[] TableKeys
        {
            get
            {
                throw new NotSupportedException();
            }
        }


        public int Read(params WhereTemplate[] parameterList)
        {
            throw new NotSupportedException();
        }

        public int FillData(SqlDataReader reader, params WhereTemplate[] whereList)
        {
            throw new NotSupportedException();
        }

        public int Insert()
        {
            throw new NotSupportedException();
        }

        public int IdentityInsert()
        {
            throw new NotSupportedException();
        }

        public int Update()
        {
            throw new NotSupportedException();
        }

        public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList)
        {
            throw new NotSupportedException();
        }

        public int Delete(params WhereTemplate[] whereList)
        {
            throw new NotSupportedException();
        }

        public SQLFieldInfo GetFieldInfo(string fieldName)
        {
            throw new NotSupportedException();
        }

        public bool? TableHasField(string fieldName)
        {
            throw new NotSupportedException();
        }
    }
}
