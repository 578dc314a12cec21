// Stand-in for the Furion framework: dependency registration, friendly exceptions, localization and the
// current user; only the members that the CBP module uses.
using System.Reflection;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Furion
{
    /// <summary>
    /// 应用全局对象
    /// </summary>
    public static class App
    {
        private static readonly HttpContextAccessor Accessor = new();

        /// <summary>
        /// 当前请求的用户
        /// </summary>
        public static ClaimsPrincipal User => Accessor.HttpContext?.User;
    }
}

namespace Furion.DatabaseAccessor
{
    /// <summary>
    /// 数据库访问命名空间锚点
    /// </summary>
    public static class DatabaseAccessorAnchor { }
}

namespace Furion.FriendlyException
{
    /// <summary>
    /// 友好异常：接口以400和消息应答
    /// </summary>
    public class AppFriendlyException : Exception
    {
        /// <summary>
        /// 友好异常
        /// </summary>
        public AppFriendlyException(string message) : base(message) { }
    }

    /// <summary>
    /// 抛出友好异常
    /// </summary>
    public static class Oops
    {
        /// <summary>
        /// 创建友好异常
        /// </summary>
        public static AppFriendlyException Oh(string message) => new(message);
    }
}

namespace Furion.Localization
{
    /// <summary>
    /// 多语言
    /// </summary>
    public static class L
    {
        /// <summary>
        /// 取多语言文本；未提供资源时返回默认值
        /// </summary>
        public static string Get(string key, string fallback) => fallback;
    }
}

namespace Furion.DependencyInjection
{
    /// <summary>
    /// 依赖注入标记
    /// </summary>
    public interface IPrivateDependency { }

    /// <summary>
    /// 瞬时注册
    /// </summary>
    public interface ITransient : IPrivateDependency { }

    /// <summary>
    /// 范围注册
    /// </summary>
    public interface IScoped : IPrivateDependency { }

    /// <summary>
    /// 单例注册
    /// </summary>
    public interface ISingleton : IPrivateDependency { }

    /// <summary>
    /// 依赖注入扫描
    /// </summary>
    public static class DependencyInjectionServiceCollectionExtensions
    {
        /// <summary>
        /// 注册程序集内带生命周期标记的类：自身及其非标记接口
        /// </summary>
        public static IServiceCollection AddDependencyInjection(this IServiceCollection services, params Assembly[] assemblies)
        {
            var markers = new[] { typeof(IPrivateDependency), typeof(ITransient), typeof(IScoped), typeof(ISingleton) };
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
            {
                var interfaces = type.GetInterfaces();
                ServiceLifetime lifetime;
                if (interfaces.Contains(typeof(ISingleton))) lifetime = ServiceLifetime.Singleton;
                else if (interfaces.Contains(typeof(IScoped))) lifetime = ServiceLifetime.Scoped;
                else if (interfaces.Contains(typeof(ITransient))) lifetime = ServiceLifetime.Transient;
                else continue;
                services.Add(new ServiceDescriptor(type, type, lifetime));
                foreach (var service in interfaces.Where(i => !markers.Contains(i) && i.Namespace?.StartsWith("System") != true))
                {
                    services.Add(new ServiceDescriptor(service, sp => sp.GetRequiredService(type), lifetime));
                }
            }
            return services;
        }
    }
}

namespace Microsoft.AspNetCore.Mvc
{
    /// <summary>
    /// 接口描述设置
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public class ApiDescriptionSettingsAttribute : Attribute
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
