/*
 * Holds the data of one CAM machine attribute item as plain settable properties. Its IimosData
 * members do no database work: the table accessors, GetFieldInfo and TableHasField return null,
 * and each Read, Insert, Update and Delete variant returns -1 without using its arguments.
 */
namespace ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachine {
  public class CAMMachineAttributeItem : ICAMMachineAttributeItem, imos.Data.IimosData {
    public string Name { get; set; }
    public int MsgNumber { get; set; }
    public bool Checked { get; set; }
    public int DataType { get; set; }
    public bool CheckedVisible { get; set; }
    public bool Changed { get; set; }
    public string Value { get; set; }
    public bool IsVisible { get; set; }
    public int ToolTip { get; set; }
    public string TableName { get { return null; } }
    public string[] TableKeys { get { return null; } }
    /// <summary>
    /// Every data operation below returns -1 at once, so callers see the same result whatever they
    /// pass.
    /// </summary>
    public int Read(params imos.Data.WhereTemplate[] parameterList) { return -1; }
    public int FillData(System.Data.SqlClient.SqlDataReader reader, params imos.Data.WhereTemplate[] whereList) { return -1; }
    public int Insert() { return -1; }
    public int IdentityInsert() { return -1; }
    public int Update() { return -1; }
    public int Update(imos.Data.ParameterTemplate[] parameterList, params imos.Data.WhereTemplate[] whereList) { return -1; }
    public int Delete(params imos.Data.WhereTemplate[] whereList) { return -1; }
    public virtual imos.Data.Model.SQLFieldInfo GetFieldInfo(string fieldName) { return null; }
    public System.Nullable<bool> TableHasField(string fieldName) { return default(System.Nullable<bool>); }
  }
}
