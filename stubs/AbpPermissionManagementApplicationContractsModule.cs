// Stand-in for a contracts module that is not served here: empty.
using Volo.Abp.Modularity;

namespace Volo.Abp.PermissionManagement;

public class AbpPermissionManagementApplicationContractsModule : AbpModule
{
}
