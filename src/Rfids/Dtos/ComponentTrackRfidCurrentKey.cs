/*
 * Lookup key holding only a Code string, not marked Serializable.
 */
namespace Zalvotia.Ics.ComponentTrack.Rfids.Dtos;

public class ComponentTrackRfidCurrentKey
{
    public string Code { get; set; }
}
