/*
 * Checks, through the shared Unity container, how collection loaders map names to images and how
 * awards are classified, scored and filtered for suggestions. Image resolves a named
 * ICollectionLoader from the enum's text and overrides its pathFile constructor argument, so each
 * call reads the resource file it is given. The assertions cover padded and upper-case name
 * matches and the default image for unknown names. A missing file is expected to raise
 * FileNotFoundException as soon as the loader is constructed.
 */
using System.IO;
using System.Linq;
using Common.Containers;
using Common.Core.Images.Collections;
using Common.Core.Note;
using Common.Core.Users.Suggestions.Movies.Builders;
using Common.Resources;
using Common.SharedObject;
using Common.SharedObject.Award;
using Unity;
using Xunit;

namespace Common.Tests.Others
{
    public class AwardsAndCollectionsTests
    {
        private readonly IUnityContainer _container = UnityContainerCommon.GetContainer();

        /// <summary>
        /// The registration name must equal the enum member name, because type.ToString() is what
        /// picks the loader.
        /// </summary>
        private string Image(CollectionLoaderType type, string pathFile, string name)
        {
            return _container.Resolve<ICollectionLoader>(type.ToString(), new ParameterOverride("pathFile", pathFile)).GetImage(name);
        }

        [Fact]
        public void ImagesAreFoundByNameInTheShippedFilesElseTheDefault()
        {
            // This name has leading and trailing spaces and the next one is upper case, yet both
            // match, so lookups trim and ignore case.
            Assert.Equal("http://images.example/Awards/palme-or.png", Image(CollectionLoaderType.Award, FilesResources.Awards, " Festival de Cannes : Palme d'or "));
            Assert.Equal("http://images.example/Vods/netflix.png", Image(CollectionLoaderType.Vod, FilesResources.Vods, "NETFLIX"));
            Assert.Equal("http://images.example/Categories/special-effects.png", Image(CollectionLoaderType.Category, FilesResources.Categories, "SpecialEffects"));
            // Unknown names in the Vod and Category files both fall back to the same default image
            // under the Awards folder.
            Assert.Equal("http://images.example/Awards/default.png", Image(CollectionLoaderType.Vod, FilesResources.Vods, "Unknown VOD"));
            Assert.Equal("http://images.example/Awards/default.png", Image(CollectionLoaderType.Category, FilesResources.Categories, "Western"));
            Assert.Throws<FileNotFoundException>(() => new AwardsCollectionLoader("/tmp/none/awards.json"));
        }

        [Fact]
        public void AwardsAreRankedByCeremonyThenItemsAndSuggestedWithImages()
        {
            Assert.Equal(new[] { 4, 3, 2, 0 }, new[] { "Oscars 2020", "Golden Globes", "Festival de Cannes", "BAFTA" }.Select(_container.Resolve<IAwardClassification>().GetClassification));
            var oscar = new AwardForFilm { Name = " Oscars " };
            oscar.Items.Add(new AwardForFilmItem { Status = AwardType.appointed });
            var bafta = new AwardForFilm { Name = "BAFTA" };
            bafta.Items.AddRange(new[] { new AwardForFilmItem(), new AwardForFilmItem() });
            // The expected scores fit classification times 100 plus the item count: the padded
            // name ranks 4, like the name with a year above, so 4*100+1 = 401, while the unranked
            // one gives 0*100+2 = 2.
            Assert.Equal(401, oscar.GetPertinence());
            Assert.Equal(2, bafta.GetPertinence());

            // The null entry and the nameless award are dropped and the rest keep their order. The
            // padded name comes back trimmed, each survivor carries its image, and item status
            // passes through unchanged.
            var suggested = _container.Resolve<ISuggestedAwardsProvider>().GetAwards(new[] { oscar, null, new AwardForFilm(), bafta });
            Assert.Equal(new[] { "Oscars", "BAFTA" }, suggested.Select(a => a.Name));
            Assert.Equal(new[] { "http://images.example/Awards/oscar.png", "http://images.example/Awards/bafta.png" }, suggested.Select(a => a.Image));
            Assert.Equal(AwardType.appointed, suggested[0].Items.Single().Status);
        }
    }
}
