// Stand-in for the module IxvoLio.Abp.SettingManagement.AbpSettingManagementApplicationContractsModule (package not served here): empty.
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.SettingManagement;

public class AbpSettingManagementApplicationContractsModule : AbpModule
{
}
