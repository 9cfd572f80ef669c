// Stand-in for the module Volo.Abp.Account.AbpAccountApplicationContractsModule (package not served here): empty.
using Volo.Abp.Modularity;

namespace Volo.Abp.Account;

public class AbpAccountApplicationContractsModule : AbpModule
{
}
