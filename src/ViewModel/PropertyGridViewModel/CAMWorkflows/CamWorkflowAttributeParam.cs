/*
 * Wraps one workflow output attribute row for the property grid. Name and Value keep no state of
 * their own: they read and write Attribute and Attrvalue on DatabaseAttribute, which must be
 * assigned before either is used. The IimosData members return -1 or null and do no database work.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.PXM;
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMWorkflows
{
  public class CamWorkflowAttributeParam : ICamWorkflowAttributeParam, IimosData
  {
    /// <summary>
    /// Kept on this object only, unlike Name and Value, which live in DatabaseAttribute.
    /// </summary>
    public int MsgNumber { get; set; }
    public string Name
    {
      get => DatabaseAttribute.Attribute;
      set => DatabaseAttribute.Attribute = value;
    }
    public string Value
    {
      get => DatabaseAttribute.Attrvalue;
      set => DatabaseAttribute.Attrvalue = value;
    }

    public int DataType { get; set; }
    public CamDlWorkflowOutputAttr DatabaseAttribute { get; set; }
    /// <summary>
    /// Setting Name or Value does not touch this flag.
    /// </summary>
    public bool Changed { get; set; }
    public WPFFramework.ViewModel.BasePropertyViewModel GUIElement { get; set; }

    #region IimosData
    public string TableName => null;
    public string[] TableKeys => null;
    public int Read(params WhereTemplate[] parameterList) { return -1; }
    public int FillData(System.Data.SqlClient.SqlDataReader reader, params WhereTemplate[] whereList) { return -1; }
    public int Insert() { return -1; }
    public int IdentityInsert() { return -1; }
    public int Update() { return -1; }
    public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList) { return -1; }
    public int Delete(params WhereTemplate[] whereList) { return -1; }
    #endregion

    public virtual imos.Data.Model.SQLFieldInfo GetFieldInfo(string fieldName) { return null; }
    #region IimosData (optional Method again)
    public bool? TableHasField(string fieldName)
    {
      return null;
    }
    #endregion
  }
}
