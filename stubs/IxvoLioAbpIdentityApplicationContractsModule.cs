// Stand-in for the module IxvoLio.Abp.Identity.IxvoLioAbpIdentityApplicationContractsModule (package not served here): empty.
using Volo.Abp.Modularity;

namespace IxvoLio.Abp.Identity;

public class IxvoLioAbpIdentityApplicationContractsModule : AbpModule
{
}
