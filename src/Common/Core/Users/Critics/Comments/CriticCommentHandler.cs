/*
 * Base for critic comment handlers: each instance keeps the shared Unity container, and subclasses
 * pass a user into resolutions through a "user" parameter override.
 */
using Common.Containers;
using Unity;

namespace Common.Core.Users.Critics.Comments
{
    public abstract class CriticCommentHandler
    {
        protected readonly IUnityContainer Container;

        protected CriticCommentHandler()
        {
            Container = UnityContainerCommon.GetContainer();
        }

        protected static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
