namespace Common.SharedObject.Award
{
    public class AwardItem
    {
    }
}
