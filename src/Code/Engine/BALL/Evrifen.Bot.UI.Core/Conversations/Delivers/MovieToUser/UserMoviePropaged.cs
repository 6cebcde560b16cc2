namespace Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser
{
    public class UserMoviePropaged
    {
    }
}
