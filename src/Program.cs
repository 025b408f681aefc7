/*
 * Registers the services the device endpoints use, with SQLite for storage. It then creates the
 * database if it does not exist, maps exception types to HTTP status codes and serves the
 * controllers.
 */
using System.ComponentModel.DataAnnotations;
using Ixtetor.Vcp.IdentityDevice;
using Ixtetor.Vcp.Users;
using Microsoft.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddProblemDetails()
    .AddHttpContextAccessor()
    .AddMemoryCache()
    .AddScoped<CurrentUser>()
    .AddSingleton<ConfirmationCodeSender>()
    .AddDbContext<IdentityDeviceDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Default")))
    .AddControllers();

var app = builder.Build();
using var scope = app.Services.CreateScope();
scope.ServiceProvider.GetRequiredService<IdentityDeviceDbContext>().Database.EnsureCreated();
// Services signal status by exception type, so a stale concurrency stamp ends as 409; any other
// exception gives 500.
app.UseExceptionHandler(new ExceptionHandlerOptions
{
    StatusCodeSelector = exception => exception switch
    {
        ValidationException => 400,
        UnauthorizedAccessException => 401,
        KeyNotFoundException => 404,
        DbUpdateConcurrencyException => 409,
        _ => 500
    }
});
app.MapControllers();
app.Run();
