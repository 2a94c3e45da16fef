/// <summary>
/// Status of the primary device (the pressure transmitter).
/// </summary>
internal enum FolderTarget
{
    None = 0,
    Connected,
    Timeout,
    Busy,
    CommunicationError,
    ChecksumError,
    InvalidCommand,
    InvalidParameter,
    ExecutionFailed,
    InvalidResponse,
    IdMismatch,
    NoPortAvailable,
    NotFound,
    // The form's names for "a transmitter is present": the monitor reports only Connected or IdMismatch then.
    PressureSensor = Connected,
    PressureSensorExtended = IdMismatch
}
