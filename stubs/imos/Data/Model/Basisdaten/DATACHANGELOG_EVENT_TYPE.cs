// Stand-in for imos.Data.Model.Basisdaten.DATACHANGELOG_EVENT_TYPE: the kind of change a DataChangeLog row records (column INTERNALEVENTTYPE).
namespace imos.Data.Model.Basisdaten
{
    public enum DATACHANGELOG_EVENT_TYPE
    {
        UNDEFINED,
        INSERT,
        UPDATE,
        DELETE,
        FAVORITE_INSERT,
        FAVORITE_UPDATE,
        FAVORITE_DELETE,
    }
}
