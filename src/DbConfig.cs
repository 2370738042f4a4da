/*
 * Gathers the settings that shape a context's model: a default schema, builder delegates to run,
 * and assemblies to scan for entity configuration classes.
 */
using System.Reflection;
using Microsoft.EntityFrameworkCore;

namespace SQL.Persistence.Data.Models;

public class DbConfig(string schema)
{
    public string Schema { get; } = schema;

    public List<Action<ModelBuilder>> ModelBuilders { get; } = [];

    public List<Assembly> Assemblies { get; } = [];

    /// <summary>
    /// Delegates run in the order they are added, so a later one can change what an earlier one
    /// set.
    /// </summary>
    public void InsertModelBuilder(Action<ModelBuilder> modelBuilder) => ModelBuilders.Add(modelBuilder);

    public void AddAssemblies(params Assembly[] assemblies) => Assemblies.AddRange(assemblies);
}
