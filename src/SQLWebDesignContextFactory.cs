/*
 * Builds a SQL Server DbContextBase for EF Core design-time tools, taking the connection string
 * from an environment variable or a built-in fallback. The model excludes DomainEntity, and
 * DbConfig gets "dbo" and the executing assembly.
 */
using System.Reflection;
using SQL.Persistence;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using SQL.Persistence.Data.Models;
using LANBERO.Domain.Common;

namespace LANBERO.SQL.Persistence.Web;

// ReSharper disable once InconsistentNaming
public class SQLWebDesignContextFactory : IDesignTimeDbContextFactory<DbContextBase>
{
    public SQLWebDesignContextFactory()
    {

    }

    public DbContextBase CreateDbContext(string[] args)
    {
        var optionsBuilder = new DbContextOptionsBuilder<DbContextBase>();
        // An unset variable yields null, which triggers the fallback below.
        var connectionString = Environment.GetEnvironmentVariable("DESIGN_TIME_CONNECTION_STRING");
        var migrationAssembly = "TEMS.Forms.SQL.Persistence";

        connectionString ??=
            "Server=203.0.113.10,1433;Database=LANBERODemo;User Id=demo_data;Password=<PASSWORD>;TrustServerCertificate=True";

        // Migrations are located in the named assembly rather than the one holding the context.
        optionsBuilder.UseSqlServer(connectionString, b => b.MigrationsAssembly(migrationAssembly));

        void ConfigDatabase(ModelBuilder m)
        {
            // Keeps the model builder from mapping DomainEntity as an entity.
            m.Ignore<DomainEntity>();
        }

        var dbConfig = new DbConfig("dbo");
        dbConfig.InsertModelBuilder(ConfigDatabase);
        
        dbConfig.AddAssemblies(Assembly.GetExecutingAssembly());

        return new DbContextBase(optionsBuilder.Options, dbConfig, null);
    }
}
