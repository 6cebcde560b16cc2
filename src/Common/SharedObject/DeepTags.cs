namespace Common.SharedObject
{
    public class DeepTags
    {
    }
}
