using Common.SharedObject.Conversations;
using Common.Updaters.Notes;
using System;

namespace Common.Core.Users.Critics
{
    public interface ICriticAdderProvider {
        ElementBaseLiked GetCritic(IUserFilmCriticable criticable, Guid criticId);
    }
}
