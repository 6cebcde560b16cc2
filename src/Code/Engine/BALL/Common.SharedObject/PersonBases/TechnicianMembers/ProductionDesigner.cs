namespace Common.SharedObject.PersonBases.TechnicianMembers
{
    public class ProductionDesigner
    {
    }
}
