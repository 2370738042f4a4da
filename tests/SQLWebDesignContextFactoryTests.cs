/*
 * Checks that the design-time factory takes its connection string from an environment variable,
 * uses dbo as the default schema, and takes migrations from the factory's own assembly.
 */
using System;
using LANBERO.SQL.Persistence.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

namespace Tests;

public class SQLWebDesignContextFactoryTests
{
    [Fact]
    public void GivesSettingSchemaAndOwnMigrationsAssembly()
    {
        // This sets a process-wide variable, and the first assertion expects its database name
        // back.
        Environment.SetEnvironmentVariable("DESIGN_TIME_CONNECTION_STRING", "Server=localhost;Database=DesignTest");

        using var context = new SQLWebDesignContextFactory().CreateDbContext([]);

        Assert.Equal("DesignTest", context.Database.GetDbConnection().Database);
        Assert.Equal("dbo", context.Model.GetDefaultSchema());
        Assert.Equal(typeof(SQLWebDesignContextFactory).Assembly, context.GetService<IMigrationsAssembly>().Assembly);
    }
}
