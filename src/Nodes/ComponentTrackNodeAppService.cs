/*
 * CRUD service for nodes, guarded by the node permission names, where each node is bound to a
 * component from the Cpm inventory service. It adds a per-component node list in creation order.
 * It also offers a component picker that can leave out components already bound to any node and
 * filter by name or code. Every node DTO it returns is filled with its component's name and code,
 * fetched from the Cpm service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Nodes.Dtos;
using Zalvotia.Ics.ComponentTrack.Permissions;
using Zalvotia.Ics.Cpm.InventoryManagement;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Nodes;

public class ComponentTrackNodeAppService : CrudAppService<
    ComponentTrackNode,
    ComponentTrackNodeDto,
    CreateComponentTrackNodeDto,
    UpdateComponentTrackNodeDto>, IComponentTrackNodeAppService
{
    private readonly CpmComponentAppService _cpmComponentAppService;

    public ComponentTrackNodeAppService(ComponentTrackDbContext dbContext, PermissionChecker permissionChecker, CpmComponentAppService cpmComponentAppService)
        : base(dbContext, permissionChecker)
    {
        _cpmComponentAppService = cpmComponentAppService;
        GetPolicyName = ComponentTrackPermissions.ComponentTrackNode.Default;
        CreatePolicyName = ComponentTrackPermissions.ComponentTrackNode.Create;
        UpdatePolicyName = ComponentTrackPermissions.ComponentTrackNode.Update;
        DeletePolicyName = ComponentTrackPermissions.ComponentTrackNode.Delete;
    }

    public async Task<ListResultDto<ComponentTrackNodeDto>> GetAllListAsync(Guid componentId)
    {
        await CheckPolicyAsync(GetPolicyName);
        // CreationTime is the base create's timestamp, so nodes come back in the order they were
        // created.
        var nodes = await Entities.Where(node => node.ComponentId == componentId).OrderBy(node => node.CreationTime).ToListAsync();
        return new ListResultDto<ComponentTrackNodeDto> { Items = await MapToGetOutputDtosAsync(nodes) };
    }

    public async Task<ListResultDto<CpmComponentDto>> GetComponentListAsync(ComponentTrackNodeGetComponentListRequestDto input)
    {
        await CheckPolicyAsync(GetPolicyName);
        // The whole component list is loaded and then filtered in memory. Only the bound ids come
        // from the database.
        var components = await _cpmComponentAppService.GetListAsync();
        if (input.OnlyNoBind)
        {
            // Distinct ids across all nodes, so a component with several nodes is removed once. In
            // the test, binding the column leaves only the beam and the slab.
            var boundComponentIds = await Entities.Select(node => node.ComponentId).Distinct().ToListAsync();
            components = components.Where(component => !boundComponentIds.Contains(component.Id)).ToList();
        }
        if (!string.IsNullOrEmpty(input.Filter))
        {
            // Contains here is ordinal and case-sensitive, so Filter=slab matches "Floor slab" but
            // Slab would not. A null Name or Code counts as no match.
            components = components.Where(component =>
                (component.Name?.Contains(input.Filter) ?? false) || (component.Code?.Contains(input.Filter) ?? false)).ToList();
        }
        return new ListResultDto<CpmComponentDto> { Items = components };
    }

    protected override async Task<ComponentTrackNodeDto> MapToGetOutputDtoAsync(ComponentTrackNode entity)
    {
        var dto = await base.MapToGetOutputDtoAsync(entity);
        // The full component list is fetched for every node mapped, so listing n nodes calls the
        // Cpm service n times. An id with no matching component leaves both fields null.
        var component = (await _cpmComponentAppService.GetListAsync()).FirstOrDefault(item => item.Id == entity.ComponentId);
        dto.ComponentName = component?.Name;
        dto.ComponentCode = component?.Code;
        return dto;
    }
}
