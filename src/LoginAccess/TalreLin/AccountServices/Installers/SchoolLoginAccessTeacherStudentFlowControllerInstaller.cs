/*
 * Zenject installer asset for the teacher/student login flow. It binds ProfileStorageRetriever as
 * a singleton under its interfaces and its own type. It binds
 * SchoolTeacherStudentLoginFlowController as a singleton reachable only through its interfaces.
 */
using TalreLin.AccountServices;
using TalreLin.AccountServices.Flow;
using TalreLin.AccountServices.Installers;
using TalreLin.AccountServices.Profiles;
using TalreLin.LoginAccess.Personas;
using TalreLin.School.Profiles;
using UnityEngine;
using Zenject;

namespace TalreLin.School.LoginAccess.TalreLin.AccountServices.Installers
{
    [CreateAssetMenu(
        menuName = "TalreLin/School/Create LoginAccessTeacherStudentFlowControllerInstaller",
        fileName = "LoginAccessTeacherStudentFlowControllerInstaller")]
    public class SchoolLoginAccessTeacherStudentFlowControllerInstaller : LoginAccessFlowController
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<ProfileStorageRetriever>()
                     .AsSingle();

            Container.BindInterfacesTo<SchoolTeacherStudentLoginFlowController>()
                     .AsSingle();
        }
    }
}
