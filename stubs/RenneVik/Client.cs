// Stand-in for the RenneVik platform framework's remote client contracts.
namespace RenneVik.Client
{
    /// <summary>
    /// 远程客户端标记
    /// </summary>
    public interface IClient { }

    /// <summary>
    /// 可设置的远程客户端
    /// </summary>
    public interface ISetClient<T>
    {
        /// <summary>
        /// 设置
        /// </summary>
        Task<bool> SetAsync(T request, CancellationToken cancellationToken = default);
    }
}
