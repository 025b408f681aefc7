/*
 * Carries the short-lived token that the Excel download endpoint expects.
 */
namespace Ixtetor.Vcp.IdentityDevice.Shared;

public class DownloadTokenResultDto
{
    public string Token { get; set; } = null!;
}
