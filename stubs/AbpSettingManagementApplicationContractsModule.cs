// Stand-in for a contracts module that is not served here: empty.
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.SettingManagement;

public class AbpSettingManagementApplicationContractsModule : AbpModule
{
}
