/*
 * Declares a provider building an EvaluatedElement of a given type for an evaluatable film, and an
 * adder attaching an EvaluatedItem to one.
 */
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public interface IFilmCategoryEvaluatedAddProvider
    {
        EvaluatedElement Build(IFilmEvaluatable parent, EvaluateElementType type);
    }

    public interface IFilmEvaluatedItemAdder
    {
        void Build(EvaluatedElement parent, EvaluatedItem child);
    }
}
