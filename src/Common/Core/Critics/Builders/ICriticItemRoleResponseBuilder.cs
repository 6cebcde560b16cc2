/*
 * Contract building a list of critic item responses from a list of actors for the given user id,
 * the role counterpart of the category builder.
 */
using Common.Core.Critics.Models;
using Common.SharedObject.PersonBases;
using System.Collections.Generic;

namespace Common.Core.Critics.Builders {
    public interface ICriticItemRoleResponseBuilder
    {
        List<CriticItemResponse> Build(List<Actor> actors, string userId);
    }
}
