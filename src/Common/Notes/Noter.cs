/*
 * Base for classes that resolve types from the shared Unity container, which each instance fetches
 * when constructed; it also builds a "user" constructor override.
 */
using Common.Containers;
using Unity;

namespace Common.Notes
{
    public abstract class Noter
    {
        protected readonly IUnityContainer Container;

        protected Noter()
        {
            Container = UnityContainerCommon.GetContainer();
        }

        protected static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
