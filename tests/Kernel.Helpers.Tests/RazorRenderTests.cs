/*
 * Exercises RazorRender's three entry points: a compiled view found by app-relative path with
 * logging, a page file read from disk, and raw Razor text, each rendered with a model.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Testing;

using System.IO;

using Xunit;

namespace Kernel.Helpers.Tests
{
    public class Person
    {
        public string Name { get; set; }
    }

    public class RazorRenderTests
    {
        [Fact]
        public void RenderView_RendersCompiledViewWithModel()
        {
            var logger = new FakeLogger();

            string html = RazorRender.RenderView("~/Views/Greeting.cshtml", new Person { Name = "Ana" }, logger);

            Assert.Equal("<p>Hello Ana</p>", html?.Trim());
            // A successful render writes no log records.
            Assert.Equal(0, logger.Collector.Count);
        }

        [Fact]
        public void RenderView_MissingView_LogsErrorAndReturnsNull()
        {
            var logger = new FakeLogger();

            Assert.Null(RazorRender.RenderView("~/Views/Missing.cshtml", new Person(), logger));
            // A missing view is logged at Error level and null is returned instead of an
            // exception.
            Assert.Equal(LogLevel.Error, logger.LatestRecord.Level);
        }

        [Fact]
        public void RenderPageOrViewFile_DropsDirectivesAndRunsCodeBlock()
        {
            string path = Path.GetTempFileName();
            // The expected output shows that the @page, @model and @using lines produce no text
            // and that the @code block's variable is in scope for the markup.
            File.WriteAllLines(path, new[]
            {
                "@page",
                "@model Kernel.Helpers.Tests.Person",
                "@using System.Linq",
                "@code {",
                "    var greeting = \"Hi\";",
                "}",
                "",
                "<b>@greeting @Model.Name</b>",
            });

            try
            {
                Assert.Equal("<b>Hi Ana</b>", RazorRender.RenderPageOrViewFile(path, new Person { Name = "Ana" }).Trim());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void RenderPageOrViewContent_TakesAnonymousModel()
        {
            // An anonymous object is accepted as the model.
            Assert.Equal("<i>3</i>", RazorRender.RenderPageOrViewContent("<i>@Model.Count</i>", new { Count = 3 }));
        }

        [Fact]
        public void RenderPageOrViewFile_MissingFile_ReturnsNull()
        {
            // A path that does not exist yields null, even with a null model.
            Assert.Null(RazorRender.RenderPageOrViewFile(Path.Combine(Path.GetTempPath(), "no-such-view.cshtml"), null));
        }
    }
}
