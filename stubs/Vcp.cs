// Stand-in for the Ixtetor.Vcp framework: the members this back end uses.
using Microsoft.AspNetCore.Mvc;

namespace Ixtetor.Vcp.Application.Services
{
    public interface IApplicationService
    {
    }

    public interface IRemoteService
    {
    }
}

namespace Ixtetor.Vcp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; } = default!;
    }

    public class FullAuditedEntityDto<TKey> : EntityDto<TKey>
    {
        public DateTime CreationTime { get; set; }
    }

    public class PagedAndSortedResultRequestDto
    {
        public string? Sorting { get; set; }
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
    }

    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }
        public IReadOnlyList<T> Items { get; set; } = [];
    }
}

namespace Ixtetor.Vcp.Domain.Entities
{
    public interface IHasConcurrencyStamp
    {
        string? ConcurrencyStamp { get; set; }
    }
}

namespace Ixtetor.Vcp.Content
{
    public interface IRemoteStreamContent
    {
    }

    public class RemoteStreamContent : FileStreamResult, IRemoteStreamContent
    {
        public RemoteStreamContent(Stream stream, string fileName, string contentType)
            : base(stream, contentType)
        {
            FileDownloadName = fileName;
        }
    }
}

namespace Ixtetor.Vcp.Modularity
{
    public abstract class VcpModule
    {
    }

    public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
    {
        public Type[] DependedTypes { get; } = dependedTypes;
    }
}
