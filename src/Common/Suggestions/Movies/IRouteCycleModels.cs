/*
 * Contract for a collection of RouteCycleModel entries recorded by degree with a movie count,
 * queried for presence, maximum degree and size.
 */
using System.Collections.Generic;

namespace Common.Suggestions.Movies
{
    public interface IRouteCycleModels
    {
        void Add(int degree, int moviesCount);
        bool HasElements();
        bool HasDegree(int degree);
        bool IsMaxDegree(int degree);
        bool IsAfterMaxDegree(int degree);
        int Count();
        List<RouteCycleModel> GetElements();
    }
}
