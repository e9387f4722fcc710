/*
 * Objects of this type are serialized with System.Text.Json; each get-only property is set once
 * through the constructor and written under its snake_case JSON name. Each recipient dictionary
 * becomes one JSON object of string keys and values.
 */
using System.Text.Json.Serialization;

namespace ServiceAccessLayer.Services;

/// <summary>The JSON body of an MSG91 flow request (POST flow/).</summary>
public class FlowSendRequest
{
    public FlowSendRequest(string templateId, string sender, string shortUrl, IEnumerable<Dictionary<string, string>> recipients)
    {
        TemplateId = templateId;
        Sender = sender;
        ShortUrl = shortUrl;
        Recipients = recipients;
    }

    [JsonPropertyName("template_id")]
    public string TemplateId { get; }

    [JsonPropertyName("sender")]
    public string Sender { get; }

    [JsonPropertyName("short_url")]
    public string ShortUrl { get; }

    [JsonPropertyName("recipients")]
    public IEnumerable<Dictionary<string, string>> Recipients { get; }
}
