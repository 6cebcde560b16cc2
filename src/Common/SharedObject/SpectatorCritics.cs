namespace Common.SharedObject
{
    public class SpectatorCritics
    {
    }
}
