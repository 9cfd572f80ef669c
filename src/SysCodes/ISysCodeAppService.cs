/*
 * Application service contract for a tree of system codes, each keyed by a long id, with an
 * optional parent, a standard code and a name. Lookups work by id, by generated code, by standard
 * code within a parent or a top-level standard code, or by name. Children can be listed directly
 * or recursively.
 */
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;
using System.Collections.Generic;

namespace IxvoLio.Abp.Platform.SysCodes;

public interface ISysCodeAppService : IApplicationService
{
    Task<SysCodeDto> InsertAsync(CreateSysCodeDto input);

    Task<ICollection<SysCodeDto>> InsertManyAsync(CreateManySysCodeDto input);

    Task<SysCodeDto> UpdateAsync(long id, UpdateSysCodeDto input);

    Task ReGenerateCodeAsync(long? parentId);

    Task DeleteAsync(long id);

    Task<SysCodeDto> GetAsync(long id);

    Task<SysCodeDto> GetByCodeAsync(string code);

    Task<SysCodeDto> GetByStandardCodeAsync(string standardCode, long? parentId = null);

    /// <summary>
    /// Overload that resolves a standard code beneath a top-level standard code instead of a parent
    /// id.
    /// </summary>
    Task<SysCodeDto> GetByStandardCodeAsync(string standardCode, string topStandardCode);

    Task<SysCodeDto> GetByNameAsync(string name, long? parentId = null);

    Task<bool> ExistStandardCodeAsync(string standardCode, long? parentId = null, long? id = null);

    Task<List<SysCodeDto>> FindChildrenAsync(long? parentId, bool recursive = false);

    /// <summary>
    /// The standard code defaults to an empty string rather than null.
    /// </summary>
    Task<List<SysCodeDto>> FindChildrenAsync(string topStandardCode, string standardCode = "", bool recursive = false);

    Task<List<SysCodeDto>> GetListAsync(List<long> ids);

    Task<SysCodeDto> FindAsync(long id);

    Task<List<SysCodeDto>> GetByParentStandardCodeAsync(string parentStandardCode, string topStandardCode);
    
    Task<List<SysCodeDto>> GetByParentIdAsync(long parentId);
}
