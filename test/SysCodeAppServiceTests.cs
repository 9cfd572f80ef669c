/*
 * Builds small code trees through the service, each test on its own database, and checks codes,
 * computed fields, lookups, uniqueness, renumbering and subtree deletion.
 */
using System.Threading.Tasks;
using IxvoLio.Abp.Platform.SysCodes;
using Volo.Abp;
using Xunit;

namespace IxvoLio.Abp.Platform.Tests;

public class SysCodeAppServiceTests
{
    private ISysCodeAppService _service;

    private async Task<long> InsertAsync(string standardCode, long? parentId = null, int sortIndex = 0)
    {
        // The first call resolves the service, so each test calls InsertAsync before using
        // _service directly.
        _service ??= await TestApplication.GetAsync<ISysCodeAppService>();
        return (await _service.InsertAsync(new() { StandardCode = standardCode, ParentId = parentId, SortIndex = sortIndex })).Id;
    }

    [Fact]
    public async Task KeepsAndReadsTheTree()
    {
        var top = await InsertAsync("A");
        var child = await InsertAsync("B", top);
        await _service.InsertManyAsync(new() { ParentId = child, Names = new() { "x", "y" } });
        // Reusing B passes because the node's own id is excluded from the check.
        await _service.UpdateAsync(child, new() { StandardCode = "B", Name = "Block" });

        var read = await _service.GetByStandardCodeAsync("B", "A");
        // HasChildren comes from x and y; TopStandardCode comes from the top node A.
        Assert.Equal(("00001.00001", "Block", true, "A"), (read.Code, read.Name, read.HasChildren, read.TopStandardCode));
        Assert.Equal("00001.00001.00002", (await _service.GetByNameAsync("y", child)).Code);
        Assert.Equal(3, (await _service.FindChildrenAsync("A", "", true)).Count);
        await Assert.ThrowsAsync<UserFriendlyException>(() => InsertAsync("B", top));
    }

    [Fact]
    public async Task ReGeneratesAndDeletesSubtrees()
    {
        // SortIndex 2 and 1 make ReGenerateCodeAsync swap the two roots, moving the grandchild
        // from 00002.00001.00001 to 00001.00001.00001.
        await InsertAsync("1", null, 2);
        var second = await InsertAsync("2", null, 1);
        var grandchild = await InsertAsync("4", await InsertAsync("3", second));

        await _service.ReGenerateCodeAsync(null);

        Assert.Equal("00001.00001.00001", (await _service.GetAsync(grandchild)).Code);
        await _service.DeleteAsync(second);
        // Deleting second removes its whole subtree.
        Assert.Null(await _service.FindAsync(grandchild));
    }
}
