namespace Common.SharedObject
{
    public class EvaluatedFilmWithImage
    {
    }
}
