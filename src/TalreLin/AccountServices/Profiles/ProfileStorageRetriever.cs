/*
 * Declares a class with no members; tests resolve it from the container.
 */
namespace TalreLin.AccountServices.Profiles
{
    public class ProfileStorageRetriever
    {
    }
}
