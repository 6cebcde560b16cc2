/*
 * Reads a JSON image catalogue once, in the constructor, and deserializes it into an
 * ImagesCollectionModel. The source is a local file, or a web download when the path contains
 * "http". GetImage then looks up a requested name in the catalogue. It returns the subclass
 * directory joined to the entry's path, or a default award image when nothing matches. The award
 * and VOD subclasses differ only in the directory they supply.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using Common.Core.Note;
using Common.Resources;
using Evrifen.Service.Utilities;

namespace Common.Core.Images.Collections
{
    public abstract class ImagesCollectionLoader : ICollectionLoader
    {
        public ImagesCollectionModel Model { get; }

        public string GetImage(string name)
        {
            // A match needs the requested name to contain the entry name, with both lowercased and
            // trimmed. So "Best Picture Award" hits an entry named "award", and the first matching
            // entry in array order wins.
            var foundImage = Model.Images.FirstOrDefault(a => name.ToLower().Trim().Contains(a.Image.Name.ToLower().Trim()));
            if (foundImage == null)
            {
                return ImagesResources.DefaultAward;
            }
            // The directory and path are joined with no separator, so one of them must supply it.
            return $"{GetDirectory()}{foundImage.Image.Path}";
        }

        protected abstract string GetDirectory();

        protected ImagesCollectionLoader(string pathFile)
        {
            if (Utility.IsNullOrEmpty(pathFile))
            {
                throw new ArgumentNullException(nameof(pathFile));
            }
            string content;
            // The test is "http" anywhere in the string, not only a URL scheme prefix.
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
            // An empty file or download is rejected before deserializing, so Model is never built
            // from empty text.
            if (Utility.IsNullOrEmpty(content))
            {
                throw new ArgumentNullException(nameof(content));
            }
            Model = new JavaScriptSerializer().Deserialize<ImagesCollectionModel>(content);
        }
    }

    public class AwardsCollectionLoader : ImagesCollectionLoader
    {
        public AwardsCollectionLoader(string pathFile) : base(pathFile)
        {
        }

        protected override string GetDirectory()
        {
            return ImagesResources.AwardsDirectory;
        }
    }

    public class VodsCollectionLoader : ImagesCollectionLoader
    {
        public VodsCollectionLoader(string pathFile) : base(pathFile)
        {
        }

        protected override string GetDirectory()
        {
            return ImagesResources.VodsDirectory;
        }
    }
}
