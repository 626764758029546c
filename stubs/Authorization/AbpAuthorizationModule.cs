// Stand-in for ABP's authorization module and exception (not served).
using System;
using Volo.Abp.ExceptionHandling;
using Volo.Abp.Modularity;

namespace Volo.Abp.Authorization;

public class AbpAuthorizationModule : AbpModule
{
}

public class AbpAuthorizationException : Exception, IHasHttpStatusCode
{
    public AbpAuthorizationException(string message) : base(message)
    {
    }

    public int HttpStatusCode => 403;
}
