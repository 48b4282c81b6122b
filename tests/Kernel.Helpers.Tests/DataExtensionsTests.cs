/*
 * Checks the Entity Framework setup helpers against one in-memory configuration holding a fixed
 * SQL Server connection string, and checks how TrimSqlQuery strips indentation.
 */
using Kernel.Helpers.Extensions;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.Configuration;

using System;
using System.Collections.Generic;

using Xunit;

namespace Kernel.Helpers.Tests
{
    public class DataExtensionsTests
    {
        private const string Connection = "Server=localhost;Database=Kernel;Trusted_Connection=True";

        /// <summary>
        /// Built in memory so GetDefaultConnectionString can be read without a settings file.
        /// </summary>
        private static readonly IConfiguration Configuration = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:DefaultConnection"] = Connection })
            .Build();

        [Fact]
        public void GetDefaultConnectionString_ReadsDefaultConnection()
        {
            Assert.Equal(Connection, Configuration.GetDefaultConnectionString());
        }

        [Fact]
        public void ConfigureOptions_AllOverloadsUseSqlServerWithConnectionAndAction()
        {
            Action<SqlServerDbContextOptionsBuilder> action = sql => sql.CommandTimeout(42);
            // Four overloads, fed the configuration or the raw string on plain or generic
            // builders, must each give the same provider, connection and timeout.
            var configured = new DbContextOptions[]
            {
                Configuration.ConfigureOptions(new DbContextOptionsBuilder(), action).Options,
                new DbContextOptionsBuilder().ConfigureOptions(Configuration, action).Options,
                new DbContextOptionsBuilder().ConfigureOptions(Connection, action).Options,
                new DbContextOptionsBuilder<DbContext>().ConfigureOptions(Configuration, action).Options,
            };

            foreach (var options in configured)
            {
                using var context = new DbContext(options);
                // The relational extension exposes the connection string and the 42-second timeout
                // that the action set.
                var relational = RelationalOptionsExtension.Extract(options);
                Assert.Equal("Microsoft.EntityFrameworkCore.SqlServer", context.Database.ProviderName);
                Assert.Equal((Connection, 42), (relational.ConnectionString, relational.CommandTimeout));
            }
        }

        [Fact]
        public void TrimSqlQuery_StripsIndentOfCrLfSeparatedLines()
        {
            string sql = "\r\n                SELECT Id\r\n                FROM Items\r\n                    WHERE Id = @id\r\n            ";

            // The expected text drops the leading blank line and the trailing spaces, and keeps
            // only the four extra spaces that WHERE has.
            Assert.Equal("SELECT Id\r\nFROM Items\r\n    WHERE Id = @id\r\n", sql.TrimSqlQuery());
            // Text with no indent passes through unchanged.
            Assert.Equal("SELECT Id, Name\r\nFROM Items\r\n", "SELECT Id, Name\r\nFROM Items\r\n".TrimSqlQuery());
        }
    }
}
