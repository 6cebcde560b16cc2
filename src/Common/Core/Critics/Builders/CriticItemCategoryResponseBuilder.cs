/*
 * Collects every category note written by one user across a list of evaluated elements. Each note
 * is copied into a film item that carries its element's type, passed through the resolved factory,
 * and returned as a Category critic response.
 */
using System.Collections.Generic;
using Common.Containers;
using Common.Core.Critics.Models;
using Common.Factories;
using Common.SharedObject;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class CriticItemCategoryResponseBuilder : ICriticItemCategoryResponseBuilder
    {
        public List<CriticItemResponse> Build(List<EvaluatedElement> items, string userId)
        {
            var results = new List<CriticItemResponse>();
            // A null element list yields an empty list, so callers can AddRange the result without
            // checks.
            if (items == null) return results;
            var factory = UnityContainerCommon.GetContainer().Resolve<IEvaluatedFilmWithImageFactory>();
            foreach (var item in items)
            {
                if (item.Items != null)
                {
                    foreach (var evaluatedItem in item.Items)
                    {
                        if (evaluatedItem.Noter == userId)
                        {
                            // The parent element's Type is stamped on the copy because the note
                            // itself carries no category; PrincipalCriticFinder later ranks
                            // category notes by this Type.
                            var evBase = factory.Create(new EvaluatedItemFilm(evaluatedItem) { Type = item.Type});
                            results.Add(new CriticItemResponse()
                            {
                                Critic = evBase,
                                Type = CriticItemType.Category
                            });
                        }
                    }
                }
            }

            return results;
        }
    }
}
