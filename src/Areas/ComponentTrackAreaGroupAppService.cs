/*
 * CRUD service for area groups, guarded by the group permission names set in its constructor. One
 * DTO type serves for both create and update. Besides the inherited paged list, GetAllListAsync
 * returns every group ordered by Index with no paging.
 */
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

public class ComponentTrackAreaGroupAppService : CrudAppService<
    ComponentTrackAreaGroup,
    ComponentTrackAreaGroupDto,
    CreateUpdateComponentTrackAreaGroupDto,
    CreateUpdateComponentTrackAreaGroupDto>, IComponentTrackAreaGroupAppService
{
    public ComponentTrackAreaGroupAppService(ComponentTrackDbContext dbContext, PermissionChecker permissionChecker)
        : base(dbContext, permissionChecker)
    {
        GetPolicyName = ComponentTrackPermissions.ComponentTrackAreaGroup.Default;
        CreatePolicyName = ComponentTrackPermissions.ComponentTrackAreaGroup.Create;
        UpdatePolicyName = ComponentTrackPermissions.ComponentTrackAreaGroup.Update;
        DeletePolicyName = ComponentTrackPermissions.ComponentTrackAreaGroup.Delete;
    }

    public async Task<ListResultDto<ComponentTrackAreaGroupDto>> GetAllListAsync()
    {
        // Checked by hand, as the inherited methods check their own policies but this one is new.
        await CheckPolicyAsync(GetPolicyName);
        // Rows with equal Index come back in no defined order; the tests give distinct indexes.
        var groups = await Entities.OrderBy(group => group.Index).ToListAsync();
        return new ListResultDto<ComponentTrackAreaGroupDto> { Items = await MapToGetOutputDtosAsync(groups) };
    }
}
