// Stand-in for Volo.Abp.Application.Services.IApplicationService (package not served here).
namespace Volo.Abp.Application.Services;

public interface IApplicationService : IRemoteService
{
}
