/*
 * Contract adding a category preference, given by label with an integer degree, to a user id.
 */
namespace Common.Core.Users.Preferences.Categories
{
    public interface IUserPreferencesHandler
    {
        void AddCategory(string userid, string categoryLabel, int degree);
    }
}
