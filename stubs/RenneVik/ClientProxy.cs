// Stand-in for the platform framework's remote clients: every interface deriving IClient gets one DispatchProxy that
// POSTs each call to the module's route (/api/{interface less I and Client}/{action}, named as the dynamic API names
// them) under the base address of the setting RemoteServices:{module}: the one complex argument as JSON body, simple
// ones in the query.
using System.Globalization;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RenneVik.Request;
using static Furion.DynamicApiController.DynamicApiControllerServiceCollectionExtensions;

namespace RenneVik.Client
{
    /// <summary>
    /// 远程客户端注册
    /// </summary>
    public static class ClientServiceCollectionExtensions
    {
        /// <summary>
        /// 为程序集内每个远程客户端接口注册代理；HttpClient名为模块名，基地址取配置RemoteServices:{module}
        /// </summary>
        public static IServiceCollection AddRemoteClients(this IServiceCollection services, string module, params Assembly[] assemblies)
        {
            services.AddHttpClient(module, (sp, http) => http.BaseAddress = new Uri(sp.GetRequiredService<IConfiguration>()[$"RemoteServices:{module}"]));
            foreach (var type in assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsInterface && t != typeof(IClient) && typeof(IClient).IsAssignableFrom(t)))
            {
                services.AddTransient(type, sp => ClientProxy.Create(type, sp.GetRequiredService<IHttpClientFactory>().CreateClient(module)));
            }
            return services;
        }
    }

    /// <summary>
    /// 远程客户端代理
    /// </summary>
    public class ClientProxy : DispatchProxy
    {
        private static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { IncludeFields = true };
        private static readonly MethodInfo PostMethod = typeof(ClientProxy).GetMethod(nameof(PostAsync), BindingFlags.NonPublic | BindingFlags.Instance);
        private HttpClient _http;
        private string _controller;

        internal static object Create(Type type, HttpClient http)
        {
            var proxy = (ClientProxy)Create(type, typeof(ClientProxy));
            proxy._http = http;
            proxy._controller = ToKebab(Regex.Replace(type.Name, "^I|Client$", ""));
            return proxy;
        }

        /// <inheritdoc />
        protected override object Invoke(MethodInfo method, object[] args)
        {
            var returnType = method.ReturnType;
            var isTask = typeof(Task).IsAssignableFrom(returnType);
            var resultType = isTask ? returnType.GetGenericArguments().FirstOrDefault() : returnType;
            var task = (Task)PostMethod.MakeGenericMethod(resultType == null || resultType == typeof(void) ? typeof(object) : resultType).Invoke(this, [method, args]);
            if (isTask) return task;
            task.GetAwaiter().GetResult();
            return returnType == typeof(void) ? null : task.GetType().GetProperty(nameof(Task<object>.Result)).GetValue(task);
        }

        private async Task<T> PostAsync<T>(MethodInfo method, object[] args)
        {
            var query = new List<string>();
            object body = new { };
            var cancellationToken = CancellationToken.None;
            foreach (var (parameter, value) in method.GetParameters().Zip(args))
            {
                if (value is CancellationToken token) cancellationToken = token;
                else if (!IsSimple(parameter.ParameterType)) body = value;
                else if (value != null) query.Add($"{parameter.Name}={Uri.EscapeDataString(Convert.ToString(value, CultureInfo.InvariantCulture))}");
            }
            var url = $"api/{_controller}/{ActionName(method)}" + (query.Count > 0 ? "?" + string.Join("&", query) : "");
            using var response = await _http.PostAsJsonAsync(url, body, Json, cancellationToken);
            var text = await response.Content.ReadAsStringAsync(cancellationToken);
            if (!response.IsSuccessStatusCode) throw new HttpRequestException($"{url}: {(int)response.StatusCode} {text}", null, response.StatusCode);
            if (typeof(T) == typeof(object) || text.Length == 0) return default;
            var type = typeof(T).IsGenericType && typeof(T).GetGenericTypeDefinition() == typeof(IPagedList<>)
                ? typeof(PagedList<>).MakeGenericType(typeof(T).GetGenericArguments()) : typeof(T);
            return (T)JsonSerializer.Deserialize(text, type, Json);
        }
    }
}
