using imos.Data;
using System.Data.SqlClient;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
  /// <summary>
  /// Plan link settings shown in the property grid; they are kept in the application settings,
  /// not in a table, so every database operation returns -1 and the metadata members return null.
  /// </summary>
  public class PlanLinkPropertyDataElem : IPlanLinkPropertyDataElem
  {
    public int PollTime { get; set; }
    public string Name { get; set; }
    public string LCDate { get; set; }
    public int CreateFolderStruct { get; set; }
    public int UseFavoritesList { get; set; }
    public string TableName => null;
    public string[] TableKeys => null;
    public int Read(params WhereTemplate[] parameterList) { return -1; }
    public int FillData(SqlDataReader reader, params WhereTemplate[] whereList) { return -1; }
    public int Insert() { return -1; }
    public int IdentityInsert() { return -1; }
    public int Update() { return -1; }
    public int Update(ParameterTemplate[] parameterList, params WhereTemplate[] whereList) { return -1; }
    public int Delete(params WhereTemplate[] whereList) { return -1; }
    public imos.Data.Model.SQLFieldInfo GetFieldInfo(string fieldName) { return null; }
    public bool? TableHasField(string fieldName) { return null; }
  }
}
