// Stand-in for a CAP message broker: a CAP transport over PostgreSQL LISTEN/NOTIFY. A consumer group records the
// topics it subscribes to (table cap_notify_subscription); a published message is stored once for every group
// subscribed to its topic (table cap_notify_message; with no group yet, it waits for the first group that subscribes)
// and the group is notified on channel cap_notify; the group's consumer takes its messages out of the table, so any
// process sharing the database can publish to the service and each subscribing group gets a message once.
using System.Text.Json;
using DotNetCore.CAP;
using DotNetCore.CAP.Messages;
using DotNetCore.CAP.Transport;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace RenneVik.Cap;

/// <summary>
/// 以PostgreSQL LISTEN/NOTIFY作为CAP的消息队列
/// </summary>
public static class PostgreSqlNotifyCapOptionsExtensions
{
    /// <summary>
    /// 使用PostgreSQL LISTEN/NOTIFY作为CAP的消息队列
    /// </summary>
    public static CapOptions UsePostgreSqlNotify(this CapOptions options, string connectionString)
    {
        options.RegisterExtension(new PostgreSqlNotifyExtension(connectionString));
        return options;
    }
}

internal class PostgreSqlNotifyExtension(string connectionString) : ICapOptionsExtension
{
    public void AddServices(IServiceCollection services)
    {
        var queue = new PostgreSqlNotifyQueue(connectionString);
        services.AddSingleton(new CapMessageQueueMakerService("PostgreSqlNotify"));
        services.AddSingleton<ITransport>(queue);
        services.AddSingleton<IConsumerClientFactory>(queue);
    }
}

internal class PostgreSqlNotifyQueue(string connectionString) : ITransport, IConsumerClientFactory
{
    private Task _created;

    public BrokerAddress BrokerAddress => new("PostgreSqlNotify", new NpgsqlConnectionStringBuilder(connectionString).Database);

    public async Task<NpgsqlConnection> OpenAsync(CancellationToken cancellationToken = default)
    {
        var connection = new NpgsqlConnection(connectionString);
        await connection.OpenAsync(cancellationToken);
        await (_created ??= ExecuteAsync(connection, """
            CREATE TABLE IF NOT EXISTS cap_notify_subscription (group_name text, topic text, PRIMARY KEY (group_name, topic));
            CREATE TABLE IF NOT EXISTS cap_notify_message (id bigserial PRIMARY KEY, group_name text, topic text NOT NULL, headers text NOT NULL, body bytea NOT NULL);
            """));
        return connection;
    }

    public static async Task ExecuteAsync(NpgsqlConnection connection, string sql, params (string Name, object Value)[] parameters)
    {
        await using var command = new NpgsqlCommand(sql, connection);
        foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value);
        await command.ExecuteNonQueryAsync();
    }

    /// <summary>
    /// 存入订阅了该主题的每个组（还没有组订阅时存为无组）并通知；指定组时只存入该组，不通知
    /// </summary>
    public async Task<OperateResult> SendAsync(TransportMessage message, string group)
    {
        try
        {
            await using var connection = await OpenAsync();
            await ExecuteAsync(connection, """
                WITH g AS (SELECT group_name FROM cap_notify_subscription WHERE topic = @topic AND (@group::text IS NULL OR group_name = @group)),
                m AS (INSERT INTO cap_notify_message (group_name, topic, headers, body)
                    SELECT group_name, @topic, @headers, @body FROM (SELECT group_name FROM g UNION ALL SELECT NULL WHERE NOT EXISTS (SELECT FROM g)) s
                    RETURNING group_name)
                SELECT pg_notify('cap_notify', group_name) FROM m WHERE @group::text IS NULL AND group_name IS NOT NULL
                """, ("headers", JsonSerializer.Serialize(message.Headers)), ("body", message.Body.ToArray()),
                ("topic", message.GetName()), ("group", (object)group ?? DBNull.Value));
            return OperateResult.Success;
        }
        catch (Exception e)
        {
            return OperateResult.Failed(e);
        }
    }

    public Task<OperateResult> SendAsync(TransportMessage message) => SendAsync(message, null);

    public Task<IConsumerClient> CreateAsync(string groupName, byte groupConcurrent) => Task.FromResult<IConsumerClient>(new PostgreSqlNotifyConsumer(this, groupName));
}

internal class PostgreSqlNotifyConsumer(PostgreSqlNotifyQueue queue, string group) : IConsumerClient
{
    private bool _rejected;

    public BrokerAddress BrokerAddress => queue.BrokerAddress;

    public Func<TransportMessage, object, Task> OnMessageCallback { get; set; }

    public Action<LogMessageEventArgs> OnLogCallback { get; set; }

    public Task<ICollection<string>> FetchTopicsAsync(IEnumerable<string> topicNames) => Task.FromResult<ICollection<string>>(topicNames.ToList());

    public async Task SubscribeAsync(IEnumerable<string> topics)
    {
        await using var connection = await queue.OpenAsync();
        await PostgreSqlNotifyQueue.ExecuteAsync(connection, """
            INSERT INTO cap_notify_subscription SELECT @group, unnest(@topics) ON CONFLICT DO NOTHING;
            UPDATE cap_notify_message SET group_name = @group WHERE group_name IS NULL AND topic = ANY(@topics);
            """, ("group", group), ("topics", topics.ToArray()));
    }

    /// <summary>
    /// 监听通知，逐条取出本组的消息；有消息被拒绝时暂停，超时后再取
    /// </summary>
    public async Task ListeningAsync(TimeSpan timeout, CancellationToken cancellationToken)
    {
        await using var connection = await queue.OpenAsync(cancellationToken);
        await PostgreSqlNotifyQueue.ExecuteAsync(connection, "LISTEN cap_notify");
        while (!cancellationToken.IsCancellationRequested)
        {
            _rejected = false;
            while (!_rejected && await ReceiveAsync(connection, cancellationToken)) { }
            await connection.WaitAsync(timeout, cancellationToken);
        }
    }

    private async Task<bool> ReceiveAsync(NpgsqlConnection connection, CancellationToken cancellationToken)
    {
        await using var command = new NpgsqlCommand("""
            DELETE FROM cap_notify_message WHERE id = (SELECT id FROM cap_notify_message WHERE group_name = @group
                OR group_name IS NULL AND topic IN (SELECT topic FROM cap_notify_subscription WHERE group_name = @group) ORDER BY id LIMIT 1 FOR UPDATE SKIP LOCKED)
            RETURNING headers, body
            """, connection);
        command.Parameters.AddWithValue("group", group);
        TransportMessage message;
        await using (var reader = await command.ExecuteReaderAsync(cancellationToken))
        {
            if (!await reader.ReadAsync(cancellationToken)) return false;
            var headers = JsonSerializer.Deserialize<Dictionary<string, string>>(reader.GetString(0));
            headers[Headers.Group] = group;
            message = new TransportMessage(headers, reader.GetFieldValue<byte[]>(1));
        }
        await OnMessageCallback(message, message);
        return true;
    }

    /// <summary>
    /// Empty here, because ReceiveAsync deletes the row before the callback runs, so a message
    /// counts as consumed as soon as it is read. Broker transports such as CAP's RabbitMQ one
    /// acknowledge the delivery on commit instead.
    /// </summary>
    public Task CommitAsync(object sender) => Task.CompletedTask;

    /// <summary>
    /// 未被接收的消息重新存入本组
    /// </summary>
    public Task RejectAsync(object sender)
    {
        _rejected = true;
        // The message is stored again for this group under a new id and without a notification.
        // _rejected makes ListeningAsync stop taking messages until its wait ends by timeout or by
        // any notification on the channel.
        return queue.SendAsync((TransportMessage)sender, group);
    }

    public ValueTask DisposeAsync() => ValueTask.CompletedTask;
}
