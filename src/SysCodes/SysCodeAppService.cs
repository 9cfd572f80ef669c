/*
 * Manages a code tree kept as flat rows linked by ParentId, where the dotted Code lets Under and
 * Tree fetch whole subtrees by prefix. Writes keep a non-empty StandardCode unique among siblings.
 * Inserts take the number after the siblings' largest, and ReGenerateCodeAsync renumbers a
 * parent's children by SortIndex. Every node returned passes through ListAsync, which fills
 * HasChildren and TopStandardCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.Platform.SysCodes;

/// <summary>
/// A Code is its parent's Code, a dot and its 5-digit number, so a subtree shares its root's Code.
/// </summary>
public class SysCodeAppService : ISysCodeAppService, ITransientDependency
{
    private readonly PlatformDbContext _dbContext;

    public SysCodeAppService(PlatformDbContext dbContext)
    {
        _dbContext = dbContext;
    }

    public async Task<SysCodeDto> InsertAsync(CreateSysCodeDto input)
    {
        await CheckStandardCodeAsync(input.StandardCode, input.ParentId, null);
        // Codes under one prefix have equal length and 5-digit numbers, so the string maximum is
        // the numeric maximum; with no siblings the result is null.
        var last = await Children(input.ParentId).MaxAsync(x => x.Code);
        // Under parent 00001 with last child 00001.00002, the new code is 00001.00003; the first
        // top-level node gets 00001.
        var code = await PrefixAsync(input.ParentId) + (last == null ? 1 : int.Parse(last[^5..]) + 1).ToString("D5");
        var node = Copy(input, new SysCodeDto { ParentId = input.ParentId, Code = code, CreationTime = DateTime.Now });
        _dbContext.SysCodes.Add(node);
        await _dbContext.SaveChangesAsync();
        return await GetAsync(node.Id);
    }

    public async Task<ICollection<SysCodeDto>> InsertManyAsync(CreateManySysCodeDto input)
    {
        var nodes = new List<SysCodeDto>();
        foreach (var name in input.Names)
        {
            // Each name is inserted and saved on its own with no StandardCode, so the uniqueness
            // check is skipped.
            nodes.Add(await InsertAsync(new CreateSysCodeDto { ParentId = input.ParentId, Name = name }));
        }
        return nodes;
    }

    public async Task<SysCodeDto> UpdateAsync(long id, UpdateSysCodeDto input)
    {
        // GetAsync returns the tracked entity, so Copy's changes are what SaveChanges writes; the
        // parent never changes.
        var node = await GetAsync(id);
        await CheckStandardCodeAsync(input.StandardCode, node.ParentId, id);
        Copy(input, node);
        await _dbContext.SaveChangesAsync();
        return await GetAsync(id);
    }

    public async Task ReGenerateCodeAsync(long? parentId)
    {
        var prefix = await PrefixAsync(parentId);
        var nodes = await Under(prefix).ToListAsync();
        // Subtrees are gathered from the old codes before any code is rewritten, so a renumbered
        // code cannot be mistaken for another child's prefix.
        var moves = nodes.Where(x => x.ParentId == parentId).OrderBy(x => x.SortIndex).ThenBy(x => x.Code)
            .Select((child, i) => (Code: prefix + (i + 1).ToString("D5"), child.Code.Length,
                Subtree: nodes.Where(x => x.Code == child.Code || x.Code.StartsWith(child.Code + ".")).ToList()))
            .ToList();
        // Each node swaps its old child prefix for the new one. With roots 00001 (SortIndex 2) and
        // 00002 (SortIndex 1), 00002.00001.00001 becomes 00001.00001.00001 and 00001 becomes
        // 00002.
        moves.ForEach(move => move.Subtree.ForEach(x => x.Code = move.Code + x.Code[move.Length..]));
        await _dbContext.SaveChangesAsync();
    }

    public async Task DeleteAsync(long id)
    {
        _dbContext.SysCodes.RemoveRange(Tree((await GetAsync(id)).Code));
        await _dbContext.SaveChangesAsync();
    }

    public async Task<SysCodeDto> GetAsync(long id)
        => await FindAsync(id) ?? throw new UserFriendlyException($"There is no reference code {id}.");

    public Task<SysCodeDto> GetByCodeAsync(string code) => FirstAsync(_dbContext.SysCodes.Where(x => x.Code == code));

    public Task<SysCodeDto> GetByStandardCodeAsync(string standardCode, long? parentId = null)
        => FirstAsync(Children(parentId).Where(x => x.StandardCode == standardCode));

    /// <summary>
    /// The (long?) cast picks the parentId overload for the top-level lookup; standardCode is then
    /// sought in that node's whole tree, the node itself included.
    /// </summary>
    public async Task<SysCodeDto> GetByStandardCodeAsync(string standardCode, string topStandardCode)
        => await GetByStandardCodeAsync(topStandardCode, (long?)null) is { } top
            ? await FirstAsync(Tree(top.Code).Where(x => x.StandardCode == standardCode))
            : null;

    public Task<SysCodeDto> GetByNameAsync(string name, long? parentId = null)
        => FirstAsync(Children(parentId).Where(x => x.Name == name));

    /// <summary>
    /// With id null the Id test is always true; updates pass their own id so a node may keep its
    /// code.
    /// </summary>
    public Task<bool> ExistStandardCodeAsync(string standardCode, long? parentId = null, long? id = null)
        => Children(parentId).AnyAsync(x => x.StandardCode == standardCode && x.Id != id);

    /// <summary>
    /// Recursive listing uses the prefix with its dot, so the parent itself is left out; a null
    /// parent lists every node.
    /// </summary>
    public async Task<List<SysCodeDto>> FindChildrenAsync(long? parentId, bool recursive = false)
        => await ListAsync(recursive ? Under(await PrefixAsync(parentId)) : Children(parentId));

    public async Task<List<SysCodeDto>> FindChildrenAsync(string topStandardCode, string standardCode = "", bool recursive = false)
    {
        // An empty standardCode lists the top node's own children.
        var node = string.IsNullOrEmpty(standardCode)
            ? await GetByStandardCodeAsync(topStandardCode, (long?)null)
            : await GetByStandardCodeAsync(standardCode, topStandardCode);
        return node == null ? new List<SysCodeDto>() : await FindChildrenAsync(node.Id, recursive);
    }

    public Task<List<SysCodeDto>> GetListAsync(List<long> ids) => ListAsync(_dbContext.SysCodes.Where(x => ids.Contains(x.Id)));

    public Task<SysCodeDto> FindAsync(long id) => FirstAsync(_dbContext.SysCodes.Where(x => x.Id == id));

    public Task<List<SysCodeDto>> GetByParentStandardCodeAsync(string parentStandardCode, string topStandardCode)
        => FindChildrenAsync(topStandardCode, parentStandardCode);

    public Task<List<SysCodeDto>> GetByParentIdAsync(long parentId) => FindChildrenAsync(parentId);

    private IQueryable<SysCodeDto> Children(long? parentId) => _dbContext.SysCodes.Where(x => x.ParentId == parentId);

    private IQueryable<SysCodeDto> Under(string prefix) => _dbContext.SysCodes.Where(x => x.Code.StartsWith(prefix));

    /// <summary>
    /// The dot makes only the node and its descendants match.
    /// </summary>
    private IQueryable<SysCodeDto> Tree(string code)
        => _dbContext.SysCodes.Where(x => x.Code == code || x.Code.StartsWith(code + "."));

    /// <summary>
    /// A missing parent throws, so nothing can be inserted under it.
    /// </summary>
    private async Task<string> PrefixAsync(long? parentId)
        => parentId == null ? "" : (await GetAsync(parentId.Value)).Code + ".";

    private async Task CheckStandardCodeAsync(string standardCode, long? parentId, long? id)
    {
        if (!string.IsNullOrEmpty(standardCode) && await ExistStandardCodeAsync(standardCode, parentId, id))
        {
            throw new UserFriendlyException($"The standard code {standardCode} is taken.");
        }
    }

    /// <summary>
    /// ParentId, Code and CreationTime are never copied.
    /// </summary>
    private static SysCodeDto Copy(UpdateSysCodeDto input, SysCodeDto node)
    {
        (node.StandardCode, node.Name, node.IsSystem) = (input.StandardCode, input.Name, input.IsSystem);
        (node.SortIndex, node.Flag, node.Remark) = (input.SortIndex, input.Flag, input.Remark);
        return node;
    }

    // Works out HasChildren and TopStandardCode, which are not stored.
    private async Task<List<SysCodeDto>> ListAsync(IQueryable<SysCodeDto> query)
    {
        var nodes = await query.OrderBy(x => x.SortIndex).ThenBy(x => x.Code).ToListAsync();
        var ids = nodes.Select(x => x.Id).ToList();
        // The first five characters are the top-level ancestor's Code; 00001.00002 gives 00001,
        // whose StandardCode becomes TopStandardCode.
        var tops = nodes.Select(x => x.Code[..5]).ToList();
        // Rows whose parent is among the nodes mark those nodes as having children.
        var parentIds = await _dbContext.SysCodes.Where(x => ids.Contains(x.ParentId.Value)).Select(x => x.ParentId).ToListAsync();
        var topCodes = await _dbContext.SysCodes.Where(x => tops.Contains(x.Code)).ToDictionaryAsync(x => x.Code, x => x.StandardCode);
        nodes.ForEach(x => (x.HasChildren, x.TopStandardCode) = (parentIds.Contains(x.Id), topCodes[x.Code[..5]]));
        return nodes;
    }

    /// <summary>
    /// When several rows match, the first by SortIndex then Code wins; none gives null.
    /// </summary>
    private async Task<SysCodeDto> FirstAsync(IQueryable<SysCodeDto> query) => (await ListAsync(query)).FirstOrDefault();
}
