// Stand-in for sign-in: the user and the device come from the User-Id and Device-Id request headers.
namespace Ixtetor.Vcp.Users;

public class CurrentUser(IHttpContextAccessor httpContextAccessor)
{
    public Guid? Id => Guid.TryParse(Headers["User-Id"], out var id) ? id : null;

    public string? DeviceId => Headers["Device-Id"];

    private IHeaderDictionary Headers => httpContextAccessor.HttpContext!.Request.Headers;
}
