/*
 * Classes shaped for XmlSerializer. A project holds item groups, each group holds items, and each
 * item may carry file info with a CRC and a timestamp. Every value is kept as a string.
 */
namespace Vector.ODXStudio.Config
{
    /// <summary>
    /// The project file, as XmlSerializer reads it.
    /// </summary>
    public class ODXStudioProject
    {
        public ODXStudioProjectItemGroup[] ProjectItems { get; set; }
    }

    public class ODXStudioProjectItemGroup
    {
        public string Name { get; set; }

        public string Category { get; set; }

        public string CurrentRevision { get; set; }

        public ODXStudioProjectItemGroupItem[] Item { get; set; }
    }

    public class ODXStudioProjectItemGroupItem
    {
        public string Location { get; set; }

        public string Revision { get; set; }

        /// <summary>
        /// May be absent. The tests expect Crc and Timestamp to be null for such an item.
        /// </summary>
        public ODXStudioProjectItemGroupItemFileInfo FileInfo { get; set; }
    }

    public class ODXStudioProjectItemGroupItemFileInfo
    {
        public string CRC { get; set; }

        public string Timestamp { get; set; }
    }
}
