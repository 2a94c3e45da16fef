/// <summary>
/// Status of the secondary measuring device.
/// </summary>
internal enum DeviceState
{
    None = 0,
    Standby,
    NotReady,
    Connected,
    CommunicationError,
    Timeout,
    OutOfRange,
    Stabilizing,
    SensorFault,
    PortError,
    NotFound
}
