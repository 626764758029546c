// Stand-in for the Cpm inventory module's components (not served): those under Cpm:Components.
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Cpm.InventoryManagement.Dtos;

namespace Zalvotia.Ics.Cpm.InventoryManagement;

public class CpmComponentAppService : ITransientDependency
{
    private readonly IConfiguration _configuration;

    public CpmComponentAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<List<CpmComponentDto>> GetListAsync()
    {
        return Task.FromResult(_configuration.GetSection("Cpm:Components").Get<List<CpmComponentDto>>() ?? new List<CpmComponentDto>());
    }
}
