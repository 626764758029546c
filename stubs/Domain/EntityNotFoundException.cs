// Stand-in for ABP's EntityNotFoundException (not served).
using System;
using Volo.Abp.ExceptionHandling;

namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException : Exception, IHasHttpStatusCode
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no {entityType.Name} with id {id}.")
    {
    }

    public int HttpStatusCode => 404;
}
