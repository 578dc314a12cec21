// Stand-in for the platform's material requisition approval service: it takes a batch application (the JSON of
// BatchApplyRequest), logs it and, when autoPass is 1, answers every line approved by publishing
// cbp.raw-material-rrequisition.sync-outer-audlt (ApplyAuditRequest: OuterId, IsApproved).
using System.Text.Json;
using DotNetCore.CAP;
using Furion.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace RenneVik.Platform
{
    /// <summary>
    /// 物料申领审批客户端
    /// </summary>
    public interface IMaterialApprovalClient
    {
        /// <summary>
        /// 提交一批物料申领
        /// </summary>
        Task<bool> BatchApplyAsync(object request, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// 物料申领审批：记录申领批次，自动审核时逐行回传审批通过
    /// </summary>
    public class MaterialApprovalClient : IMaterialApprovalClient, ITransient
    {
        private readonly ICapPublisher _publisher;
        private readonly ILogger<MaterialApprovalClient> _logger;

        /// <summary>
        /// 物料申领审批
        /// </summary>
        public MaterialApprovalClient(ICapPublisher publisher, ILogger<MaterialApprovalClient> logger)
        {
            _publisher = publisher;
            _logger = logger;
        }

        /// <inheritdoc />
        public async Task<bool> BatchApplyAsync(object request, CancellationToken cancellationToken = default)
        {
            var batch = JsonSerializer.SerializeToElement(request);
            _logger.LogInformation("物料申领: {Batch}", batch.GetRawText());
            if (batch.GetProperty("autoPass").GetInt32() != 1) return true;
            foreach (var line in batch.GetProperty("materialLists").EnumerateArray())
            {
                await _publisher.PublishAsync("cbp.raw-material-rrequisition.sync-outer-audlt",
                    new { OuterId = line.GetProperty("outerId").GetInt64(), IsApproved = true }, cancellationToken: cancellationToken);
            }
            return true;
        }
    }
}
