// Stand-in for DevExpress IDataDictionary (outside UI suite, not served here): display names of a data source and its members.
namespace DevExpress.Data
{
    public interface IDataDictionary
    {
        string GetDataSourceDisplayName();
        string GetObjectDisplayName(string dataMember);
    }
}
