// Stand-in for the platform's sign-in service: the request headers X-User-Id, X-User-Name, X-User-Account,
// X-Project-Id and X-Owner-Id become the claims of the current user (Furion.App.User).
using System.Security.Claims;
using Microsoft.AspNetCore.Builder;

namespace RenneVik.Platform
{
    /// <summary>
    /// 登录用户的声明
    /// </summary>
    public static class SignInClaims
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public const string UserId = "UserId";

        /// <summary>
        /// 用户姓名
        /// </summary>
        public const string UserName = "UserName";

        /// <summary>
        /// 用户账号
        /// </summary>
        public const string Account = "Account";

        /// <summary>
        /// 项目Id
        /// </summary>
        public const string ProjectId = "ProjectId";

        /// <summary>
        /// 业主Id
        /// </summary>
        public const string OwnerId = "OwnerId";

        private static readonly Dictionary<string, string> Headers = new()
        {
            ["X-User-Id"] = UserId, ["X-User-Name"] = UserName, ["X-User-Account"] = Account, ["X-Project-Id"] = ProjectId, ["X-Owner-Id"] = OwnerId
        };

        /// <summary>
        /// 把请求头转为当前用户的声明
        /// </summary>
        public static IApplicationBuilder UseHeaderSignIn(this IApplicationBuilder app) => app.Use(async (context, next) =>
        {
            var claims = Headers.Where(h => context.Request.Headers.ContainsKey(h.Key))
                .Select(h => new Claim(h.Value, Uri.UnescapeDataString(context.Request.Headers[h.Key].ToString())));
            context.User = new ClaimsPrincipal(new ClaimsIdentity(claims, "Header"));
            await next();
        });

        /// <summary>
        /// 读取长整型声明，没有时为0
        /// </summary>
        public static long GetLong(this ClaimsPrincipal user, string type) => long.TryParse(user?.FindFirst(type)?.Value, out var value) ? value : 0;

        /// <summary>
        /// 读取字符串声明
        /// </summary>
        public static string GetString(this ClaimsPrincipal user, string type) => user?.FindFirst(type)?.Value;
    }
}
