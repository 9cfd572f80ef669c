// Stand-in for a contracts module that is not served here: empty.
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Identity;

public class IxvoLioAbpIdentityApplicationContractsModule : AbpModule
{
}
