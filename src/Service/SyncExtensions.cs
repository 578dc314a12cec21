/*
 * Runs the setter on each sync item in order and awaits each one. It ignores the setters' results
 * and returns true unless a setter throws.
 */
namespace RenneVik.CBP.Service;

/// <summary>
/// 同步请求扩展
/// </summary>
public static class SyncExtensions
{
    /// <summary>
    /// 逐条设置同步项
    /// </summary>
    public static async Task<bool> SetEachAsync<T>(this SyncRequest<T> request, Func<T, Task<bool>> set)
    {
        foreach (var item in request.Items)
        {
            await set(item);
        }
        return true;
    }
}
