/*
 * Loads category names and image file names from JSON, read from a local file or downloaded over
 * HTTP, and maps a free-text name to a category image path. GetImage falls back to a default award
 * image when no category matches.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Common.Resources;
using Evrifen.Service.Utilities;

namespace Common.Core.Note
{
    public class CategoriesCollectionModel : ICollectionModel
    {
        public CategoryElement[] Categories { get; set; }
    }

    public class CategoryElement
    {
        public CategoryItem Category { get; set; }
    }

    public class CategoryItem
    {
        public string Name { get; set; }
        public string Image { get; set; }
    }

    public class CategoryCollectionLoader : ICollectionLoader
    {
        public CategoriesCollectionModel Model { get; }

        public string GetImage(string name)
        {
            // The first category whose trimmed, lower-cased name occurs inside the given name
            // wins: for example "Best Oscar Winner" matches a category named "Oscar", so category
            // order in the JSON matters when several match.
            var category = Model.Categories.FirstOrDefault(a => name.ToLower().Trim().Contains(a.Category.Name.ToLower().Trim()));
            return category == null ? ImagesResources.DefaultAward : $"{ImagesResources.MovieCategories}{category.Category.Image}";
        }

        public CategoryCollectionLoader(string pathFile)
        {
            if (pathFile.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(pathFile));
            }

            string content;

            // Any path containing "http" is downloaded with WebClient; anything else must be an
            // existing local file, or FileNotFoundException is thrown.
            if (!pathFile.Contains("http"))
            {
                if (!File.Exists(pathFile))
                {
                    throw new FileNotFoundException(pathFile);
                }
                content = File.ReadAllText(pathFile);
            }
            else
            {
                using (var webClient = new WebClient())
                {
                    content = webClient.DownloadString(pathFile);
                }
            }

            // Empty content is rejected before deserializing, so Model is set only from non-empty
            // JSON.
            if (content.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(content));
            }
            Model = new JavaScriptSerializer().Deserialize<CategoriesCollectionModel>(content);
        }
    }
}
