namespace SYSAZA
{
    public class Gun_RailGun : Gun
    {
    }
}
