using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Polly;

using System;
using System.Net.Http;

namespace Kernel.Helpers
{
    /// <summary>
    /// Callbacks for circuit breaker and retry events on HTTP calls; the TimeSpan is the break
    /// duration or the retry delay.
    /// </summary>
    public interface IHttpClientErrorPolicy
    {
        void OnBreak(DelegateResult<HttpResponseMessage> arg1, TimeSpan arg2);
        void OnReset();
        void OnRetry(DelegateResult<HttpResponseMessage> arg1, TimeSpan arg2);
    }

    public delegate void ConfigurationChangedEventHandler();
}
