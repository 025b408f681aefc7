/*
 * Serves the current user's devices over HTTP: filtered paging, reads, APN token updates,
 * activation, deletion, Excel export and a two-step main-device switch. Lookups go through
 * FindDeviceAsync, which limits rows to the current user and can check a concurrency stamp. Edits
 * go through UpdateAsync, which renews stamps and saves once. The memory cache holds pending
 * main-device confirmations keyed by device id, and download tokens keyed by string.
 * Set-main-request must come before set-main, which needs the returned request id and the code
 * that was sent.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Ixtetor.Vcp.Application.Dtos;
using Ixtetor.Vcp.Content;
using Ixtetor.Vcp.IdentityDevice.Shared;
using Ixtetor.Vcp.Users;
using Mapster;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using MiniExcelLibs;

namespace Ixtetor.Vcp.IdentityDevice.Devices;

[ApiController]
[Route("api/" + IdentityDevicePublicRemoteServiceConsts.ModuleName + "/my-devices")]
public class MyDevicesAppService(
    IdentityDeviceDbContext dbContext,
    CurrentUser currentUser,
    IMemoryCache cache,
    ConfirmationCodeSender confirmationCodeSender) : IMyDevicesAppService
{
    /// <summary>
    /// Read on each use; with no current user it throws, which Program maps to 401.
    /// </summary>
    private Guid UserId => currentUser.Id ?? throw new UnauthorizedAccessException();

    [HttpGet]
    public async Task<PagedResultDto<MyDeviceDto>> GetListAsync([FromQuery] GetMyDevicesInput input)
    {
        var query = CreateFilteredQuery(UserId, input.Adapt<MyDeviceExcelDownloadDto>());
        // TotalCount counts every filtered row before paging. With SkipCount 20 and MaxResultCount
        // 10, the items are rows 21 to 30, ordered by Sorting or, when that is null, by name.
        return new PagedResultDto<MyDeviceDto>
        {
            TotalCount = await query.CountAsync(),
            Items = await query.OrderBy(input.Sorting ?? nameof(MyDeviceDto.Name))
                .Skip(input.SkipCount).Take(input.MaxResultCount).ProjectToType<MyDeviceDto>().ToListAsync()
        };
    }

    [HttpGet("{id}")]
    public async Task<MyDeviceDto> GetAsync(Guid id)
    {
        return (await FindDeviceAsync(d => d.Id == id)).Adapt<MyDeviceDto>();
    }

    [HttpPut("apn-token")]
    public async Task UpdateApnTokenAsync(UpdateDeviceApnTokenInput input)
    {
        await UpdateAsync([await FindDeviceAsync(d => d.DeviceId == input.Id)], d => d.ApnToken = input.ApnToken);
    }

    [HttpPut("apn-token-by-id")]
    public async Task UpdateApnTokenByIdAsync(UpdateDeviceApnTokenByIdInput input)
    {
        await UpdateAsync([await FindDeviceAsync(d => d.Id == input.Id)], d => d.ApnToken = input.ApnToken);
    }

    [HttpPost("{id}/set-main-request")]
    public async Task<SetMainDeviceOutput> SetMainRequestAsync(Guid id, UpdateDeviceInput input)
    {
        var device = await FindDeviceAsync(d => d.Id == id, input.ConcurrencyStamp);
        // The returned stamp is the device's current, unchanged one, so the client can pass it
        // straight to set-main.
        var output = new SetMainDeviceOutput { RequestId = Guid.NewGuid(), ConcurrencyStamp = device.ConcurrencyStamp };
        // Six digits, zero-padded: 42 becomes 000042.
        var code = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
        // Keyed by device id, so a new request for the same device replaces the pending one; the
        // entry lasts five minutes.
        cache.Set(id, (output.RequestId, code), TimeSpan.FromMinutes(5));
        await confirmationCodeSender.SendAsync(device.UserId, code);
        return output;
    }

    [HttpPost("{id}/set-main")]
    public async Task SetMainAsync(Guid id, SetMainDeviceInput input)
    {
        var device = await FindDeviceAsync(d => d.Id == id, input.ConcurrencyStamp);
        // Both the request id and the code must match the cached pair; a missing or expired entry
        // also fails with 400.
        if (!cache.TryGetValue(id, out (Guid RequestId, string Code) request) || request != (input.RequestId, input.Code))
        {
            throw new ValidationException();
        }
        // Loads only the user's main devices and the target: with A main and B chosen, A is
        // cleared and B set, both restamped in one save.
        await UpdateAsync(
            await dbContext.Devices.Where(d => d.UserId == device.UserId && (d.IsMain || d.Id == id)).ToListAsync(),
            d => d.IsMain = d.Id == id);
        // Removed only after the save succeeds, so the code cannot be used twice; a failed save
        // leaves it until it expires.
        cache.Remove(id);
    }

    [HttpPost("{id}/activate")]
    public async Task ActivateAsync(Guid id, UpdateDeviceInput input)
    {
        await UpdateAsync([await FindDeviceAsync(d => d.Id == id, input.ConcurrencyStamp)], d => d.IsActive = true);
    }

    [HttpPost("{id}/deactivate")]
    public async Task DeactivateAsync(Guid id, UpdateDeviceInput input)
    {
        await UpdateAsync([await FindDeviceAsync(d => d.Id == id, input.ConcurrencyStamp)], d => d.IsActive = false);
    }

    [HttpDelete("{id}")]
    public async Task DeleteAsync(Guid id)
    {
        dbContext.Devices.Remove(await FindDeviceAsync(d => d.Id == id));
        await dbContext.SaveChangesAsync();
    }

    [HttpPost("logout-current")]
    public async Task LogoutCurrentAsync()
    {
        await UpdateAsync([await FindDeviceAsync(d => d.DeviceId == currentUser.DeviceId)], d => d.ApnToken = null);
    }

    [HttpGet("as-excel-file")]
    public async Task<IRemoteStreamContent> GetListAsExcelFileAsync([FromQuery] MyDeviceExcelDownloadDto input)
    {
        // Takes the user from the download token, not from the current user, so this request needs
        // only the token.
        if (!cache.TryGetValue(input.DownloadToken ?? "", out Guid userId))
        {
            throw new UnauthorizedAccessException();
        }
        var stream = new MemoryStream();
        await stream.SaveAsAsync(await CreateFilteredQuery(userId, input).ProjectToType<MyDeviceExcelDto>().ToListAsync());
        stream.Position = 0;
        return new RemoteStreamContent(stream, "MyDevices.xlsx",
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
    }

    [HttpGet("download-token")]
    public Task<DownloadTokenResultDto> GetDownloadTokenAsync()
    {
        var token = Guid.NewGuid().ToString("N");
        cache.Set(token, UserId, TimeSpan.FromSeconds(30));
        return Task.FromResult(new DownloadTokenResultDto { Token = token });
    }

    private async Task<Device> FindDeviceAsync(Expression<Func<Device, bool>> predicate, string? concurrencyStamp = null)
    {
        var userId = UserId;
        // The user filter comes first, so another user's device id gives KeyNotFoundException,
        // mapped to 404.
        var device = await dbContext.Devices.Where(d => d.UserId == userId).FirstOrDefaultAsync(predicate)
            ?? throw new KeyNotFoundException();
        // A null stamp skips the check; a stale one raises the 409 concurrency error before any
        // change.
        if (concurrencyStamp != null && concurrencyStamp != device.ConcurrencyStamp)
        {
            throw new DbUpdateConcurrencyException();
        }
        return device;
    }

    private async Task UpdateAsync(IEnumerable<Device> devices, Action<Device> change)
    {
        foreach (var device in devices)
        {
            change(device);
            // A fresh stamp per changed device means clients still holding the old one get 409 on
            // their next stamped call.
            device.ConcurrencyStamp = Guid.NewGuid().ToString("N");
        }
        await dbContext.SaveChangesAsync();
    }

    private IQueryable<Device> CreateFilteredQuery(Guid userId, MyDeviceExcelDownloadDto input)
    {
        // Each null field in input drops its condition; FilterText matches any of the five text
        // columns, and the date bounds are inclusive.
        return dbContext.Devices.Where(d => d.UserId == userId
            && (input.FilterText == null || d.DeviceId.Contains(input.FilterText) || d.Name.Contains(input.FilterText)
                || d.Os!.Contains(input.FilterText) || d.Model!.Contains(input.FilterText)
                || d.OtherInfo!.Contains(input.FilterText))
            && (input.DeviceId == null || d.DeviceId.Contains(input.DeviceId))
            && (input.Name == null || d.Name.Contains(input.Name))
            && (input.Os == null || d.Os!.Contains(input.Os))
            && (input.Model == null || d.Model!.Contains(input.Model))
            && (input.OtherInfo == null || d.OtherInfo!.Contains(input.OtherInfo))
            && (input.Type == null || d.Type == input.Type)
            && (input.IsActive == null || d.IsActive == input.IsActive)
            && (input.FromDate == null || d.LastAccessTime >= input.FromDate)
            && (input.ToDate == null || d.LastAccessTime <= input.ToDate));
    }
}
