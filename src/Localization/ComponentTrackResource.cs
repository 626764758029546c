/*
 * An empty class with no members.
 */
namespace Zalvotia.Ics.ComponentTrack.Localization;

public class ComponentTrackResource
{

}
