/*
 * Declares a static class with no members in this namespace.
 */
namespace TalreLin.School.Profiles
{
    public static class ProfileExtensions
    {
    }
}
