using Zalvotia.Ics.ComponentTrack.Areas.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.ComponentTrack.Areas;

public interface IComponentTrackAreaGroupAppService :  ICrudAppService< //Defines CRUD methods
    ComponentTrackAreaGroupDto,
    Guid,
    PagedAndSortedResultRequestDto, //Used for paging/sorting
    CreateUpdateComponentTrackAreaGroupDto, //Used to create
    CreateUpdateComponentTrackAreaGroupDto>//Used to update
{
    /// <summary>
    /// Unpaged list of all area groups.
    /// </summary>
    Task<ListResultDto<ComponentTrackAreaGroupDto>> GetAllListAsync();
}
