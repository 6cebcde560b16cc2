using System.Configuration;

namespace Common.Resources
{
    public static class ImagesResources
    {
        private static string Location => ConfigurationManager.AppSettings["images-public-location"];

        public static string AwardsDirectory => $"{Location}/Awards/";
        public static string VodsDirectory => $"{Location}/Vods/";
        public static string MovieCategories => $"{Location}/Categories/";
        public static string DefaultAward => $"{Location}/Awards/default.png";
        public static string MoviePosterEmpty => $"{Location}/Movies/poster-empty.png";
        public static string AllocineLogo => $"{Location}/Providers/allocine.png";
    }
}
