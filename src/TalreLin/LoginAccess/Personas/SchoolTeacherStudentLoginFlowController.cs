/*
 * Memberless class implementing ILoginFlowController; the container hands it out only by that
 * interface.
 */
using TalreLin.AccountServices.Flow;

namespace TalreLin.LoginAccess.Personas
{
    public class SchoolTeacherStudentLoginFlowController : ILoginFlowController
    {
    }
}
