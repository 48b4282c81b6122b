/*
 * Extension helpers for Entity Framework Core setup and SQL text. Each ConfigureOptions overload
 * ends in UseSqlServer. The configuration-based overloads read the connection string named by
 * DefaultConnectionName via GetDefaultConnectionString. The string overload takes the connection
 * string directly. TrimSqlQuery is separate and strips a common indentation from multi-line SQL
 * text.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;

using System;
using System.Text.RegularExpressions;

namespace Kernel.Helpers.Extensions
{
    public static class DataExtensions
    {
        public const string DefaultConnectionName = "DefaultConnection";

        public static string GetDefaultConnectionString(this IConfiguration configuration)
             => configuration.GetConnectionString(DefaultConnectionName);

        /// <summary>
        /// The receiver is the configuration rather than the builder. The optional action is handed
        /// to UseSqlServer for provider-specific settings.
        /// </summary>
        public static DbContextOptionsBuilder ConfigureOptions(this IConfiguration configuration, DbContextOptionsBuilder options, Action<Microsoft.EntityFrameworkCore.Infrastructure.SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
            => options.UseSqlServer(configuration.GetDefaultConnectionString(), sqlServerOptionsAction);

        public static DbContextOptionsBuilder ConfigureOptions(this DbContextOptionsBuilder options, IConfiguration configuration, Action<Microsoft.EntityFrameworkCore.Infrastructure.SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
            => options.UseSqlServer(configuration.GetDefaultConnectionString(), sqlServerOptionsAction);
        public static DbContextOptionsBuilder ConfigureOptions(this DbContextOptionsBuilder options, string connectionString, Action<Microsoft.EntityFrameworkCore.Infrastructure.SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
            => options.UseSqlServer(connectionString, sqlServerOptionsAction);
        /// <summary>
        /// The generic overload returns the typed builder so calls can keep chaining on
        /// DbContextOptionsBuilder&lt;TContext&gt;.
        /// </summary>
        public static DbContextOptionsBuilder<TContext> ConfigureOptions<TContext>(this DbContextOptionsBuilder<TContext> options, IConfiguration configuration, Action<Microsoft.EntityFrameworkCore.Infrastructure.SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
            where TContext : DbContext
            => options.UseSqlServer(configuration.GetDefaultConnectionString(), sqlServerOptionsAction);


        /// <summary>
        /// Takes the whitespace before the first word character as the indentation, then removes
        /// that prefix from every line. Example: "\r\n    SELECT a\r\n    FROM t\r\n" gives
        /// indentation "    " and returns "SELECT a\r\nFROM t\r\n".
        /// </summary>
        public static string TrimSqlQuery(this string sqlQuery)
        {
            Match match = Regex.Match(sqlQuery, @"(\r\n)?(\s*)\w");
            string indentation = match?.Groups[2]?.Value ?? new string(' ', 16); // indentation 16 spaces;
            // The indentation is spliced into the pattern unescaped. Only lines ending in \r\n are
            // rewritten. The trailing ( +$) drops spaces left at the very end of the text.
            string pattern = @"(\r\n)?" + indentation + @"(.*)\r\n( +$)?";

            return Regex.Replace(sqlQuery, pattern, "$2\r\n");
        }
    }
}
