/*
 * Builds public image URLs and folder prefixes from the images-public-location app setting, which
 * is read again on every access.
 */
using System.Configuration;

namespace Common.Resources
{
    public static class ImagesResources
    {
        /// <summary>
        /// If the setting is absent this is null, and the interpolated strings then start with a
        /// bare slash, for example "/Awards/".
        /// </summary>
        private static string Location
        {
            get { return ConfigurationManager.AppSettings["images-public-location"]; }
        }

        /// <summary>
        /// Directory values end with a slash, so a file name can be appended directly.
        /// </summary>
        public static string AwardsDirectory
        {
            get { return $"{Location}/Awards/"; }
        }

        public static string VodsDirectory
        {
            get { return $"{Location}/Vods/"; }
        }

        public static string MovieCategories
        {
            get { return $"{Location}/Categories/"; }
        }

        public static string DefaultAward
        {
            get { return $"{Location}/Awards/default.png"; }
        }

        public static string MoviePosterEmpty
        {
            get { return $"{Location}/Movies/poster-empty.png"; }
        }

        public static string AllocineLogo
        {
            get { return $"{Location}/Providers/allocine.png"; }
        }
    }
}
