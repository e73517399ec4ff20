using Microsoft.Xna.Framework;

namespace SYSAZA
{
    class Bullet_E_Invisible : Projectile
    {
        public Bullet_E_Invisible(Vector2 position, Vector2 velocity) { Position = position; Velocity = velocity; }
    }
}
