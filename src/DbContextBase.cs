/*
 * Builds an Entity Framework Core context whose model comes from the DbConfig it is given: the
 * default schema first, then the custom delegates, then the configuration classes found in
 * assemblies.
 */
using Microsoft.EntityFrameworkCore;
using SQL.Persistence.Data.Models;

namespace SQL.Persistence;

public class DbContextBase : DbContext
{
    private readonly DbConfig _dbConfig;

    public DbContextBase(DbContextOptions options, DbConfig dbConfig, IServiceProvider serviceProvider)
        : base(options) => _dbConfig = dbConfig;

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.HasDefaultSchema(_dbConfig.Schema);
        _dbConfig.ModelBuilders.ForEach(step => step(modelBuilder));
        // Assembly configurations are applied last, so they win over delegate settings for the
        // same entity.
        _dbConfig.Assemblies.ForEach(assembly => modelBuilder.ApplyConfigurationsFromAssembly(assembly));
    }
}
