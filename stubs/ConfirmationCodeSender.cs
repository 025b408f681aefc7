// Stand-in for the message service that brings a user a confirmation code: it writes the code to the log.
namespace Ixtetor.Vcp.IdentityDevice;

public class ConfirmationCodeSender(ILogger<ConfirmationCodeSender> logger)
{
    public Task SendAsync(Guid userId, string code)
    {
        logger.LogInformation("Confirmation code for user {UserId}: {Code}", userId, code);
        return Task.CompletedTask;
    }
}
