// Stand-in for the Cpm inventory module's component DTO (not served).
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

public class CpmComponentDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
}
