/*
 * Contract exposing a name and image and accepting an integer search pertinence score.
 */
namespace Common.SharedObject.Persons
{
    public interface ILevelItemSearchable
    {
        string GetName();
        string GetImage();
        void SetsearchPertinence(int value);
    }
}
