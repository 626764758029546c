/*
 * Two fixed names for the module, one capitalized and one camel-cased.
 */
namespace Zalvotia.Ics.ComponentTrack;

public class ComponentTrackRemoteServiceConsts
{
    public const string RemoteServiceName = "ComponentTrack";
    public const string ModuleName = "componentTrack";
}
