// Stand-in for the module Volo.Abp.PermissionManagement.AbpPermissionManagementApplicationContractsModule (package not served here): empty.
using Volo.Abp.Modularity;

namespace Volo.Abp.PermissionManagement;

public class AbpPermissionManagementApplicationContractsModule : AbpModule
{
}
