/*
 * Input shapes for creating an area and for creating or updating an area group. Neither holds an
 * Id or audit fields, and only the area form carries GroupId, which ties the new area to a group.
 * The group type serves both create and update, as IComponentTrackAreaGroupAppService declares.
 */
using System;
using System.Collections.Generic;

namespace Zalvotia.Ics.ComponentTrack.Areas.Dtos;

[Serializable]
public class CreateComponentTrackAreaDto
{
    public Guid GroupId { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
    public List<double[]> PolygonData { get; set; }
    public string Color { get; set; }
}

[Serializable]
public class CreateUpdateComponentTrackAreaGroupDto
{
    public string Name { get; set; }
    public string Code { get; set; }
    public int Index { get; set; }
    public string Remark { get; set; }
    public List<double[]> PolygonData { get; set; }
    public string Color { get; set; }
}
