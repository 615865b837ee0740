/*
 * Writes small files into a fresh random folder under the temp path and hands ProjectFileInfo a
 * project built in memory. It checks which files count as project members and what details they
 * carry. It also checks how ShellServices names file types from extensions and picks icon sizes.
 */
namespace Vector.ODXStudio.ProjectModel.Tests
{
    using System.IO;
    using Vector.ODXStudio.Config;
    using Xunit;

    public class ProjectModelTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each Fact gets its own folder.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        private string CreateFile(string name)
        {
            string path = Path.Combine(this.folder, name);
            // Creates subfolders such as Data for "Data/Engine.odx-d". The content "x" only makes
            // the file exist.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "x");
            return path;
        }

        [Fact]
        public void ProjectFileInfoDescribesFilesFromTheProject()
        {
            string engine = this.CreateFile("Data/Engine.odx-d");
            string notes = this.CreateFile("notes.txt");
            string other = this.CreateFile("other.txt");
            // The Docs location climbs out of Data with "..", and the Engine location differs from
            // the real file only in letter case. The asserts expect both to match.
            ODXStudioProject project = new ODXStudioProject
            {
                ProjectItems = new[]
                {
                    new ODXStudioProjectItemGroup { Name = "Docs", Category = "DOC", CurrentRevision = "2.0", Item = new[] { new ODXStudioProjectItemGroupItem { Location = "Data/../notes.txt", Revision = "1.0" } } },
                    new ODXStudioProjectItemGroup
                    {
                        Name = "Engine", Category = "ECU", CurrentRevision = "2.0",
                        Item = new[] { new ODXStudioProjectItemGroupItem { Location = "data/ENGINE.ODX-D", Revision = "2.0", FileInfo = new ODXStudioProjectItemGroupItemFileInfo { CRC = "1A2B", Timestamp = "2026-12-01T10:00:00" } } },
                    },
                },
            };

            ProjectFileInfo info = new ProjectFileInfo(engine, project, this.folder);
            Assert.True(info.IsProjectFile);
            // Type comes from the extension, the same "ODX-D File" that GetFileType gives.
            Assert.Equal(new[] { "Engine", "ECU", "2.0", "1A2B", "2026-12-01T10:00:00", "ODX-D File" }, new[] { info.ItemGroup, info.Category, info.Revision, info.Crc, info.Timestamp, info.Type });
            Assert.True(info.HasCurrentRevision);
            Assert.Equal(engine, info.OdxFileInfo.File);
            Assert.Equal(1, info.FileInfo.Length);

            info = new ProjectFileInfo(notes, project, this.folder);
            Assert.True(info.IsProjectFile);
            Assert.Equal("Docs", info.ItemGroup);
            // The item's revision 1.0 differs from the group's CurrentRevision 2.0, and the item
            // has no FileInfo.
            Assert.False(info.HasCurrentRevision);
            Assert.Null(info.Crc);
            Assert.Null(info.Timestamp);

            // other.txt exists, but no item points at it.
            info = new ProjectFileInfo(other, project, this.folder);
            Assert.False(info.IsProjectFile);
            Assert.Null(info.ItemGroup);
        }

        [Fact]
        public void GetFileTypeNamesTheExtensionOrGivesEmpty()
        {
            // Only the extension matters: it is uppercased and followed by " File". An empty path
            // gives an empty string.
            Assert.Equal("ODX-D File", ShellServices.GetFileType("Data/engine.odx-d"));
            Assert.Equal(string.Empty, ShellServices.GetFileType(string.Empty));
            // A 74-letter extension still comes back whole and uppercased.
            Assert.Equal(new string('A', 74) + " File", ShellServices.GetFileType("x." + new string('a', 74)));
        }

        [Fact]
        public void GetAssociatedIconGivesTheAskedSizeOrNull()
        {
            string missing = Path.Combine(this.folder, "missing.odx-c");
            // With the third argument true, a path that doesn't exist still yields an icon, 32
            // wide for the large size. With it false, the last assert expects null.
            Assert.Equal(32, ShellServices.GetAssociatedIcon(missing, true, true).Width);
            // The second argument false asks for the small 16-pixel icon. The uppercase extension
            // is used here.
            Assert.Equal(16, ShellServices.GetAssociatedIcon(this.CreateFile("Base.ODX-C"), false, false).Height);
            Assert.Null(ShellServices.GetAssociatedIcon(missing, true, false));
        }
    }
}
