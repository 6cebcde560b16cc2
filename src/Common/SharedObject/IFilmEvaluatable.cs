/*
 * Gives read-write access to a film's local critics as an EvaluatePack.
 */
namespace Common.SharedObject
{
    public interface IFilmEvaluatable
    {
        EvaluatePack LocalCritics { get; set; }
    }
}
