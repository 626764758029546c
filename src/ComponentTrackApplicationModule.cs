/*
 * Registers the module's EF Core context on SQLite, reading the Default connection string from
 * configuration each time a context is built. On application start it creates the database schema
 * if none exists.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;

namespace Zalvotia.Ics.ComponentTrack;

[DependsOn(typeof(ComponentTrackApplicationContractsModule))]
public class ComponentTrackApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<ComponentTrackDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // The context is registered as scoped, so it is resolved from a short-lived scope that
        // disposes it afterwards. EnsureCreated creates a missing database but applies no
        // migrations to an existing one.
        using var scope = context.ServiceProvider.CreateScope();
        scope.ServiceProvider.GetRequiredService<ComponentTrackDbContext>().Database.EnsureCreated();
    }
}
