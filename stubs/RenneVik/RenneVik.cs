// Stand-in for the RenneVik platform framework's core types (root namespace, abstractions, requests,
// responses, enums, attributes); only the members that the CBP module uses.
using System.ComponentModel;
using System.Reflection;

namespace RenneVik
{
    /// <summary>
    /// 枚举类基类
    /// </summary>
    public abstract class Enum
    {
        /// <summary>
        /// 枚举类基类构造函数
        /// </summary>
        protected Enum(string name, string text)
        {
            Text = text;
        }

        /// <summary>
        /// 说明
        /// </summary>
        public string Text { get; }
    }

    /// <summary>
    /// 值与文本
    /// </summary>
    public class ValueText<T>
    {
        /// <summary>
        /// 值
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; set; }
    }

    /// <summary>
    /// 值与文本
    /// </summary>
    public class ValueText<T1, T2>
    {
        /// <summary>
        /// 值
        /// </summary>
        public T1 Value { get; set; }

        /// <summary>
        /// 文本
        /// </summary>
        public T2 Text { get; set; }
    }

    /// <summary>
    /// 键值对
    /// </summary>
    public class KeyValue<TKey, TValue>
    {
        /// <summary>
        /// 键
        /// </summary>
        public TKey Key { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public TValue Value { get; set; }
    }

    /// <summary>
    /// 常用扩展
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// 是否为空字符串
        /// </summary>
        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>
        /// 是否有元素
        /// </summary>
        public static bool HasVal<T>(this IEnumerable<T> source) => source != null && source.Any();
    }
}

namespace RenneVik.Abstraction
{
    /// <summary>
    /// 实体标记
    /// </summary>
    public interface IEntity { }

    /// <summary>
    /// 主键
    /// </summary>
    public interface IBaseId
    {
        /// <summary>
        /// 主键
        /// </summary>
        long Id { get; set; }
    }

    /// <summary>
    /// 名称
    /// </summary>
    public interface IName
    {
        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; set; }
    }

    /// <summary>
    /// 备注
    /// </summary>
    public interface INotes
    {
        /// <summary>
        /// 备注
        /// </summary>
        string Notes { get; set; }
    }
}

namespace RenneVik.Response
{
    /// <summary>
    /// 响应标记
    /// </summary>
    public interface IResponse { }
}

namespace RenneVik.Models
{
    /// <summary>
    /// 模型命名空间锚点
    /// </summary>
    public static class ModelsAnchor { }
}

namespace RenneVik.Service
{
    /// <summary>
    /// 服务标记：每个服务都是动态API控制器
    /// </summary>
    public interface IService : Furion.DynamicApiController.IDynamicApiController, Furion.DependencyInjection.ITransient { }
}

namespace RenneVik.Enums
{
    /// <summary>
    /// 枚举扩展
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// 获取枚举的Description，没有时返回名称
        /// </summary>
        public static string GetDescription(this System.Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? name;
        }
    }
}

namespace RenneVik.Attributes
{
    /// <summary>
    /// 图片绝对路径标记
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ImageAbsoluteUrlAttribute : Attribute
    {
        /// <summary>
        /// 图片绝对路径标记
        /// </summary>
        public ImageAbsoluteUrlAttribute(bool absolute) => Absolute = absolute;

        /// <summary>
        /// 是否绝对路径
        /// </summary>
        public bool Absolute { get; }
    }
}
