namespace Common.SharedObject
{
    public class RoleEvaluateItem
    {
    }
}
