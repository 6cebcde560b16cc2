namespace Common.SharedObject
{
    public class NoteArgumentEnity
    {
    }
}
