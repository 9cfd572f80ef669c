/*
 * Declares the ABP module for the platform's application contracts, pulling in the shared domain,
 * permission management, setting management, identity and account contract modules it depends on.
 */
using Volo.Abp.Account;
using Volo.Abp.Modularity;
using IxvoLio.Abp.Identity;
using IxvoLio.Abp.SettingManagement;
using Volo.Abp.PermissionManagement;

namespace IxvoLio.Abp.Platform;

[DependsOn(
    typeof(PlatformDomainSharedModule),
    typeof(AbpPermissionManagementApplicationContractsModule),
    typeof(AbpSettingManagementApplicationContractsModule),
    typeof(IxvoLioAbpIdentityApplicationContractsModule),
    typeof(AbpAccountApplicationContractsModule)
    )]
public class PlatformApplicationContractsModule : AbpModule
{
}
