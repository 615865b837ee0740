namespace Vector.ODXStudio.ProjectModel
{
    /// <summary>
    /// The file details that ProjectFileInfo hands on to a caller's IExtendedOdxFileInfo.
    /// </summary>
    public class OdxFileInfo
    {
        public string File { get; set; }

        public OdxFileInfo(string file)
        {
            this.File = file;
        }
    }
}
