/*
 * Sends an SMS through a flow endpoint and reduces the reply to a success flag and a message. The
 * call posts a JSON payload with a single recipient entry, made of the mobile number plus any
 * template variables, and an authkey header. It counts as a success only when the HTTP status
 * succeeds and, if the body has a "type" property, that property equals "success". Any exception
 * becomes a failure result instead of propagating.
 */
using Microsoft.Extensions.Configuration;
using ServiceAccessLayer.Interfaces;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;

namespace ServiceAccessLayer.Services;

public class Msg91Service : IMsg91Service
{
    /// <summary>
    /// A single static client is shared by every instance and call.
    /// </summary>
    private static readonly HttpClient Client = new();
    private readonly Uri _baseAddress;

    public Msg91Service(IConfiguration configuration)
    {
        // With no configured value the default base is used. Its trailing slash makes combining
        // with "flow/" append a segment rather than replace the last one.
        _baseAddress = new Uri(configuration["Msg91:BaseAddress"] ?? "https://control.msg91.com/api/v5/");
    }

    public async Task<(bool IsSuccess, string MessageId)> SendSmsAsync(
    string mobileNumberWithCountryCode,
    Dictionary<string, string>? templateVars = null)
    {
        // Template variables are merged into the same dictionary, so a "mobiles" key among them
        // overwrites the number.
        var recipient = new Dictionary<string, string> { ["mobiles"] = mobileNumberWithCountryCode };
        if (templateVars is not null)
            foreach (var kv in templateVars) recipient[kv.Key] = kv.Value;

        var payload = new FlowSendRequest("YOUR_MSG91_TEMPLATE_ID", "talrorex", "0",
                                          new[] { recipient });

        using var request = new HttpRequestMessage(HttpMethod.Post, new Uri(_baseAddress, "flow/"))
        {
            Content = new StringContent(JsonSerializer.Serialize(payload), Encoding.UTF8, "application/json"),
        };
        request.Headers.Add("authkey", "YOUR_MSG91_AUTHKEY");
        request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

        try
        {
            using var response = await Client.SendAsync(request);
            var body = await response.Content.ReadAsStringAsync();
            bool success = response.IsSuccessStatusCode;
            string message = body;

            // A body that is not JSON, including an empty one, throws JsonException, and the raw
            // body is then kept as the message.
            try
            {
                using var doc = JsonDocument.Parse(body);
                if (doc.RootElement.TryGetProperty("type", out var typeProp))
                    success = success && string.Equals(typeProp.GetString(), "success", StringComparison.OrdinalIgnoreCase);
                if (doc.RootElement.TryGetProperty("message", out var msgProp))
                    message = msgProp.ToString();
            }
            catch (JsonException) { /* keep raw body */ }

            return (success, message);
        }
        catch (Exception ex)
        {
            // Network errors, timeouts and any other exception become a failure carrying the
            // exception's message.
            return (false, ex.Message);
        }
    }

}
