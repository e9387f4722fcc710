using System.Threading.Tasks;

namespace ServiceAccessLayer.Interfaces
{
    /// <summary>
    /// Callers receive the outcome in the returned tuple and should check IsSuccess before relying
    /// on MessageId.
    /// </summary>
    public interface IMsg91Service
    {
        /// <summary>
        /// Sends an SMS.
        /// </summary>
        /// <param name="mobileNumberWithCountryCode">Include country code</param>
        /// <param name="templateVars">Dictionary of placeholders e.g. {{OTP}}</param>
        /// <returns>Tuple indicating success and a message ID or error info.</returns>
        Task<(bool IsSuccess, string MessageId)> SendSmsAsync(string mobileNumberWithCountryCode, System.Collections.Generic.Dictionary<string, string>? templateVars = null);
    }
}
