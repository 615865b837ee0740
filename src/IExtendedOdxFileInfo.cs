/*
 * Contract for a category shortname, an id and a latest revision, plus a boolean try-method taking
 * an OdxFileInfo.
 */
namespace Vector.ODXStudio.ProjectModel
{
    public interface IExtendedOdxFileInfo
    {
        string CategoryShortname { get; set; }

        string Id { get; set; }

        string LatestRevision { get; set; }
        
        bool TryGetExtendedOdxFileInfo(OdxFileInfo odxFileInfo);
    }
}
