/*
 * Base for objects that push one item into a user's stored record, holding the item either as an
 * element object or as a plain string. Subclasses decide existence checks, push, update and
 * removal. Commit writes the whole user back through the Mongo user factory, so changes stay in
 * memory until a subclass calls it.
 */
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Notes
{
    public abstract class RepositoryPusher
    {
        protected IAddableToUserElements ElementToAdd { get; set; }
        protected string SimpleElementToAdd { get; set; }
        protected UserConversations User { get; set; }

        protected RepositoryPusher(UserConversations user)
        {
            User = user;
        }
        protected RepositoryPusher(UserConversations user,IAddableToUserElements element)
            : this(user)
        {
            ElementToAdd = element;
        }

        protected RepositoryPusher(UserConversations user, string element)
            : this(user)
        {
            SimpleElementToAdd = element;
        }

        public abstract bool AreadyExist();
        public abstract void Push();
        public abstract void Update();
        public abstract void Remove();

        protected virtual void Commit()
        { 
            MongoContext.Instance.UserConversationFactory.UpdateUser(User);
        }
    }
}
