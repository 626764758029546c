/*
 * EF Core context over the module's three tables: area groups, areas and nodes. Area groups and
 * areas store their PolygonData point lists as a single JSON text column through a value
 * converter.
 */
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Areas;
using Zalvotia.Ics.ComponentTrack.Nodes;

namespace Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

public class ComponentTrackDbContext : DbContext
{
    public ComponentTrackDbContext(DbContextOptions<ComponentTrackDbContext> options) : base(options)
    {
    }

    public DbSet<ComponentTrackAreaGroup> AreaGroups { get; set; }
    public DbSet<ComponentTrackArea> Areas { get; set; }
    public DbSet<ComponentTrackNode> Nodes { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // PolygonData is kept as one JSON text column.
        foreach (var entityType in new[] { typeof(ComponentTrackAreaGroup), typeof(ComponentTrackArea) })
        {
            // The null options are cast so the call binds to a definite overload, because
            // expression trees cannot use optional arguments. With default options, the points
            // [0,0] and [10,5.5] are stored as the text [[0,0],[10,5.5]].
            modelBuilder.Entity(entityType).Property<List<double[]>>(nameof(ComponentTrackArea.PolygonData)).HasConversion(
                polygonData => JsonSerializer.Serialize(polygonData, (JsonSerializerOptions)null),
                json => JsonSerializer.Deserialize<List<double[]>>(json, (JsonSerializerOptions)null));
        }
    }
}
