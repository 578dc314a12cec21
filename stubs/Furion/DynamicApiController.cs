// Stand-in for Furion's dynamic API: every class implementing IDynamicApiController becomes an MVC controller
// at /api/{controller}/{action} (kebab-case names, [ApiDescriptionSettings] and [HttpGet]/[HttpPost] read from
// the class or its interfaces), with validation failures and friendly exceptions answered 400 {"message": ...}.
using System.Reflection;
using System.Text.RegularExpressions;
using Furion.FriendlyException;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ModelBinding.Metadata;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Furion.DynamicApiController
{
    /// <summary>
    /// 动态API控制器标记
    /// </summary>
    public interface IDynamicApiController { }

    /// <summary>
    /// 动态API注册
    /// </summary>
    public static class DynamicApiControllerServiceCollectionExtensions
    {
        /// <summary>
        /// 注册动态API控制器
        /// </summary>
        public static IMvcBuilder AddDynamicApiControllers(this IMvcBuilder builder)
        {
            builder.ConfigureApplicationPartManager(m => m.FeatureProviders.Add(new DynamicApiControllerFeatureProvider()));
            builder.Services.Replace(ServiceDescriptor.Transient<IControllerActivator, ServiceBasedControllerActivator>());
            builder.Services.Configure<MvcOptions>(o =>
            {
                o.Conventions.Add(new DynamicApiControllerConvention());
                o.Filters.Add(new DynamicApiFilter());
                o.ModelMetadataDetailsProviders.Add(new EmptyDisplayNameProvider());
            });
            return builder;
        }

        /// <summary>
        /// 大驼峰转短横线
        /// </summary>
        public static string ToKebab(string name) => Regex.Replace(name, "(?<=[a-z0-9])([A-Z])|(?<=[A-Z])([A-Z][a-z])", "-$1$2").ToLowerInvariant();

        /// <summary>
        /// 控制器路由名：类名去掉Service后的短横线形式
        /// </summary>
        public static string ControllerName(Type type) => ToKebab(Regex.Replace(type.Name, "Service$", ""));

        /// <summary>
        /// 动作路由名：[ApiDescriptionSettings(Name)]原样，否则方法名去掉Async后的短横线形式
        /// </summary>
        public static string ActionName(MethodInfo method) =>
            WithInterfaces(method).Select(m => m.GetCustomAttribute<ApiDescriptionSettingsAttribute>()?.Name).FirstOrDefault(n => !string.IsNullOrEmpty(n))
            ?? ToKebab(Regex.Replace(method.Name, "Async$", ""));

        /// <summary>
        /// 方法本身及其实现的接口方法
        /// </summary>
        public static IEnumerable<MethodInfo> WithInterfaces(MethodInfo method)
        {
            yield return method;
            var type = method.ReflectedType ?? method.DeclaringType;
            if (type == null || type.IsInterface) yield break;
            foreach (var face in type.GetInterfaces())
            {
                var map = type.GetInterfaceMap(face);
                for (var i = 0; i < map.TargetMethods.Length; i++)
                {
                    if (map.TargetMethods[i] == method) yield return map.InterfaceMethods[i];
                }
            }
        }

        /// <summary>
        /// 是否简单类型（从查询字符串绑定）
        /// </summary>
        public static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(DateOnly) || type == typeof(Guid) || type == typeof(TimeSpan);
        }
    }

    internal class DynamicApiControllerFeatureProvider : ControllerFeatureProvider
    {
        protected override bool IsController(TypeInfo typeInfo) =>
            typeInfo.IsClass && !typeInfo.IsAbstract && typeInfo.IsPublic && !typeInfo.ContainsGenericParameters
            && typeof(IDynamicApiController).IsAssignableFrom(typeInfo);
    }

    internal class DynamicApiControllerConvention : IApplicationModelConvention
    {
        public void Apply(ApplicationModel application)
        {
            foreach (var controller in application.Controllers.Where(c => typeof(IDynamicApiController).IsAssignableFrom(c.ControllerType)))
            {
                // Only a trailing "Service" is removed from the class name here, whereas Furion
                // also strips other default suffixes such as AppService and Controller before
                // forming the route segment.
                var controllerName = DynamicApiControllerServiceCollectionExtensions.ControllerName(controller.ControllerType);
                foreach (var action in controller.Actions)
                {
                    var methods = DynamicApiControllerServiceCollectionExtensions.WithInterfaces(action.ActionMethod).ToList();
                    // An action answers GET only when [HttpGet] sits on the method or on an
                    // interface method it implements, and POST otherwise; Furion also chooses the
                    // verb from a leading word of the method name (Get, Update, Delete and the
                    // like) and leaves that word out of the route.
                    var isGet = methods.Any(m => m.GetCustomAttribute<HttpGetAttribute>() != null);
                    var actionName = DynamicApiControllerServiceCollectionExtensions.ActionName(action.ActionMethod);
                    action.Selectors.Clear();
                    action.Selectors.Add(new SelectorModel
                    {
                        AttributeRouteModel = new AttributeRouteModel(new RouteAttribute($"api/{controllerName}/{actionName}")),
                        ActionConstraints = { new HttpMethodActionConstraint(new[] { isGet ? "GET" : "POST" }) }
                    });
                    foreach (var parameter in action.Parameters)
                    {
                        if (parameter.BindingInfo?.BindingSource != null || parameter.ParameterType == typeof(CancellationToken)) continue;
                        var simple = DynamicApiControllerServiceCollectionExtensions.IsSimple(parameter.ParameterType);
                        parameter.BindingInfo = new BindingInfo { BindingSource = isGet || simple ? BindingSource.Query : BindingSource.Body };
                    }
                }
            }
        }
    }

    /// <summary>
    /// 空显示名（[Display(Name = "")]）按未设置处理，数据注解校验不接受空显示名
    /// </summary>
    internal class EmptyDisplayNameProvider : IDisplayMetadataProvider
    {
        public void CreateDisplayMetadata(DisplayMetadataProviderContext context)
        {
            var name = context.DisplayMetadata.DisplayName;
            if (name != null) context.DisplayMetadata.DisplayName = () => string.IsNullOrEmpty(name()) ? null : name();
        }
    }

    internal class DynamicApiFilter : IAsyncActionFilter, IExceptionFilter
    {
        public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            if (!context.ModelState.IsValid)
            {
                var errors = context.ModelState.Values.SelectMany(v => v.Errors).Select(e => string.IsNullOrEmpty(e.ErrorMessage) ? e.Exception?.Message : e.ErrorMessage);
                context.Result = new BadRequestObjectResult(new { message = string.Join("; ", errors) });
                return;
            }
            await next();
        }

        public void OnException(ExceptionContext context)
        {
            if (context.Exception is not AppFriendlyException friendly) return;
            context.Result = new BadRequestObjectResult(new { message = friendly.Message });
            context.ExceptionHandled = true;
        }
    }
}
