// Stands in for SharePoint: the setup folders of the SharePoint 12 hive.
namespace Microsoft.SharePoint.Utilities
{
    public static class SPUtility
    {
        // The hive's folders are upper case, and Mono's file names are case-sensitive.
        public static string GetGenericSetupPath(string strSubdir)
        {
            return @"C:\Program Files\Common Files\Microsoft Shared\web server extensions\12\" + strSubdir.ToUpperInvariant();
        }
    }
}
