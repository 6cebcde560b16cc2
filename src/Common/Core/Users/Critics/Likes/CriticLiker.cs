/*
 * Base for the critic likers: supplies the Unity container they resolve providers from and builds
 * the override that injects the user.
 */
using Common.Containers;
using Unity;

namespace Common.Core.Users.Critics.Likes
{
    public abstract class CriticLiker
    {
        protected readonly IUnityContainer Container;

        protected CriticLiker()
        {
            Container = UnityContainerCommon.GetContainer();
        }

        protected static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
