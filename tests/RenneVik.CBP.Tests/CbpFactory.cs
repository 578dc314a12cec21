/*
 * Hosts the real Program in memory and points its "Cbp" connection string at a freshly named
 * PostgreSQL database. It also routes the app's outgoing HTTP client named by Constant.Module back
 * into the same test server, so typed clients resolved from Services call the in-process routes.
 * User builds clients that carry identity headers. The HttpExtensions helpers post JSON with the
 * shared options and assert on the status. DisposeAsync stops the host before it drops the
 * database, since the drop needs the app's connections gone.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;

namespace RenneVik.CBP.Tests;

/// <summary>
/// The real Program over a database of its own, dropped at the end.
/// </summary>
public class CbpFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// Web defaults give camelCase names and case-insensitive reading, and IncludeFields also
    /// (de)serializes public fields; every helper below uses these options, so request bodies and
    /// answers share one naming scheme.
    /// </summary>
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { IncludeFields = true };

    /// <summary>
    /// Each factory instance gets its own database, named "cbp_test_" plus the first 12 hex digits
    /// of a hyphen-free GUID, so test classes running side by side never share rows; host and
    /// credentials are fixed to a local server.
    /// </summary>
    public string ConnectionString { get; } = new NpgsqlConnectionStringBuilder("Host=localhost;Port=5432;Username=postgres;Password=postgres")
    {
        Database = "cbp_test_" + Guid.NewGuid().ToString("N")[..12]
    }.ConnectionString;

    /// <summary>
    /// UseSetting overrides the connection string before the app starts. The named client's primary
    /// handler is the test server's own handler, and the lambda reads Server only when that client
    /// is first built, after the host exists.
    /// </summary>
    protected override void ConfigureWebHost(IWebHostBuilder builder) => builder.UseSetting("ConnectionStrings:Cbp", ConnectionString)
        .ConfigureServices(s => s.AddHttpClient(Constant.Module).ConfigurePrimaryHttpMessageHandler(() => Server.CreateHandler()));

    /// <summary>A client signed in as the given user.</summary>
    public HttpClient User(long userId = 1, string name = "tester", long projectId = 1)
    {
        var client = CreateClient();
        // The name is percent-escaped because values such as "李四" are not ASCII and can't go into
        // a header as they are; the account is derived from the id, e.g. user 2 sends "account2".
        client.DefaultRequestHeaders.Add("X-User-Id", userId.ToString());
        client.DefaultRequestHeaders.Add("X-User-Name", Uri.EscapeDataString(name));
        client.DefaultRequestHeaders.Add("X-User-Account", "account" + userId);
        client.DefaultRequestHeaders.Add("X-Project-Id", projectId.ToString());
        return client;
    }

    public override async ValueTask DisposeAsync()
    {
        // The host is disposed first so the app stops using the database; ClearAllPools then
        // closes idle pooled connections of this process, and the DROP runs from the "postgres"
        // database because a database can't be dropped while connected to it.
        await base.DisposeAsync();
        NpgsqlConnection.ClearAllPools();
        var builder = new NpgsqlConnectionStringBuilder(ConnectionString);
        var database = builder.Database;
        builder.Database = "postgres";
        await using var connection = new NpgsqlConnection(builder.ConnectionString);
        await connection.OpenAsync();
        // WITH (FORCE) ends any sessions still open on it; the quoted name holds only the fixed
        // prefix and hex digits built above.
        await using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{database}\" WITH (FORCE)", connection);
        await command.ExecuteNonQueryAsync();
    }
}

public static class HttpExtensions
{
    /// <summary>POSTs the body as JSON and reads the answer, failing on a non-success status.</summary>
    public static async Task<T> PostAsync<T>(this HttpClient client, string url, object body = null)
    {
        // A null body is sent as an empty JSON object rather than null, so routes that bind a
        // request object still receive one.
        var response = await client.PostAsJsonAsync(url, body ?? new { }, CbpFactory.Json);
        var text = await response.Content.ReadAsStringAsync();
        // The assert message carries the url, the numeric status and the raw body, so a failing
        // call shows the server's own error text.
        Assert.True(response.IsSuccessStatusCode, $"{url}: {(int)response.StatusCode} {text}");
        return JsonSerializer.Deserialize<T>(text, CbpFactory.Json);
    }

    /// <summary>POSTs the body and expects a 400 with a message; returns the message.</summary>
    public static async Task<string> PostFailsAsync(this HttpClient client, string url, object body = null)
    {
        var response = await client.PostAsJsonAsync(url, body ?? new { }, CbpFactory.Json);
        // A refusal must be exactly 400 with a JSON body whose "message" property holds the text;
        // GetProperty throws when that property is absent.
        Assert.Equal(System.Net.HttpStatusCode.BadRequest, response.StatusCode);
        var message = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("message").GetString();
        Assert.False(string.IsNullOrEmpty(message));
        return message;
    }
}
