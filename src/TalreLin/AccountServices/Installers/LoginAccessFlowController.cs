/*
 * Abstract installer base adding no members; subclasses still supply InstallBindings.
 */
using Zenject;

namespace TalreLin.AccountServices.Installers
{
    public abstract class LoginAccessFlowController : ScriptableObjectInstaller
    {
    }
}
