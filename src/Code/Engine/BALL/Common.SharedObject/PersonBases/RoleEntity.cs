namespace Common.SharedObject.PersonBases
{
    public class RoleEntity
    {
    }
}
