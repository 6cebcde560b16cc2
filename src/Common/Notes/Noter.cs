namespace Common.Notes
{
    public class Noter
    {
    }
}
