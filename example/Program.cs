/*
 * Renders a Greeting model through a compiled view and through a page file in the output folder,
 * then prints an indented SQL string after TrimSqlQuery.
 */
using Kernel.Helpers;
using Kernel.Helpers.Extensions;

using Microsoft.Extensions.Logging.Abstractions;

using System;
using System.IO;

var model = new Greeting("Ana");

Console.WriteLine(RazorRender.RenderView("~/Views/Hello.cshtml", model, NullLogger.Instance));
Console.WriteLine(RazorRender.RenderPageOrViewFile(Path.Combine(AppContext.BaseDirectory, "Pages", "Welcome.cshtml"), model));
Console.WriteLine("\r\n        SELECT Id, Name\r\n        FROM Items\r\n        WHERE Id = @id\r\n    ".TrimSqlQuery());

public record Greeting(string Name);
