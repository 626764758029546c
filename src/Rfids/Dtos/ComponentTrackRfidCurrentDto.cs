/*
 * Current RFID binding; the non-generic EntityDto adds no Id, and ComponentId may be null.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.ComponentTrack.Rfids.Dtos;

[Serializable]
public class ComponentTrackRfidCurrentDto : EntityDto
{
    public string Code { get; set; }
    public Guid? ComponentId { get; set; }
    public DateTime BindTime { get; set; }
}
