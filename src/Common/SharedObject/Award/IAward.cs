/*
 * Exposes an award's edition number and maps a name to an integer classification.
 */
namespace Common.SharedObject.Award
{
    public interface IAward
    {
        int EditionNumber { get; }
    }

    public interface IAwardClassification
    {
        int GetClassification(string name);
    }
}
