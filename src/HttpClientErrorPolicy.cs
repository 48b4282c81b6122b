/*
 * Declares callbacks whose signatures fit Polly circuit-breaker and retry handlers for
 * HttpResponseMessage results, plus a parameterless delegate for configuration-change events.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Polly;

using System;
using System.Net.Http;

namespace Kernel.Helpers
{
    public interface IHttpClientErrorPolicy
    {
        void OnBreak(DelegateResult<HttpResponseMessage> outcome, TimeSpan breakDuration);
        void OnReset();
        void OnRetry(DelegateResult<HttpResponseMessage> outcome, TimeSpan retryDelay);
    }

    public delegate void ConfigurationChangedEventHandler();
}
