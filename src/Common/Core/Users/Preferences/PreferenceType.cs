/*
 * Kind of user preference, Category or Tag.
 */
namespace Common.Core.Users.Preferences
{
    public enum PreferenceType
    {
        Category,
        Tag
    }
}
