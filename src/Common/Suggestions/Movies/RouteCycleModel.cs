/*
 * Declares a class with no members and no serialization attributes.
 */
namespace Common.Suggestions.Movies
{
    public class RouteCycleModel
    {
    }
}
