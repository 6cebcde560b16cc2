using Common.SharedObject.Cinemas;
using System.Collections.Generic;
namespace Common.Providers.Movies
{
    public interface IMoviesSorterBuilder
    {
        IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type);
    }
}
