using Zalvotia.Ics.ComponentTrack.Areas.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.ComponentTrack.Areas;

/// <summary>
/// Standard paged CRUD contract for areas.
/// </summary>
public interface IComponentTrackAreaAppService :  ICrudAppService< //Defines CRUD methods
    ComponentTrackAreaDto,
    Guid,
    PagedAndSortedResultRequestDto, //Used for paging/sorting
    CreateComponentTrackAreaDto, //Used to create
    UpdateComponentTrackAreaDto>//Used to update
{
    /// <summary>
    /// Unpaged list of the areas in one group.
    /// </summary>
    Task<ListResultDto<ComponentTrackAreaDto>> GetAllListAsync(Guid groupId);
}
