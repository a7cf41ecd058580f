using ElementManagerControl.Services.DataType.Constraints;
using ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Konstruktionsprinzipien;

namespace ElementManagerControl.Services.DataType
{
    /// <summary>
    /// Chooses the handler that finds the record of an attribute's data type by name, e.g. the
    /// render material of a RENDER value; the other data types have no record.
    /// </summary>
    public class DataTypeHandlerFactory
    {
        public IDataTypeHandler Create(CONNEXTRAATTR_DATATYPE_ENUM type)
        {
            switch (type)
            {
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_RENDER:
                    return new DataTypeHandler(sqlConnect => new Render(sqlConnect));
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_LABELLING:
                    return new DataTypeHandler(sqlConnect => new imos.Data.Model.Labelling.Labelling(sqlConnect));
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_NUTVERERBUNG:
                    return new DataTypeHandler(sqlConnect => new Nut_erb(sqlConnect));
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_SIDE:
                    return new DataTypeHandler(sqlConnect => new CSide(sqlConnect));
                case CONNEXTRAATTR_DATATYPE_ENUM.CONNEXTRAATTR_DATATYPE_ENUM_DOOR:
                    return new DataTypeHandler(sqlConnect => new Door(sqlConnect));
                default:
                    return new DataTypeHandler(null);
            }
        }
    }
}
