/*
 * Checks Builder.GetPath, which turns a publish root plus a file name, a change number or a vault
 * path into a target folder according to the chosen TargetStructure. It also checks that GetPath
 * refuses an empty root, and an empty vault path when the layout needs one.
 */
using Ixsato.FilePathBuilder;
using Xunit;

namespace Ixsato.FilePathBuilder.Tests;

public class BuilderTests
{
    // One case per layout, named as 013 and 018 name them; the /tmp root must stay in front.
    [Theory]
    [InlineData(TargetStructure.Flat_AllDocuments, "AB12_x.pdf", null, null, "/tmp/pub")]
    [InlineData(TargetStructure.VaultFolderHierarchy, null, null, "$/Proj./Parts ", "/tmp/pub/Proj/Parts")]
    [InlineData(TargetStructure.FolderStructure2Level, "AB12_x.pdf", null, null, "/tmp/pub/AB/12")]
    [InlineData(TargetStructure.FolderStructureLevel1, "AB12345.pdf", null, null, "/tmp/pub/AB")]
    [InlineData(TargetStructure.ECO_Number, null, "ECO-7", null, "/tmp/pub/ECO-7")]
    [InlineData(TargetStructure.FolderStructureLevel4, "ABC12x.pdf", null, null, "/tmp/pub/ABC/12")]
    [InlineData(TargetStructure.FolderStructure5Lvl, "1_23_45_67.pdf", null, null, "/tmp/pub/1/23/45/67")]
    [InlineData(TargetStructure.FolderStructure4Lvl, "123456789.pdf", null, null, "/tmp/pub/12/34/56")]
    public void GetPathBuildsEachLayoutUnderTheRoot(TargetStructure structure, string fileName, string number, string fullPath, string expected)
    {
        // Each case fills only the argument its layout reads. For example, VaultFolderHierarchy
        // drops the "$/" and the trailing dot and space of "$/Proj./Parts " to give Proj/Parts,
        // and FolderStructure4Lvl takes pairs of digits from "123456789" to give 12/34/56.
        Assert.Equal(expected, Builder.GetPath(structure, "/tmp/pub", fileName, number, fullPath));
    }

    [Theory]
    [InlineData(TargetStructure.None, "", null, "Publish root is empty")]
    [InlineData(TargetStructure.DMS, "/tmp/pub", null, "Full path has not been empty")]
    public void GetPathRejectsAMissingRootOrPdmPath(TargetStructure structure, string root, string fullPath, string message)
    {
        // Both refusals are plain Exception instances, so the test tells them apart by their
        // message text.
        var ex = Assert.Throws<Exception>(() => Builder.GetPath(structure, root, "A.pdf", null, fullPath));
        Assert.Contains(message, ex.Message);
    }
}
