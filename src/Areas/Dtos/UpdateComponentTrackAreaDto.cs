/*
 * Input shape for updating an area; unlike the create form, it carries no GroupId.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.ComponentTrack.Areas.Dtos;

[Serializable]
public class UpdateComponentTrackAreaDto
{
    public string Name { get; set; }
    public string Code { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
    public List<double[]> PolygonData { get; set; }
    public string Color { get; set; }
}
