/*
 * Declares an empty interface; SchoolTeacherStudentLoginFlowController implements it.
 */
namespace TalreLin.AccountServices.Flow
{
    public interface ILoginFlowController
    {
    }
}
