/*
 * Service contract for nodes: standard ABP CRUD on ComponentTrackNodeDto with paging and sorting.
 * It adds an unpaged list of one component's nodes and a list of Cpm components shaped by
 * ComponentTrackNodeGetComponentListRequestDto.
 */
using Zalvotia.Ics.ComponentTrack.Nodes.Dtos;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.ComponentTrack.Nodes;

public interface IComponentTrackNodeAppService : ICrudAppService< //Defines CRUD methods
    ComponentTrackNodeDto,
    Guid,
    PagedAndSortedResultRequestDto, //Used for paging/sorting
    CreateComponentTrackNodeDto, //Used to create
    UpdateComponentTrackNodeDto>//Used to update
{
    Task<ListResultDto<ComponentTrackNodeDto>> GetAllListAsync(Guid componentId);
    Task<ListResultDto<CpmComponentDto>> GetComponentListAsync(ComponentTrackNodeGetComponentListRequestDto input);
}
