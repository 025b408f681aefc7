namespace Ixtetor.Vcp.IdentityDevice.Devices;

/// <summary>
/// The stored device. Sign-in adds the rows, outside this back end.
/// </summary>
public class Device : MyDeviceDto
{
    public Guid UserId { get; set; }
    public string? ApnToken { get; set; }
}
