/*
 * Create form for an RFID binding; ComponentId may be null, and the caller supplies BindTime.
 */
using System;

namespace Zalvotia.Ics.ComponentTrack.Rfids.Dtos;

[Serializable]
public class CreateComponentTrackRfidCurrentDto
{
    public string Code { get; set; }
    public Guid? ComponentId { get; set; }
    public DateTime BindTime { get; set; }
}
