/*
 * Hosts the module's application services as minimal-API endpoints. The ABP application is
 * registered, built and initialized before any route is mapped, and initialization is where the
 * module creates its database. Every request then passes through the tenant middleware before
 * reaching a route. MapCrud gives each of the three services the same five CRUD routes. The extra
 * GET routes return unpaged lists and the component picker.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.ExceptionHandling;
using Volo.Abp.MultiTenancy;
using Zalvotia.Ics.ComponentTrack;
using Zalvotia.Ics.ComponentTrack.Areas;
using Zalvotia.Ics.ComponentTrack.Areas.Dtos;
using Zalvotia.Ics.ComponentTrack.Nodes;
using Zalvotia.Ics.ComponentTrack.Nodes.Dtos;

var builder = WebApplication.CreateBuilder(args);
var application = builder.Services.AddApplication<ComponentTrackApplicationModule>();
var app = builder.Build();
// Initialize needs the built service provider, so it must follow Build; it runs the modules'
// start-up code, including schema creation.
application.Initialize(app.Services);

// The tenant comes from the __tenant header; an exception with an HTTP status answers with it.
app.Use(async (context, next) =>
{
    // Change returns a scope that restores the previous tenant when disposed, so the header's
    // tenant holds for the whole downstream pipeline. A missing header gives a null name, which
    // the feature lookup reads as Host.
    using (context.RequestServices.GetRequiredService<CurrentTenant>().Change(context.Request.Headers["__tenant"].FirstOrDefault()))
    {
        try
        {
            await next(context);
        }
        catch (Exception exception) when (exception is IHasHttpStatusCode hasHttpStatusCode)
        {
            // Only exceptions carrying a status are caught. Per their stubs, authorization
            // failures give 403 and missing entities give 404. Any other exception propagates.
            context.Response.StatusCode = hasHttpStatusCode.HttpStatusCode;
            await context.Response.WriteAsync(exception.Message);
        }
    }
});

var api = app.MapGroup("/api/" + ComponentTrackRemoteServiceConsts.ModuleName);
MapCrud<IComponentTrackAreaGroupAppService, ComponentTrackAreaGroupDto, CreateUpdateComponentTrackAreaGroupDto, CreateUpdateComponentTrackAreaGroupDto>(api.MapGroup("area-group"));
MapCrud<IComponentTrackAreaAppService, ComponentTrackAreaDto, CreateComponentTrackAreaDto, UpdateComponentTrackAreaDto>(api.MapGroup("area"));
MapCrud<IComponentTrackNodeAppService, ComponentTrackNodeDto, CreateComponentTrackNodeDto, UpdateComponentTrackNodeDto>(api.MapGroup("node"));
// These fixed routes don't collide with the {id:guid} routes, because "all" and "components" never
// match the guid constraint.
api.MapGet("area-group/all", (IComponentTrackAreaGroupAppService service) => service.GetAllListAsync());
api.MapGet("area/all", (Guid groupId, IComponentTrackAreaAppService service) => service.GetAllListAsync(groupId));
api.MapGet("node/all", (Guid componentId, IComponentTrackNodeAppService service) => service.GetAllListAsync(componentId));
// The tests call this route with neither query parameter, so both must be optional; a missing
// onlyNoBind means false.
api.MapGet("node/components", (bool? onlyNoBind, string filter, IComponentTrackNodeAppService service) =>
    service.GetComponentListAsync(new ComponentTrackNodeGetComponentListRequestDto { OnlyNoBind = onlyNoBind ?? false, Filter = filter }));

app.Run();

// The constraint lets any service with ABP's CRUD contract over Guid keys and paged, sorted list
// input be mapped. Each handler resolves the service from DI for its own request.
static void MapCrud<TService, TEntityDto, TCreateInput, TUpdateInput>(RouteGroupBuilder group)
    where TService : ICrudAppService<TEntityDto, Guid, PagedAndSortedResultRequestDto, TCreateInput, TUpdateInput>
{
    // A non-GUID id fails the route constraint and gets 404 from routing rather than a binding
    // error.
    group.MapGet("{id:guid}", (Guid id, TService service) => service.GetAsync(id));
    group.MapGet("", (int? skipCount, int? maxResultCount, string sorting, TService service) =>
    {
        var input = new PagedAndSortedResultRequestDto { Sorting = sorting };
        // Falling back to the DTO's own initializers keeps one source of defaults. An omitted
        // skipCount stays 0 and an omitted maxResultCount stays 10.
        input.SkipCount = skipCount ?? input.SkipCount;
        input.MaxResultCount = maxResultCount ?? input.MaxResultCount;
        return service.GetListAsync(input);
    });
    group.MapPost("", (TCreateInput input, TService service) => service.CreateAsync(input));
    group.MapPut("{id:guid}", (Guid id, TUpdateInput input, TService service) => service.UpdateAsync(id, input));
    group.MapDelete("{id:guid}", (Guid id, TService service) => service.DeleteAsync(id));
}
