using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IxvoLio.Abp.Platform.SysCodes;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Xunit;

namespace IxvoLio.Abp.Platform.Tests;

public class SysCodeAppServiceTests
{
    private static async Task<ISysCodeAppService> StartAsync()
    {
        var application = await TestApplication.StartAsync<PlatformApplicationModule>();
        return application.ServiceProvider.GetRequiredService<ISysCodeAppService>();
    }

    [Fact]
    public async Task KeepsAndReadsTheTree()
    {
        var service = await StartAsync();
        var top = await service.InsertAsync(new CreateSysCodeDto { StandardCode = "A", Name = "Area" });
        var child = await service.InsertAsync(new CreateSysCodeDto { StandardCode = "B", ParentId = top.Id });
        var many = (await service.InsertManyAsync(new CreateManySysCodeDto { ParentId = child.Id, Names = new List<string> { "x", "y" } })).ToList();
        await service.UpdateAsync(child.Id, new UpdateSysCodeDto { StandardCode = "B", Name = "Block" });

        Assert.Equal(new[] { "00001.00001.00001", "00001.00001.00002" }, many.Select(x => x.Code));
        Assert.Equal("A", many[1].TopStandardCode);
        var read = await service.GetAsync(child.Id);
        Assert.Equal(("00001.00001", top.Id, "Block", true), (read.Code, read.ParentId, read.Name, read.HasChildren));
        Assert.Equal("y", (await service.GetByCodeAsync("00001.00001.00002")).Name);
        Assert.Equal(many[0].Id, (await service.GetByNameAsync("x", child.Id)).Id);
        Assert.Equal(child.Id, (await service.GetByStandardCodeAsync("B", top.Id)).Id);
        Assert.Equal(3, (await service.FindChildrenAsync("A", "", true)).Count);
        Assert.Equal(2, (await service.GetByParentStandardCodeAsync("B", "A")).Count);
        Assert.Single(await service.GetByParentIdAsync(top.Id));
        Assert.Equal(2, (await service.GetListAsync(new List<long> { top.Id, child.Id, 99 })).Count);
        Assert.Null(await service.FindAsync(99));
        await Assert.ThrowsAsync<UserFriendlyException>(() => service.GetAsync(99));
    }

    [Fact]
    public async Task RefusesADuplicateStandardCodeUnderOneParent()
    {
        var service = await StartAsync();
        var top = await service.InsertAsync(new CreateSysCodeDto { StandardCode = "A" });
        var other = await service.InsertAsync(new CreateSysCodeDto { StandardCode = "C" });
        await service.InsertAsync(new CreateSysCodeDto { StandardCode = "A", ParentId = top.Id });

        await Assert.ThrowsAsync<UserFriendlyException>(() => service.InsertAsync(new CreateSysCodeDto { StandardCode = "A" }));
        await Assert.ThrowsAsync<UserFriendlyException>(() => service.UpdateAsync(other.Id, new UpdateSysCodeDto { StandardCode = "A" }));
        await service.UpdateAsync(top.Id, new UpdateSysCodeDto { StandardCode = "A", Name = "kept" });
        Assert.True(await service.ExistStandardCodeAsync("A", null, other.Id));
        Assert.False(await service.ExistStandardCodeAsync("A", null, top.Id));
    }

    [Fact]
    public async Task ReGeneratesCodesOfChildrenAndTheirDescendants()
    {
        var service = await StartAsync();
        var first = await service.InsertAsync(new CreateSysCodeDto { SortIndex = 2 });
        var second = await service.InsertAsync(new CreateSysCodeDto { SortIndex = 1 });
        var third = await service.InsertAsync(new CreateSysCodeDto { SortIndex = 2 });
        var grandchild = await service.InsertAsync(new CreateSysCodeDto { ParentId = (await service.InsertAsync(new CreateSysCodeDto { ParentId = second.Id })).Id });
        await service.DeleteAsync(first.Id);

        await service.ReGenerateCodeAsync(null);

        Assert.Equal("00001", (await service.GetAsync(second.Id)).Code);
        Assert.Equal("00002", (await service.GetAsync(third.Id)).Code);
        Assert.Equal("00001.00001.00001", (await service.GetAsync(grandchild.Id)).Code);
    }

    [Fact]
    public async Task DeletesTheWholeSubtree()
    {
        var service = await StartAsync();
        var top = await service.InsertAsync(new CreateSysCodeDto());
        var child = await service.InsertAsync(new CreateSysCodeDto { ParentId = top.Id });
        var grandchild = await service.InsertAsync(new CreateSysCodeDto { ParentId = child.Id });

        await service.DeleteAsync(child.Id);

        Assert.Null(await service.FindAsync(grandchild.Id));
        Assert.False((await service.GetAsync(top.Id)).HasChildren);
    }

    [Fact]
    public async Task ScopesLookupsByTheTopStandardCode()
    {
        var service = await StartAsync();
        foreach (var topCode in new[] { "A", "C" })
        {
            var top = await service.InsertAsync(new CreateSysCodeDto { StandardCode = topCode });
            await service.InsertAsync(new CreateSysCodeDto { StandardCode = "S", Name = topCode, ParentId = top.Id });
        }

        Assert.Equal("C", (await service.GetByStandardCodeAsync("S", "C")).Name);
        Assert.Equal("C", (await service.GetByStandardCodeAsync("C", "C")).TopStandardCode);
        Assert.Null(await service.GetByStandardCodeAsync("S", "Z"));
        Assert.Empty(await service.FindChildrenAsync("Z"));
        Assert.Equal("A", (await service.FindChildrenAsync("A")).Single().Name);
    }
}
