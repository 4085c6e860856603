/*
 * Defines enums naming image kinds, local or remote image URL sources, and failed, skipped or
 * finished show results.
 */
namespace UnityEngine.Advertisements
{
    public enum ImageType
    {
        Frame,
        Base,
        Close,
        CloseActiveArea
    }

    public enum ImageURLType
    {
        Local,
        Remote
    }

    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
