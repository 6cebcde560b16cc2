namespace Common.Core.Users.Suggestions.Movies.Models
{
    public class SuggestedUserMovieModel
    {
    }
}
