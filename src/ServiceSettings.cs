/*
 * Holds a service host and API key as plain settable properties.
 */
namespace Kernel.Helpers
{
    internal class ServiceSettings
    {
        public string Host { get; set; }
        public string ApiKey { get; set; }
    }
}
