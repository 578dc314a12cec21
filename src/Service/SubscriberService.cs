/*
 * Subscriber base class: each forwarded call resolves TService from a fresh async scope, awaits
 * the call and then disposes the scope, so scoped dependencies live for one message only.
 */
namespace RenneVik.CBP.Service;

/// <summary>
/// 订阅服务基类：在新的作用域内转给服务的同名方法
/// </summary>
public abstract class SubscriberService<TService>
{
    private readonly IServiceScopeFactory _scopeFactory;

    /// <summary>
    /// 订阅服务基类
    /// </summary>
    protected SubscriberService(IServiceScopeFactory scopeFactory) => _scopeFactory = scopeFactory;

    /// <summary>
    /// 在新的作用域内调用服务
    /// </summary>
    protected async Task ForwardAsync(Func<TService, Task> call)
    {
        await using var scope = _scopeFactory.CreateAsyncScope();
        await call(scope.ServiceProvider.GetRequiredService<TService>());
    }
}
