/*
 * Merges every evaluation attached to a film into one item per noter. The film's own critics come
 * first, then each local evaluate element, then each actor's evaluation, and the later sources are
 * averaged into existing entries by the processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.ESeries;
using Unity;

namespace Common.Core.Critics.Builders
{
    public class UserEvaluatedItemsCompressor : IUserEvaluatedItemsCompressor
    {
        private readonly IUnityContainer _container;
        public UserEvaluatedItemsCompressor()
        {
            _container = UnityContainerCommon.GetContainer();
        }

        public List<EvaluatedItem> GetList(IFilmFullCriticable film)
        {
            if(film == null)
                throw new ArgumentNullException(nameof(film));

            var result = new List<EvaluatedItem>();

            if (film.Critics != null)
            {
                // Only a noter's first critic is kept with its note and comment; later duplicates
                // from the same noter are skipped.
                foreach (var critic in film.Critics)
                {
                    var item = new EvaluatedItem
                    {
                        Noter = critic.Noter,
                        Note = critic.Note,
                        Comment = critic.Comment
                    };

                    if (result.All(a => a.Noter != critic.Noter))
                    {
                        result.Add(item);
                    }
                }
            }

            // Order matters: for noter A with critic note 4, a local item 2 makes (4 + 2) / 2 = 3,
            // then an actor item 5 makes (3 + 5) / 2 = 4.
            if (film.LocalCritics?.EvaluateElements != null)
            {
                foreach (var evaluateElement in film.LocalCritics?.EvaluateElements)
                {
                    if (evaluateElement.Items != null)
                        _container.Resolve<IUserEvaluatedItemsProcessor>().Compute(result, evaluateElement.Items);
                }   
            }

            // Actors with no evaluate element or no items are skipped.
            if (film.Actors != null)
            {
                foreach (var actor in film.Actors)
                {
                    if (actor.EvaluateElement?.Items != null)
                        _container.Resolve<IUserEvaluatedItemsProcessor>().Compute(result, actor.EvaluateElement.Items);
                }
            }

            return result;
        }
    }
}
