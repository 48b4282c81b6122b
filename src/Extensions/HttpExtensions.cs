/*
 * Builds absolute Uri values from the current ASP.NET Core request. GetAbsoluteUri rebuilds the
 * full URL from the request's parts, and the accessor overload forwards to it. Uri either builds
 * the site root from the request or parses a given URL.
 */
using Microsoft.AspNetCore.Http;

using System;

namespace Kernel.Helpers.Extensions
{
    public static class HttpExtensions
    {
        public static Uri GetAbsoluteUri(this IHttpContextAccessor httpContextAccessor)
                => GetAbsoluteUri(httpContextAccessor.HttpContext.Request);

        public static Uri GetAbsoluteUri(this HttpRequest request)
        {
            var uriBuilder = new UriBuilder
            {
                Scheme = request.Scheme,
                Host = request.Host.Host,
                Port = request.Host.Port ?? -1,
                Path = request.PathBase + request.Path.ToString(),
                Query = request.QueryString.ToString()
            };

            return uriBuilder.Uri;
        }

        public static Uri Uri(this HttpRequest request, string url)
        {
            UriBuilder builder;

            // Only the exact string "/" resolves to the app root: scheme, host, optional port and
            // PathBase. Any other value is parsed by UriBuilder without using the request.
            if (url == "/")
            {
                builder = new UriBuilder(request.Scheme, request.Host.Host);

                if (request.Host.Port != null)
                {
                    builder.Port = request.Host.Port.Value;
                }

                if (!string.IsNullOrEmpty(request.PathBase))
                {
                    builder.Path = request.PathBase;
                }
            }
            else
            {
                builder = new UriBuilder(url);
            }

            return builder.Uri;
        }
    }
}
