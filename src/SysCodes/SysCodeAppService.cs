using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.DependencyInjection;

namespace IxvoLio.Abp.Platform.SysCodes;

/// <summary>
/// Each Code is the parent's Code, a dot and a 5-digit number among siblings, so a subtree is every
/// node whose Code is its root's Code or starts with it and a dot.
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
        var prefix = await PrefixAsync(input.ParentId);
        var last = await Children(input.ParentId).MaxAsync(x => x.Code);
        var number = last == null ? 1 : int.Parse(last[^5..]) + 1;
        var node = Copy(input, new SysCodeDto
        {
            ParentId = input.ParentId, Code = prefix + number.ToString("D5"), CreationTime = DateTime.Now
        });
        _dbContext.SysCodes.Add(node);
        await _dbContext.SaveChangesAsync();
        return await GetAsync(node.Id);
    }

    public async Task<ICollection<SysCodeDto>> InsertManyAsync(CreateManySysCodeDto input)
    {
        var nodes = new List<SysCodeDto>();
        foreach (var name in input.Names)
        {
            nodes.Add(await InsertAsync(new CreateSysCodeDto { ParentId = input.ParentId, Name = name }));
        }
        return nodes;
    }

    public async Task<SysCodeDto> UpdateAsync(long id, UpdateSysCodeDto input)
    {
        var node = await GetEntityAsync(id);
        await CheckStandardCodeAsync(input.StandardCode, node.ParentId, id);
        Copy(input, node);
        await _dbContext.SaveChangesAsync();
        return await GetAsync(id);
    }

    public async Task ReGenerateCodeAsync(long? parentId)
    {
        var prefix = await PrefixAsync(parentId);
        var nodes = await _dbContext.SysCodes.Where(x => x.Code.StartsWith(prefix)).ToListAsync();
        var moves = nodes.Where(x => x.ParentId == parentId).OrderBy(x => x.SortIndex).ThenBy(x => x.Code)
            .Select((child, i) => (Code: prefix + (i + 1).ToString("D5"), child.Code.Length,
                Subtree: nodes.Where(x => x.Code == child.Code || x.Code.StartsWith(child.Code + ".")).ToList()))
            .ToList();
        foreach (var move in moves)
        {
            move.Subtree.ForEach(x => x.Code = move.Code + x.Code[move.Length..]);
        }
        await _dbContext.SaveChangesAsync();
    }

    public async Task DeleteAsync(long id)
    {
        _dbContext.SysCodes.RemoveRange(Tree((await GetEntityAsync(id)).Code));
        await _dbContext.SaveChangesAsync();
    }

    public async Task<SysCodeDto> GetAsync(long id)
    {
        return await FindAsync(id) ?? throw NotFound(id);
    }

    public Task<SysCodeDto> GetByCodeAsync(string code)
    {
        return FirstAsync(_dbContext.SysCodes.Where(x => x.Code == code));
    }

    public Task<SysCodeDto> GetByStandardCodeAsync(string standardCode, long? parentId = null)
    {
        return FirstAsync(Children(parentId).Where(x => x.StandardCode == standardCode));
    }

    public async Task<SysCodeDto> GetByStandardCodeAsync(string standardCode, string topStandardCode)
    {
        var top = await GetByStandardCodeAsync(topStandardCode, (long?)null);
        return top == null ? null : await FirstAsync(Tree(top.Code).Where(x => x.StandardCode == standardCode));
    }

    public Task<SysCodeDto> GetByNameAsync(string name, long? parentId = null)
    {
        return FirstAsync(Children(parentId).Where(x => x.Name == name));
    }

    public Task<bool> ExistStandardCodeAsync(string standardCode, long? parentId = null, long? id = null)
    {
        return Children(parentId).AnyAsync(x => x.StandardCode == standardCode && x.Id != id);
    }

    public async Task<List<SysCodeDto>> FindChildrenAsync(long? parentId, bool recursive = false)
    {
        if (!recursive)
        {
            return await ListAsync(Children(parentId));
        }
        var prefix = await PrefixAsync(parentId);
        return await ListAsync(_dbContext.SysCodes.Where(x => x.Code.StartsWith(prefix)));
    }

    public async Task<List<SysCodeDto>> FindChildrenAsync(string topStandardCode, string standardCode = "", bool recursive = false)
    {
        var node = string.IsNullOrEmpty(standardCode)
            ? await GetByStandardCodeAsync(topStandardCode, (long?)null)
            : await GetByStandardCodeAsync(standardCode, topStandardCode);
        return node == null ? new List<SysCodeDto>() : await FindChildrenAsync(node.Id, recursive);
    }

    public Task<List<SysCodeDto>> GetListAsync(List<long> ids)
    {
        return ListAsync(_dbContext.SysCodes.Where(x => ids.Contains(x.Id)));
    }

    public Task<SysCodeDto> FindAsync(long id)
    {
        return FirstAsync(_dbContext.SysCodes.Where(x => x.Id == id));
    }

    public Task<List<SysCodeDto>> GetByParentStandardCodeAsync(string parentStandardCode, string topStandardCode)
    {
        return FindChildrenAsync(topStandardCode, parentStandardCode);
    }

    public Task<List<SysCodeDto>> GetByParentIdAsync(long parentId)
    {
        return FindChildrenAsync(parentId);
    }

    private IQueryable<SysCodeDto> Children(long? parentId)
    {
        return _dbContext.SysCodes.Where(x => x.ParentId == parentId);
    }

    private IQueryable<SysCodeDto> Tree(string code)
    {
        return _dbContext.SysCodes.Where(x => x.Code == code || x.Code.StartsWith(code + "."));
    }

    private async Task<SysCodeDto> GetEntityAsync(long id)
    {
        return await _dbContext.SysCodes.FindAsync(id) ?? throw NotFound(id);
    }

    private async Task<string> PrefixAsync(long? parentId)
    {
        return parentId == null ? "" : (await GetEntityAsync(parentId.Value)).Code + ".";
    }

    private static UserFriendlyException NotFound(long id)
    {
        return new UserFriendlyException($"There is no reference code {id}.");
    }

    private async Task CheckStandardCodeAsync(string standardCode, long? parentId, long? id)
    {
        if (!string.IsNullOrEmpty(standardCode) && await ExistStandardCodeAsync(standardCode, parentId, id))
        {
            throw new UserFriendlyException($"The standard code {standardCode} is already used under this parent.");
        }
    }

    private static SysCodeDto Copy(UpdateSysCodeDto input, SysCodeDto node)
    {
        node.StandardCode = input.StandardCode;
        node.Name = input.Name;
        node.IsSystem = input.IsSystem;
        node.SortIndex = input.SortIndex;
        node.Flag = input.Flag;
        node.Remark = input.Remark;
        return node;
    }

    /// <summary>
    /// Orders the nodes and works out HasChildren and TopStandardCode, which are not stored.
    /// </summary>
    private async Task<List<SysCodeDto>> ListAsync(IQueryable<SysCodeDto> query)
    {
        var nodes = await query.OrderBy(x => x.SortIndex).ThenBy(x => x.Code).ToListAsync();
        var ids = nodes.Select(x => x.Id).ToList();
        var tops = nodes.Select(x => x.Code[..5]).ToList();
        var parentIds = await _dbContext.SysCodes.Where(x => ids.Contains(x.ParentId.Value))
            .Select(x => x.ParentId.Value).ToListAsync();
        var topStandardCodes = await _dbContext.SysCodes.Where(x => tops.Contains(x.Code))
            .ToDictionaryAsync(x => x.Code, x => x.StandardCode);
        foreach (var node in nodes)
        {
            node.HasChildren = parentIds.Contains(node.Id);
            node.TopStandardCode = topStandardCodes[node.Code[..5]];
        }
        return nodes;
    }

    private async Task<SysCodeDto> FirstAsync(IQueryable<SysCodeDto> query)
    {
        return (await ListAsync(query)).FirstOrDefault();
    }
}
