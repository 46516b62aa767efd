/*
 * One tenant-scoped track record, built on Entity<Guid> rather than an audited entity, so it
 * carries no creation, modification or deletion audit fields. It links a component to group, area,
 * client, pedestal and storage ids and stores the device number and label number. It holds a
 * timestamp with a position fix (state, Hdop, speed, longitude, latitude), a separate start
 * position and state, a direction, and a Nodes string. The public constructor copies each argument
 * into the matching property; the protected one sets nothing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.ComponentTrack.Enums;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.ComponentTrack.Records;

public class ComponentTrackRecord : Entity<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid ComponentId { get; set; }

    public Guid GroupId { get; set; }

    public Guid AreaId { get; set; }

    public Guid ClientId { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string DeviceNo { get; set; }

    public DateTime RecordTime { get; set; }

    public int PositionState { get; set; }

    public double Hdop { get; set; }

    public double Speed { get; set; }

    public double Lng { get; set; }

    public double Lat { get; set; }

    /// <summary>
    /// A single text column capped at MaxLength_Text, so the whole Nodes value must fit in 1024
    /// characters.
    /// </summary>
    [MaxLength(ComponentTrackDbProperties.MaxLength_Text)]
    public string Nodes { get; set; }

    public ComponentTrackRecordDirection Direction { get; set; }

    /// <summary>
    /// The start position is kept in its own fields next to the current Lng/Lat, so each record
    /// holds both points.
    /// </summary>
    public int StartPositionState { get; set; }

    public double StartLng { get; set; }

    public double StartLat { get; set; }

    [MaxLength(ComponentTrackDbProperties.MaxLenght_Code)]
    public string LabelNo { get; set; }

    public Guid PedestalId { get; set; }

    public Guid StorageId { get; set; }

    protected ComponentTrackRecord()
    {
    }

    /// <summary>
    /// Arguments are positional and many share a type: lng comes before lat, startLng before
    /// startLat, and the six Guid ids follow a fixed order, so swapping two of them still compiles
    /// and stores wrong values.
    /// </summary>
    public ComponentTrackRecord(
        Guid id, Guid? tenantId,
        Guid componentId,
        Guid groupId,
        Guid areaId,
        Guid clientId,
        string deviceNo,
        DateTime recordTime,
        int positionState,
        double hdop,
        double speed,
        double lng,
        double lat,
        string nodes,
        ComponentTrackRecordDirection direction,
        int startPositionState,
        double startLng,
        double startLat,
        string labelNo,
        Guid pedestalId,
        Guid storageId) : base(id)
    {
        TenantId = tenantId;
        ComponentId = componentId;
        GroupId = groupId;
        AreaId = areaId;
        ClientId = clientId;
        DeviceNo = deviceNo;
        RecordTime = recordTime;
        PositionState = positionState;
        Hdop = hdop;
        Speed = speed;
        Lng = lng;
        Lat = lat;
        Nodes = nodes;
        Direction = direction;
        StartPositionState = startPositionState;
        StartLng = startLng;
        StartLat = startLat;
        LabelNo = labelNo;
        PedestalId = pedestalId;
        StorageId = storageId;
    }
}
