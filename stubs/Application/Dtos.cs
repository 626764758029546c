// Stand-in for ABP's application DTOs (not served).
using System;
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class EntityDto
{
}

public class EntityDto<TKey> : EntityDto
{
    public TKey Id { get; set; }
}

public class FullAuditedEntityDto<TKey> : EntityDto<TKey>
{
    public DateTime CreationTime { get; set; }
    public DateTime? LastModificationTime { get; set; }
}

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }
    /// <summary>
    /// Any value is accepted here, whereas ABP rejects counts above its maximum page size.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;
    public string Sorting { get; set; }
}

public class ListResultDto<T>
{
    public IReadOnlyList<T> Items { get; set; }
}

public class PagedResultDto<T> : ListResultDto<T>
{
    public long TotalCount { get; set; }
}
