/*
 * Stores and reads typed values in the ASP.NET Core session as JSON strings with System.Text.Json.
 * A missing key reads back as default(T).
 */
using Microsoft.AspNetCore.Http;
using System.Text;
using System.Text.Json;

namespace Kernel.Helpers.Extensions
{
    public static class SessionExtensions
    {
        public static void Set<T>(this ISession session, string key, T value) => session.SetString(key, JsonSerializer.Serialize(value));

        public static T Get<T>(this ISession session, string key)
        {
            string value = session.GetString(key);
            return value is null ? default : JsonSerializer.Deserialize<T>(value);
        }
    }
}
