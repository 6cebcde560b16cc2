/*
 * Reports an integer pertinence score through GetPertinence.
 */
namespace Common.SharedObject.Cinemas
{
    public interface IPertinence
    {
        int GetPertinence();
    }
}
