/*
 * Indexed read access to a data set: item count, item by int index, and total data size as a long.
 */
namespace CYSAREX.Service.Data
{
    public interface IDataSource
    {
        int GetItemCount();

        object GetItem(int index);

        long GetDataSize();
    }
}
