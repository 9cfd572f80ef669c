// Stand-in for a contracts module that is not served here: empty.
using Volo.Abp.Modularity;

namespace Volo.Abp.Account;

public class AbpAccountApplicationContractsModule : AbpModule
{
}
