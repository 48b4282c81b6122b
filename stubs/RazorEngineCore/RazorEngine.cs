// Stand-in for RazorEngineCore, which no registry here serves: only the members that
// Kernel.Helpers calls, handing the compiling and rendering of Razor text on to RazorLight.
using RazorLight;

using System;

namespace RazorEngineCore
{
    public class RazorEngine
    {
        public RazorEngineCompiledTemplate Compile(string content)
        {
            IRazorLightEngine engine = new RazorLightEngineBuilder()
                .UseNoProject()
                .SetOperatingAssembly(typeof(RazorEngine).Assembly)
                .Build();

            string key = Guid.NewGuid().ToString();
            engine.Options.DynamicTemplates[key] = content;

            return new RazorEngineCompiledTemplate(engine, engine.CompileTemplateAsync(key).GetAwaiter().GetResult());
        }
    }

    public class RazorEngineCompiledTemplate
    {
        private readonly IRazorLightEngine engine;
        private readonly ITemplatePage template;

        internal RazorEngineCompiledTemplate(IRazorLightEngine engine, ITemplatePage template)
        {
            this.engine = engine;
            this.template = template;
        }

        public string Run(object model) => engine.RenderTemplateAsync(template, model).GetAwaiter().GetResult();
    }
}
