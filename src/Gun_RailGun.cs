using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// Light-Rail Gun: 6 ammo per shot, fires a Bullet_P_Rail beam in one of four directions. Its
    /// muzzle flash is drawn by Lighting; it has no arm sprite of its own and borrows the Light
    /// Revolver's.
    /// </summary>
    public class Gun_RailGun : Gun
    {
        public Gun_RailGun() : base()
        {
            Name = "Rail Gun";
            Width = 15;
            Height = 7;
            Frame = 0;
            TotalFrames = 1;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/Revolver/lightRevolver-15x7");
            AmmoConsumed = 6;
        }

        public override void Update(GameTime gameTime)
        {
            // Same firing rule as the Light Revolver: a fresh press, the shared wait below 1 and
            // enough ammo, otherwise the empty-clip sound.
            if (Input.PressedShoot() && Game1.player.GlobalShootWait < 1)
            {
                Game1.player.UsingBlaster = false;
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    Game1.player.Ammo -= AmmoConsumed;
                    Game1.player.GlobalShootWait = 100;
                    Shoot();
                }
                else
                {
                    Game1.playSoundCue("gun_emptyClip", Game1.Camera.Center);
                    Game1.player.gunOutTimer = 200;
                    Game1.player.faceCameraTimer = 250;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Placement, recoil, walk bob and red tint as the Light Revolver draws its 15x7 sprite.
            Vector2 pos = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);
            Vector2 gunShoot = Vector2.Zero;
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2) gunShoot.X = -4;
                else if (Game1.player.gunDirection == 4) gunShoot.X = 4;
                else if (Game1.player.gunDirection == 1) gunShoot.Y = 4;
                else if (Game1.player.gunDirection == 3) gunShoot.Y = -4;
            }
            if (Game1.player.frame == 1 || Game1.player.frame == 5) gunShoot.Y += 4;
            else if (Game1.player.frame == 3 || Game1.player.frame == 7) gunShoot.Y -= 4;
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2) gunShoot.X -= 4;
                else if (Game1.player.gunDirection == 4) gunShoot.X += 4;
            }
            Color c = Game1.player.Ammo < AmmoConsumed ? new Color(255, 0, 0) : new Color(255, 255, 255);

            float rotation = 0;
            Vector2 at = Game1.player.direction == 1 ? new Vector2(48, 28) : new Vector2(-32, 28);
            SpriteEffects se = Game1.player.direction == 1 ? SpriteEffects.None : SpriteEffects.FlipHorizontally;
            if (Game1.player.gunDirection == 1 || Game1.player.gunDirection == 3)
            {
                rotation = Game1.player.gunDirection == 1 ? -1.5707963267948966f : 1.5707963267948966f;
                at = Game1.player.gunDirection == 1 ? new Vector2(20, 20) : new Vector2(44, 44);
                se = Game1.player.direction == 1 ? SpriteEffects.None : SpriteEffects.FlipVertically;
            }
            spriteBatch.Draw(Sprite, pos + at + gunShoot, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), c, rotation, Vector2.Zero, 4, se, 67.7436f);
        }

        public override void Shoot()
        {
            Game1.player.faceCameraTimer = 250;
            Game1.player.gunOutTimer = 200;
            // Lighting draws the rail flash while this is above 185.
            Game1.player.muzzleFlashTimer = 200;
            Game1.playSoundCue("gun_blasterCharged", Game1.Camera.Center);

            // Muzzle points are the ones Lighting uses for the rail flash. Bullet_P_Rail's
            // rotation picks its direction: 0 down, Pi up, -Pi/2 right, Pi/2 left.
            Vector2 muzzle;
            Vector2 dir;
            float rotation;
            if (Game1.player.gunDirection == 3)
            {
                muzzle = Game1.player.position + (Game1.player.direction == 1 ? new Vector2(36, 100) : new Vector2(28, 100));
                dir = new Vector2(0, 1);
                rotation = 0;
                Game1.player.ignoreJumpLimiterTimer = 1000;
            }
            else if (Game1.player.gunDirection == 1)
            {
                muzzle = Game1.player.position + (Game1.player.direction == 1 ? new Vector2(28, -48) : new Vector2(36, -48));
                dir = new Vector2(0, -1);
                rotation = MathHelper.Pi;
                Game1.player.ignoreJumpLimiterTimer = 1000;
            }
            else if (Game1.player.direction == 1)
            {
                muzzle = Game1.player.position + new Vector2(112, 36);
                dir = new Vector2(1, 0);
                rotation = -MathHelper.PiOver2;
            }
            else
            {
                muzzle = Game1.player.position + new Vector2(-48, 36);
                dir = new Vector2(-1, 0);
                rotation = MathHelper.PiOver2;
            }
            // The beam is drawn back from its head over its length, which starts at 200 and grows
            // by 100 as the head moves 100, so a head 200 ahead keeps the tail at the muzzle while
            // the beam extends.
            Game1.allProjectiles.Add(new Bullet_P_Rail(muzzle + dir * 200, rotation));

            MakeParticles(muzzle);
        }
    }
}
