// Stand-in for ABP's CrudAppService (not served), over an EF Core DbContext; maps by property name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Entities.Auditing;

namespace Volo.Abp.Application.Services;

public abstract class CrudAppService<TEntity, TEntityDto, TCreateInput, TUpdateInput>
    : ICrudAppService<TEntityDto, Guid, PagedAndSortedResultRequestDto, TCreateInput, TUpdateInput>, ITransientDependency
    where TEntity : FullAuditedAggregateRoot<Guid>, new()
    where TEntityDto : EntityDto<Guid>, new()
{
    private readonly PermissionChecker _permissionChecker;

    protected CrudAppService(DbContext dbContext, PermissionChecker permissionChecker)
    {
        DbContext = dbContext;
        _permissionChecker = permissionChecker;
    }

    protected DbContext DbContext { get; }
    protected DbSet<TEntity> Entities => DbContext.Set<TEntity>();
    protected string GetPolicyName { get; set; }
    protected string CreatePolicyName { get; set; }
    protected string UpdatePolicyName { get; set; }
    protected string DeletePolicyName { get; set; }

    public virtual async Task<TEntityDto> GetAsync(Guid id)
    {
        await CheckPolicyAsync(GetPolicyName);
        return await MapToGetOutputDtoAsync(await GetEntityByIdAsync(id));
    }

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        await CheckPolicyAsync(GetPolicyName);
        var totalCount = await Entities.CountAsync();
        var query = string.IsNullOrWhiteSpace(input.Sorting)
            ? Entities.OrderBy(entity => entity.CreationTime)
            : Entities.OrderBy(input.Sorting);
        var entities = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<TEntityDto> { TotalCount = totalCount, Items = await MapToGetOutputDtosAsync(entities) };
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        await CheckPolicyAsync(CreatePolicyName);
        var entity = Map(input, new TEntity());
        entity.Id = Guid.NewGuid();
        entity.CreationTime = DateTime.Now;
        Entities.Add(entity);
        await DbContext.SaveChangesAsync();
        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(Guid id, TUpdateInput input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var entity = Map(input, await GetEntityByIdAsync(id));
        entity.LastModificationTime = DateTime.Now;
        await DbContext.SaveChangesAsync();
        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task DeleteAsync(Guid id)
    {
        await CheckPolicyAsync(DeletePolicyName);
        // This stub deletes the row outright, whereas ABP's CrudAppService soft-deletes
        // full-audited entities like these, marking them deleted.
        Entities.Remove(await GetEntityByIdAsync(id));
        await DbContext.SaveChangesAsync();
    }

    protected virtual Task<TEntityDto> MapToGetOutputDtoAsync(TEntity entity)
    {
        return Task.FromResult(Map(entity, new TEntityDto()));
    }

    protected async Task<List<TEntityDto>> MapToGetOutputDtosAsync(List<TEntity> entities)
    {
        var dtos = new List<TEntityDto>();
        foreach (var entity in entities)
        {
            dtos.Add(await MapToGetOutputDtoAsync(entity));
        }
        return dtos;
    }

    protected async Task CheckPolicyAsync(string policyName)
    {
        if (policyName != null && !await _permissionChecker.IsGrantedAsync(policyName))
        {
            throw new AbpAuthorizationException($"Permission {policyName} is not granted.");
        }
    }

    private async Task<TEntity> GetEntityByIdAsync(Guid id)
    {
        return await Entities.FindAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }

    /// <summary>
    /// Copies each writable target property from a same-named source property of an assignable
    /// type. ABP instead maps through its configured object mapper.
    /// </summary>
    private static TTarget Map<TTarget>(object source, TTarget target)
    {
        foreach (var targetProperty in typeof(TTarget).GetProperties().Where(property => property.CanWrite))
        {
            var sourceProperty = source.GetType().GetProperty(targetProperty.Name);
            if (sourceProperty != null && targetProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
            {
                targetProperty.SetValue(target, sourceProperty.GetValue(source));
            }
        }
        return target;
    }
}
