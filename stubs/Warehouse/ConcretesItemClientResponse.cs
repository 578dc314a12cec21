// Stand-in for the warehouse module: its concrete stock item as its client returns it.
namespace RenneVik.Warehouse.Response
{
    /// <summary>
    /// 仓库混凝土物料
    /// </summary>
    public class ConcretesItemClientResponse
    {
    }
}
