/*
 * Describes one file on disk and whether a loaded project lists it. The constructor gets the shell
 * type name through ShellServices and wraps the path in FileInfo and OdxFileInfo. It then compares
 * the file's full, lowercased path with each item location, resolved against the physical project
 * path, in every item group. On a match it copies the group's name and category and the item's
 * revision, CRC and timestamp, and records whether that revision is the group's current one.
 */
namespace Vector.ODXStudio.ProjectModel
{
    using System;
    using System.IO;
    using Vector.ODXStudio.Config;

    public class ProjectFileInfo
    {
        #region Automatic Properties

        public bool IsProjectFile { get; set; }

        public string File { get; set; }

        public string Type { get; set; }

        public string ItemGroup { get; set; }

        public string Category { get; set; }

        public string Revision { get; set; }

        public string Crc { get; set; }

        public string Timestamp { get; set; }

        public bool HasCurrentRevision { get; set; }

        public FileInfo FileInfo { get; set; }

        public OdxFileInfo OdxFileInfo { get; set; }

        #endregion Automatic Properties

        public ProjectFileInfo(string file, ODXStudioProject odxStudioProject, string physicalProjectPath)
        {
            this.File = file;
            this.IsProjectFile = false;
            this.Type = ShellServices.GetFileType(file);
            this.FileInfo = new FileInfo(this.File);
            this.OdxFileInfo = new OdxFileInfo(this.File);

            // Full paths are lowercased so that case differences, such as "A\x.odx" against
            // "a\X.ODX", still compare equal.
            string fileName = Path.GetFullPath(file).ToLowerInvariant();

            foreach (ODXStudioProjectItemGroup projectItem in odxStudioProject.ProjectItems)
            {
                foreach (ODXStudioProjectItemGroupItem item in projectItem.Item)
                {
                    string itemFileName = Path.GetFullPath(Path.Combine(physicalProjectPath, item.Location)).ToLowerInvariant();

                    if (fileName == itemFileName)
                    {
                        this.IsProjectFile = true;

                        this.ItemGroup = projectItem.Name;
                        this.Category = projectItem.Category;
                        this.Revision = item.Revision;

                        // Without a FileInfo entry on the item, Crc and Timestamp stay null.
                        if (item.FileInfo != null)
                        {
                            this.Crc = item.FileInfo.CRC;
                            this.Timestamp = item.FileInfo.Timestamp;
                        }

                        // True only when the item's revision string equals the group's
                        // CurrentRevision exactly.
                        this.HasCurrentRevision = (item.Revision == projectItem.CurrentRevision);

                        // The break leaves only the inner loop, so later groups are still scanned;
                        // a later group listing the same file overwrites these values.
                        break;
                    }
                }
            }
        }
    }
}
