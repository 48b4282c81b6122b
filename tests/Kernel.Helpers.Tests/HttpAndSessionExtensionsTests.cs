/*
 * Checks the request address helpers and the session JSON helpers, building each HttpRequest by
 * hand through a factory that fixes the scheme to https.
 */
using Kernel.Helpers.Extensions;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;

using System;

using Xunit;

namespace Kernel.Helpers.Tests
{
    public class HttpAndSessionExtensionsTests
    {
        private static HttpRequest Request(string host, string pathBase = "", string path = "", string query = "")
        {
            var request = new DefaultHttpContext().Request;
            request.Scheme = "https";
            request.Host = new HostString(host);
            request.PathBase = pathBase;
            request.Path = path;
            request.QueryString = new QueryString(query);
            return request;
        }

        [Fact]
        public void GetAbsoluteUri_BuildsAddressOfCurrentRequest()
        {
            // The accessor overload reads the address from the accessor's current context, so the
            // built request's context is handed to it.
            var accessor = new HttpContextAccessor { HttpContext = Request("example.com:8443", "/app", "/items/5", "?q=1").HttpContext };

            Assert.Equal("https://example.com:8443/app/items/5?q=1", accessor.GetAbsoluteUri().ToString());
            Assert.Equal("https://example.com/items", Request("example.com", path: "/items").GetAbsoluteUri().ToString());
        }

        [Fact]
        public void Uri_RootUsesRequestSite_OtherValuesAreParsed()
        {
            // "/" is built from the request's scheme, host and PathBase, keeping port 8443 and
            // /app; an empty PathBase gives the site root with a slash.
            Assert.Equal("https://example.com:8443/app", Request("example.com:8443", "/app").Uri("/").ToString());
            Assert.Equal("https://example.com/", Request("example.com").Uri("/").ToString());
            // Any other value is parsed as a full address of its own.
            Assert.Equal("http://other.org/a?b=1", Request("example.com").Uri("http://other.org/a?b=1").ToString());
        }

        [Fact]
        public void Session_SetThenGet_RoundTripsObjectAsJson()
        {
            var cache = new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions()));
            // A distributed session over an in-memory cache lets Set and Get run without a web
            // host.
            ISession session = new DistributedSession(cache, "session", TimeSpan.FromMinutes(5), TimeSpan.FromSeconds(5), () => true, NullLoggerFactory.Instance, true);

            session.Set("person", new Person { Name = "Ana" });

            Assert.Equal("Ana", session.Get<Person>("person").Name);
            // A missing key gives the type's default: null for a class, 0 for int.
            Assert.Null(session.Get<Person>("missing"));
            Assert.Equal(0, session.Get<int>("missing"));
        }
    }
}
