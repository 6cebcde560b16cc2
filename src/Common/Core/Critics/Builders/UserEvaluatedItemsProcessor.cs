/*
 * Folds a list of evaluations into an existing per-noter list, in place.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;

namespace Common.Core.Critics.Builders
{
    public class UserEvaluatedItemsProcessor : IUserEvaluatedItemsProcessor
    {
        public void Compute(List<EvaluatedItem> result, List<EvaluatedItem> items)
        {
            foreach (var critic in items)
            {
                // A noter not yet present is appended with the note only, so its comment is
                // dropped.
                var item = result.FirstOrDefault(a => a.Noter == critic.Noter) ?? new EvaluatedItem
                {
                    Noter = critic.Noter,
                    Note = critic.Note
                };

                // If items holds the same noter twice, the first is appended and the second is
                // averaged into it within the same call.
                if (result.All(a => a.Noter != critic.Noter))
                {
                    result.Add(item);
                }
                else
                {
                    // The item belongs to result, so this changes result in place. Notes 2, 4 and
                    // 6 give (2 + 4) / 2 = 3, then (3 + 6) / 2 = 4.5: each new note weighs half.
                    item.Note += critic.Note;
                    item.Note /= 2;
                }
            }
        }
    }
}
