// Stand-in for the platform's message service: subscribes to the CAP topic message.send and logs each message
// (user id, params, query) instead of sending it to the user.
using DotNetCore.CAP;
using Furion.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace RenneVik.Platform
{
    /// <summary>
    /// 平台消息服务
    /// </summary>
    public class MessageSubscriber : ICapSubscribe, ISingleton
    {
        private readonly ILogger<MessageSubscriber> _logger;

        /// <summary>
        /// 平台消息服务
        /// </summary>
        public MessageSubscriber(ILogger<MessageSubscriber> logger) => _logger = logger;

        /// <summary>
        /// 发送消息（记入日志）
        /// </summary>
        [CapSubscribe("message.send")]
        public void Send(SendMessage message) =>
            _logger.LogInformation("message.send to user {UserId}: params {Params}; query {Query}", message.UserId, Join(message.Params), Join(message.Query));

        private static string Join(Dictionary<string, string> values) => values == null ? "" : string.Join(", ", values.Select(v => $"{v.Key}={v.Value}"));
    }

    /// <summary>
    /// 发给用户的消息
    /// </summary>
    public class SendMessage
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public long UserId { get; set; }

        /// <summary>
        /// 消息参数
        /// </summary>
        public Dictionary<string, string> Params { get; set; }

        /// <summary>
        /// 跳转参数
        /// </summary>
        public Dictionary<string, string> Query { get; set; }
    }
}
