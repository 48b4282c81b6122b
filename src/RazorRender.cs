/*
 * Renders Razor content to strings. RenderView uses Razor.Templating.Core by view name. The file
 * and content methods use RazorEngineCore: file text is read, cleaned of page directives,
 * compiled, and run against the model.
 */
using Microsoft.Extensions.Logging;

using RazorEngineCore;

using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Kernel.Helpers
{
    public static class RazorRender
    {
        public static string RenderView<TModel>([DisallowNull] string viewName, [DisallowNull] TModel model, ILogger logger)
        {
            string vistaRenderizada = default;

            try
            {

                // The async render runs on the thread pool and is waited on synchronously, so
                // callers get a plain string.
                Task<string> task = Task.Run(async () =>
                {
                    return await Razor.Templating.Core.RazorTemplateEngine.RenderAsync(viewName, model);
                });
                task.Wait();
                vistaRenderizada = task.Result;
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the method returns null. Wait wraps
                // errors in an AggregateException, which is the exception logged here.
                logger.LogError(ex, "Error en RenderView. {ex.Message}", ex.Message);
            }

            return vistaRenderizada;
        }

        public static string RenderPageOrViewFile([DisallowNull] string viewPathName, object model)
        {
            if (File.Exists(viewPathName))
            {
                var fileContent = File.ReadAllText(viewPathName);

                return RenderPageOrViewContent(fileContent, model);
            }
            // A missing file gives null rather than an exception.
            return null;
        }

        public static string RenderPageOrViewContent([DisallowNull] string content, object model)
        {
            // Whole lines containing @page, @model or @using are dropped, and "@code {" blocks
            // become plain "@{" blocks. Empty lines are removed too.
            var lines = content.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries)
                                .Where(line => !line.Contains("@page") && !line.Contains("@model") && !line.Contains("@using"))
                                .Select(line => line.Replace("@code {", "@{"));

            content = string.Join(Environment.NewLine, lines);

            // A new engine is created and the template compiled on every call; nothing is cached.
            var razorEngine = new RazorEngine();
            var template = razorEngine.Compile(content);

            return template.Run(model);
        }
    }
}
