/*
 * Holds two specification strings and answers field-metadata lookups through an
 * SQLFieldInfoService that it creates itself. GetFieldInfo reaches the service through the
 * FieldInfoService property. That property builds the service on first use, so a caller needs no
 * setup step before the first lookup. Each lookup reads from the field infos that the service
 * returns for "Proadmin".
 */
using System;
using System.Data.SqlClient;
using imos.Data;
using imos.Data.Model;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{

    public class VariableRibbonBarData : IimosData
    {
        private SQLFieldInfoService _fieldIinfoService;
        /// <summary>
        /// Lazily creates the service on the first read and stores it in the field, so every later
        /// GetFieldInfo call on this instance reuses the same service object.
        /// </summary>
        public SQLFieldInfoService FieldInfoService
        {
            get { return _fieldIinfoService ?? (_fieldIinfoService = new SQLFieldInfoService()); }
        }

        public string Global_Spec { get; set; }
        public string Detail_Spec { get; set; }

        public string TableName
        {
            get { throw new NotImplementedException(); }
        }

        public string[] TableKeys
        {
            get { throw new NotImplementedException(); }
        }

        public int Read(params WhereTemplate[] parameterList)
        {
            throw new NotImplementedException();
        }

        public int FillData(SqlDataReader reader, params WhereTemplate[] whereList)
        {
            throw new NotImplementedException();
        }

        public int Insert()
        {
            throw new NotImplementedException();
        }

        public int IdentityInsert()
        {
            throw new NotImplementedException();
        }

        public int Update()
        {
            throw new NotImplementedException();
        }

        public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList)
        {
            throw new NotImplementedException();
        }

        public int Delete(params WhereTemplate[] whereList)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Passes fieldName unchanged to GetValue on the "Proadmin" field infos; the result for an
        /// unknown or null name is whatever GetValue returns or throws.
        /// </summary>
        public SQLFieldInfo GetFieldInfo(string fieldName)
        {
            return FieldInfoService.GetFieldInfos("Proadmin").GetValue(fieldName);
        }

        public bool? TableHasField(string fieldName)
        {
            throw new NotImplementedException();
        }
    }
}
