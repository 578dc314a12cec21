// Stand-in for the RenneVik platform framework's request and paging types.
using Microsoft.EntityFrameworkCore;

namespace RenneVik.Request
{
    /// <summary>
    /// 请求标记
    /// </summary>
    public interface IRequest { }

    /// <summary>
    /// 分页请求
    /// </summary>
    public class PageRequest : IRequest
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; } = 20;
    }

    /// <summary>
    /// 同步请求
    /// </summary>
    public class SyncRequest<T> : IRequest
    {
        /// <summary>
        /// 同步项
        /// </summary>
        public List<T> Items { get; set; } = new();
    }

    /// <summary>
    /// 分页列表
    /// </summary>
    public interface IPagedList<T>
    {
        /// <summary>
        /// 页码
        /// </summary>
        int PageIndex { get; }

        /// <summary>
        /// 每页条数
        /// </summary>
        int PageSize { get; }

        /// <summary>
        /// 总条数
        /// </summary>
        int TotalCount { get; }

        /// <summary>
        /// 总页数
        /// </summary>
        int TotalPages { get; }

        /// <summary>
        /// 当前页
        /// </summary>
        IList<T> Items { get; }
    }

    /// <summary>
    /// 分页列表
    /// </summary>
    public class PagedList<T> : IPagedList<T>
    {
        /// <inheritdoc />
        public int PageIndex { get; set; }

        /// <inheritdoc />
        public int PageSize { get; set; }

        /// <inheritdoc />
        public int TotalCount { get; set; }

        /// <inheritdoc />
        public int TotalPages { get; set; }

        /// <inheritdoc />
        public IList<T> Items { get; set; } = new List<T>();
    }

    /// <summary>
    /// 分页扩展
    /// </summary>
    public static class PagedListExtensions
    {
        /// <summary>
        /// 查询分页
        /// </summary>
        public static async Task<PagedList<T>> ToPagedListAsync<T>(this IQueryable<T> source, int pageIndex, int pageSize, CancellationToken cancellationToken = default)
        {
            pageIndex = Math.Max(pageIndex, 1);
            pageSize = Math.Max(pageSize, 1);
            var total = source is IAsyncEnumerable<T> ? await source.CountAsync(cancellationToken) : source.Count();
            var page = source.Skip((pageIndex - 1) * pageSize).Take(pageSize);
            var items = source is IAsyncEnumerable<T> ? await page.ToListAsync(cancellationToken) : page.ToList();
            return ToPagedList(items, pageIndex, pageSize, total);
        }

        /// <summary>
        /// 内存分页
        /// </summary>
        public static PagedList<T> ToPagedList<T>(this IEnumerable<T> source, int pageIndex, int pageSize)
        {
            pageIndex = Math.Max(pageIndex, 1);
            pageSize = Math.Max(pageSize, 1);
            var all = source.ToList();
            return ToPagedList(all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList(), pageIndex, pageSize, all.Count);
        }

        private static PagedList<T> ToPagedList<T>(List<T> items, int pageIndex, int pageSize, int total) => new()
        {
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total,
            TotalPages = (total + pageSize - 1) / pageSize,
            Items = items
        };
    }
}
