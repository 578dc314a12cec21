// Stand-in for the platform's user directory: the production managers of a stir plant from the setting
// Platform:ProductionManagers:{stirPlantId} (user ids) and user names from Platform:Users:{userId}.
using Furion.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace RenneVik.Platform
{
    /// <summary>
    /// 用户目录
    /// </summary>
    public interface IUserDirectory
    {
        /// <summary>
        /// 搅拌站的生产负责人Id
        /// </summary>
        long[] GetProductionManagers(long stirPlantId);

        /// <summary>
        /// 用户姓名
        /// </summary>
        string GetUserName(long userId);
    }

    /// <summary>
    /// 用户目录（读配置）
    /// </summary>
    public class UserDirectory : IUserDirectory, ISingleton
    {
        private readonly IConfiguration _configuration;

        /// <summary>
        /// 用户目录
        /// </summary>
        public UserDirectory(IConfiguration configuration) => _configuration = configuration;

        /// <inheritdoc />
        public long[] GetProductionManagers(long stirPlantId) => _configuration.GetSection($"Platform:ProductionManagers:{stirPlantId}").Get<long[]>() ?? [];

        /// <inheritdoc />
        public string GetUserName(long userId) => _configuration[$"Platform:Users:{userId}"];
    }
}
