/*
 * Remote device-management contract covering paged listing, lookup, APN token updates, main-device
 * selection, activation, deletion, logout and Excel export. Choosing a main device takes two
 * calls: SetMainRequestAsync returns a RequestId and stamp, which SetMainAsync then receives
 * together with a Code. The export likewise pairs GetDownloadTokenAsync with the DownloadToken
 * carried in MyDeviceExcelDownloadDto. APN tokens can be updated by a string key or by the Guid
 * Id.
 */
using System;
using System.Threading.Tasks;
using Ixtetor.Vcp.Application.Dtos;
using Ixtetor.Vcp.Application.Services;
using Ixtetor.Vcp.Content;
using Ixtetor.Vcp.IdentityDevice.Shared;

namespace Ixtetor.Vcp.IdentityDevice.Devices
{
    public interface IMyDevicesAppService:
        IApplicationService,
        IRemoteService
    {
        Task<PagedResultDto<MyDeviceDto>> GetListAsync(GetMyDevicesInput input);

        Task<MyDeviceDto> GetAsync(Guid id);

        Task UpdateApnTokenAsync(UpdateDeviceApnTokenInput input);
        Task UpdateApnTokenByIdAsync(UpdateDeviceApnTokenByIdInput input);
        
        Task<SetMainDeviceOutput> SetMainRequestAsync(Guid id, UpdateDeviceInput input);
        Task SetMainAsync(Guid id, SetMainDeviceInput input);

        Task ActivateAsync(Guid id, UpdateDeviceInput input);
        Task DeactivateAsync(Guid id, UpdateDeviceInput input);
        Task DeleteAsync(Guid id);
        Task LogoutCurrentAsync();
        Task<IRemoteStreamContent> GetListAsExcelFileAsync(MyDeviceExcelDownloadDto input);

        Task<DownloadTokenResultDto> GetDownloadTokenAsync();
    }
}
