/*
 * CRUD service for areas, guarded by the area permission names set in its constructor. It adds an
 * unpaged list of one group's areas ordered by Index. It overrides the per-entity mapping, which
 * the base class uses for every DTO it returns, so gets, lists, creates and updates all come back
 * with the owning group's name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Zalvotia.Ics.ComponentTrack.Areas.Dtos;
using Zalvotia.Ics.ComponentTrack.EntityFrameworkCore;
using Zalvotia.Ics.ComponentTrack.Permissions;

namespace Zalvotia.Ics.ComponentTrack.Areas;

public class ComponentTrackAreaAppService : CrudAppService<
    ComponentTrackArea,
    ComponentTrackAreaDto,
    CreateComponentTrackAreaDto,
    UpdateComponentTrackAreaDto>, IComponentTrackAreaAppService
{
    public ComponentTrackAreaAppService(ComponentTrackDbContext dbContext, PermissionChecker permissionChecker)
        : base(dbContext, permissionChecker)
    {
        GetPolicyName = ComponentTrackPermissions.ComponentTrackArea.Default;
        CreatePolicyName = ComponentTrackPermissions.ComponentTrackArea.Create;
        UpdatePolicyName = ComponentTrackPermissions.ComponentTrackArea.Update;
        DeletePolicyName = ComponentTrackPermissions.ComponentTrackArea.Delete;
    }

    public async Task<ListResultDto<ComponentTrackAreaDto>> GetAllListAsync(Guid groupId)
    {
        // Checked here because this method is not one of the inherited ones that check their own
        // policy.
        await CheckPolicyAsync(GetPolicyName);
        var areas = await Entities.Where(area => area.GroupId == groupId).OrderBy(area => area.Index).ToListAsync();
        return new ListResultDto<ComponentTrackAreaDto> { Items = await MapToGetOutputDtosAsync(areas) };
    }

    protected override async Task<ComponentTrackAreaDto> MapToGetOutputDtoAsync(ComponentTrackArea entity)
    {
        var dto = await base.MapToGetOutputDtoAsync(entity);
        // FindAsync looks among tracked entities before querying, and a missing group leaves
        // GroupName null instead of failing. The lookup runs once per area, so mapping n areas can
        // make n queries.
        dto.GroupName = (await DbContext.Set<ComponentTrackAreaGroup>().FindAsync(entity.GroupId))?.Name;
        return dto;
    }
}
