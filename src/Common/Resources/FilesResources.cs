/*
 * Builds absolute paths to the JSON resource files in a Resources folder under the application
 * base directory. Each path is recomputed on every access.
 */
using System;
using System.IO;

namespace Common.Resources
{
    public static class FilesResources
    {
        public static string Awards
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "awards.json"); }
        }

        public static string Vods
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "vods.json"); }
        }

        public static string Categories
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "categories.json"); }
        }
    }
}
