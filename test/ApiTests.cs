/*
 * Integration tests that run the real host in memory through WebApplicationFactory. Each test
 * class gets its own factory, so each class has its own database and tests never see another
 * class's rows. Clients send routes relative to the module's API base address and add the tenant
 * header only when a tenant is given. The tests cover CRUD and paging on area groups, per-group
 * area lists with group names, the per-tenant feature switch, node enrichment and updates, and the
 * component picker's filters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.ComponentTrack.Areas.Dtos;
using Zalvotia.Ics.ComponentTrack.Nodes.Dtos;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Tests;

// The host on its own temporary SQLite file; tenant "on" has the module; three Cpm components.
public class ComponentTrackFactory : WebApplicationFactory<Program>
{
    /// <summary>
    /// Static, so every factory and test in the run shares the same three ids; tests name
    /// components only through these fields.
    /// </summary>
    public static readonly Guid BeamId = Guid.NewGuid(), ColumnId = Guid.NewGuid(), SlabId = Guid.NewGuid();

    /// <summary>
    /// Each factory creates its own temporary folder, so every test class starts from an empty
    /// database file.
    /// </summary>
    private readonly DirectoryInfo _databaseDirectory = Directory.CreateTempSubdirectory();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // UseSetting overrides other configuration, so the host's Default connection string points
        // at this factory's file, where the schema is created on start.
        builder.UseSetting("ConnectionStrings:Default", "Data Source=" + Path.Combine(_databaseDirectory.FullName, "test.db"));
        // Only tenant "on" gets the feature here. The feature-switch test relies on tenant "off"
        // having no such setting, while tests without a tenant still succeed.
        builder.UseSetting("Features:on:Ics.ComponentTrack.EnableModule", "true");
        var components = new[] { (BeamId, "Steel beam", "SB-001"), (ColumnId, "Concrete column", "CC-002"), (SlabId, "Floor slab", "FS-003") };
        for (var i = 0; i < components.Length; i++)
        {
            // Indexed keys such as Cpm:Components:0:Id bind into the list the Cpm stub returns, in
            // index order: beam, column, slab.
            builder.UseSetting($"Cpm:Components:{i}:Id", components[i].Item1.ToString());
            builder.UseSetting($"Cpm:Components:{i}:Name", components[i].Item2);
            builder.UseSetting($"Cpm:Components:{i}:Code", components[i].Item3);
        }
    }

    public HttpClient CreateApiClient(string tenant = null)
    {
        // The trailing slash makes relative paths such as "area-group" resolve under the module's
        // base; without it the last segment would be replaced.
        var client = CreateClient(new WebApplicationFactoryClientOptions { BaseAddress = new Uri("http://localhost/api/componentTrack/") });
        if (tenant != null)
        {
            client.DefaultRequestHeaders.Add("__tenant", tenant);
        }
        return client;
    }

    /// <summary>
    /// The host is disposed first so it has stopped using the database file before its folder is
    /// deleted.
    /// </summary>
    public override async ValueTask DisposeAsync()
    {
        await base.DisposeAsync();
        _databaseDirectory.Delete(true);
    }
}

public static class HttpResponseExtensions
{
    /// <summary>
    /// Throws on a non-success status so a failed call stops the test at that line, then reads the
    /// JSON body as T.
    /// </summary>
    public static async Task<T> ReadAsync<T>(this Task<HttpResponseMessage> request)
    {
        var response = await request;
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadFromJsonAsync<T>();
    }
}

public class AreaGroupTests(ComponentTrackFactory factory) : IClassFixture<ComponentTrackFactory>
{
    [Fact]
    public async Task AreaGroupsAreCreatedListedUpdatedAndDeleted()
    {
        var client = factory.CreateApiClient();
        var polygon = new List<double[]> { new[] { 0d, 0d }, new[] { 10d, 5.5 } };
        // Created out of Index order (Yard B with 2, then Yard A with 1) so the all-list must sort
        // by Index, not by creation.
        var yardB = await client.PostAsJsonAsync("area-group", new CreateUpdateComponentTrackAreaGroupDto { Name = "Yard B", Index = 2, PolygonData = polygon, Color = "#ff0000" })
            .ReadAsync<ComponentTrackAreaGroupDto>();
        var yardA = await client.PostAsJsonAsync("area-group", new CreateUpdateComponentTrackAreaGroupDto { Name = "Yard A", Index = 1 })
            .ReadAsync<ComponentTrackAreaGroupDto>();

        var fetched = await client.GetFromJsonAsync<ComponentTrackAreaGroupDto>("area-group/" + yardB.Id);
        Assert.Equal(polygon, fetched.PolygonData);
        Assert.Equal("#ff0000", fetched.Color);
        // Sorting by Name descending gives Yard B then Yard A. Skipping one and taking one leaves
        // only Yard A, while TotalCount still counts both.
        var page = await client.GetFromJsonAsync<PagedResultDto<ComponentTrackAreaGroupDto>>("area-group?Sorting=Name desc&SkipCount=1&MaxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("Yard A", Assert.Single(page.Items).Name);
        var all = await client.GetFromJsonAsync<ListResultDto<ComponentTrackAreaGroupDto>>("area-group/all");
        Assert.Equal(new[] { "Yard A", "Yard B" }, all.Items.Select(group => group.Name));

        var updated = await client.PutAsJsonAsync("area-group/" + yardA.Id, new CreateUpdateComponentTrackAreaGroupDto { Name = "Yard C" })
            .ReadAsync<ComponentTrackAreaGroupDto>();
        Assert.Equal("Yard C", updated.Name);
        (await client.DeleteAsync("area-group/" + yardB.Id)).EnsureSuccessStatusCode();
        // Fetching the deleted id raises the not-found exception, which the host middleware
        // answers with 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("area-group/" + yardB.Id)).StatusCode);
    }
}

public class AreaTests(ComponentTrackFactory factory) : IClassFixture<ComponentTrackFactory>
{
    [Fact]
    public async Task AreasCarryTheirGroupNameAndAreListedPerGroupByIndex()
    {
        var client = factory.CreateApiClient();
        var yard = await client.PostAsJsonAsync("area-group", new CreateUpdateComponentTrackAreaGroupDto { Name = "Yard" })
            .ReadAsync<ComponentTrackAreaGroupDto>();
        var dock = await client.PostAsJsonAsync("area-group", new CreateUpdateComponentTrackAreaGroupDto { Name = "Dock" })
            .ReadAsync<ComponentTrackAreaGroupDto>();
        // Bays are created out of Index order and one area goes to another group, so the per-group
        // list must both filter and sort.
        foreach (var (groupId, name, index) in new[] { (yard.Id, "Bay 2", 2), (yard.Id, "Bay 1", 1), (dock.Id, "Berth", 0) })
        {
            await client.PostAsJsonAsync("area", new CreateComponentTrackAreaDto { GroupId = groupId, Name = name, Index = index }).ReadAsync<ComponentTrackAreaDto>();
        }

        var yardAreas = await client.GetFromJsonAsync<ListResultDto<ComponentTrackAreaDto>>("area/all?groupId=" + yard.Id);
        Assert.Equal(new[] { "Bay 1", "Bay 2" }, yardAreas.Items.Select(area => area.Name));
        Assert.All(yardAreas.Items, area => Assert.Equal("Yard", area.GroupName));
        // The update body gives no group, yet the test expects the renamed area to stay in the
        // yard.
        Assert.Equal(yard.Id, (await client.PutAsJsonAsync("area/" + yardAreas.Items[0].Id, new UpdateComponentTrackAreaDto { Name = "Bay 0" }).ReadAsync<ComponentTrackAreaDto>()).GroupId);
    }
}

public class FeatureSwitchTests(ComponentTrackFactory factory) : IClassFixture<ComponentTrackFactory>
{
    [Fact]
    public async Task ModuleIsRefusedToATenantWithoutTheFeatureAndServedWithIt()
    {
        var off = factory.CreateApiClient("off");
        // Tenant "off" has no feature setting, so reads, writes and the component picker are all
        // refused with 403. Each service checks its policy before touching data.
        Assert.Equal(HttpStatusCode.Forbidden, (await off.GetAsync("area-group/all")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await off.PostAsJsonAsync("area", new CreateComponentTrackAreaDto())).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await off.GetAsync("node/components")).StatusCode);

        var on = factory.CreateApiClient("on");
        // ReadAsync throws on failure, so passing shows tenant "on" may create an area even from
        // an empty DTO.
        await on.PostAsJsonAsync("area", new CreateComponentTrackAreaDto()).ReadAsync<ComponentTrackAreaDto>();
    }
}

public class NodeTests(ComponentTrackFactory factory) : IClassFixture<ComponentTrackFactory>
{
    [Fact]
    public async Task NodesCarryTheirComponentAndKeepItOnUpdate()
    {
        var client = factory.CreateApiClient();
        var node = await client.PostAsJsonAsync("node", new CreateComponentTrackNodeDto { ComponentId = ComponentTrackFactory.BeamId, Code = "TAG-1" })
            .ReadAsync<ComponentTrackNodeDto>();

        // A create DTO carrying a different component is sent to the update route. The assertions
        // expect the new code to apply but the node to keep the beam.
        var updated = await client.PutAsJsonAsync("node/" + node.Id, new CreateComponentTrackNodeDto { ComponentId = ComponentTrackFactory.SlabId, Code = "TAG-2" })
            .ReadAsync<ComponentTrackNodeDto>();
        Assert.Equal(ComponentTrackFactory.BeamId, updated.ComponentId);
        var beamNodes = await client.GetFromJsonAsync<ListResultDto<ComponentTrackNodeDto>>("node/all?componentId=" + ComponentTrackFactory.BeamId);
        var listed = Assert.Single(beamNodes.Items);
        // The single beam node comes back with its new code and with the beam's name and code
        // filled in from configuration.
        Assert.Equal(("TAG-2", "Steel beam", "SB-001"), (listed.Code, listed.ComponentName, listed.ComponentCode));
    }
}

public class ComponentListTests(ComponentTrackFactory factory) : IClassFixture<ComponentTrackFactory>
{
    [Fact]
    public async Task ComponentListLeavesOutBoundComponentsAndFilters()
    {
        var client = factory.CreateApiClient();
        // Binding the column leaves the beam and the slab unbound in this class's fresh database.
        await client.PostAsJsonAsync("node", new CreateComponentTrackNodeDto { ComponentId = ComponentTrackFactory.ColumnId }).ReadAsync<ComponentTrackNodeDto>();

        var all = await client.GetFromJsonAsync<ListResultDto<CpmComponentDto>>("node/components");
        Assert.Equal(3, all.Items.Count);
        var unbound = await client.GetFromJsonAsync<ListResultDto<CpmComponentDto>>("node/components?OnlyNoBind=true");
        // The remaining components keep the configured order, with the column removed.
        Assert.Equal(new[] { "SB-001", "FS-003" }, unbound.Items.Select(component => component.Code));
        var byName = await client.GetFromJsonAsync<ListResultDto<CpmComponentDto>>("node/components?Filter=slab");
        Assert.Equal("FS-003", Assert.Single(byName.Items).Code);
        // Matches on Code alone: "SB-" occurs only in SB-001.
        var byCode = await client.GetFromJsonAsync<ListResultDto<CpmComponentDto>>("node/components?Filter=SB-");
        Assert.Equal("Steel beam", Assert.Single(byCode.Items).Name);
    }
}
