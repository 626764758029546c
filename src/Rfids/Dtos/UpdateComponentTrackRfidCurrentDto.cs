/*
 * Update form with the same fields as the create form, including Code itself.
 */
using System;

namespace Zalvotia.Ics.ComponentTrack.Rfids.Dtos;

[Serializable]
public class UpdateComponentTrackRfidCurrentDto
{
    public string Code { get; set; }
    public Guid? ComponentId { get; set; }
    public DateTime BindTime { get; set; }
}
