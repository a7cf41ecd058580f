/*
 * Plain data holder for one CAM tool attribute in the property grid: name, message number, data
 * type, text value, checked flag and tooltip message number. It implements IimosData so it can be
 * passed where that interface is expected, but every persistence member returns -1 or null and no
 * database access happens here.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using System.Data.SqlClient;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool
{
  public class CAMBaseToolDataElem : ICAMBaseToolDataElem, IimosData
  {
    public string Name { get; set; }
    public int MsgNumber { get; set; }
    public bool Checked { get; set; }
    public int DataType { get; set; }
    public bool CheckedVisible { get; set; }
    /// <summary>
    /// Set by the grid setters whenever Value or Checked is written.
    /// </summary>
    public bool Changed { get; set; }
    public string Value { get; set; }
    public int ToolTip { get; set; }
    public string TableName => null;
    public string[] TableKeys => null;
    public int Read(params WhereTemplate[] parameterList) { return -1; }
    public int FillData(SqlDataReader reader, params WhereTemplate[] whereList) { return -1; }
    public int Insert() { return -1; }
    public int IdentityInsert() { return -1; }
    public int Update() { return -1; }
    public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList) { return -1; }
    public int Delete(params WhereTemplate[] whereList) { return -1; }
    public virtual imos.Data.Model.SQLFieldInfo GetFieldInfo(string fieldName) { return null; }

    public bool? TableHasField(string fieldName)
    {
      return null;
    }
  }
}
