/*
 * A player weapon that fires a half-circle fan of small player bullets in the aimed direction and
 * draws itself and a muzzle flash around the player sprite. Update fires only when both this gun's
 * 300 ms cooldown and the player's GlobalShootWait have run down. It then spends AmmoConsumed and
 * calls Shoot. Shoot picks a spawn point from gunDirection and facing, adds airborne recoil for
 * gunDirection 3 and adds the bullets to Game1.allProjectiles. Draw reads the player state that
 * Shoot sets, such as muzzleFlashTimer and Ammo.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace SYSAZA
{
    public class Gun_Radial : Gun
    {
        /// <summary>
        /// Milliseconds left before this gun may fire again; a shot sets it to 300 and Update
        /// counts it down.
        /// </summary>
        private float gunWaitTimer;
        private int muzzleTimer1;
        private int muzzleFlashDirection1;
        /// <summary>
        /// Column of the 27x24 muzzle-flash strip to draw; -1 skips the flash in Draw.
        /// </summary>
        public int muzzleFrame1 = -1;
        private int playerDirection1;
        private float muzzleScale1 = 4;




        public Gun_Radial()
        {
            Name = "Radial Gun";
            Width = 16;
            Height = 8;
            Frame = 0;
            TotalFrames = 3;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/RadialGun/gun-16x8");
            MuzzleFlash = Game1.content.Load<Texture2D>("Sprites/Guns/RadialGun/muzzleFlash-14x14");
            // Each shot costs 2 ammo. Update will not fire with less, and Draw tints the gun red
            // in that case.
            AmmoConsumed = 2;
        }

        public override void Update(GameTime gameTime)
        {
            // The countdown stops once it reaches zero, so a long frame can leave it negative; the
            // fire check only needs it below 1.
            if (gunWaitTimer > 0)
                gunWaitTimer -= (float)gameTime.ElapsedGameTime.Milliseconds;

            // Both waits must be below 1: this gun's own timer and the player-wide
            // GlobalShootWait, which a shot sets to 100.
            if (Input.PressedShoot() && gunWaitTimer < 1 && Game1.player.GlobalShootWait<1)
            {
                Game1.player.UsingBlaster = false;
                // With too little ammo, pulling the trigger plays the empty-clip sound and
                // refreshes the gun-out and face-camera timers, but spends nothing.
                if (Game1.player.Ammo >= AmmoConsumed)
                {
                    Game1.player.GlobalShootWait = 100;
                    Game1.player.UsingBlaster = false;
                    Shoot();
                    gunWaitTimer = 300;
                    Game1.player.Ammo -= AmmoConsumed;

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
            Vector2 draw = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);
            if (muzzleFrame1 > -1)
            {
                // The flash is turned a quarter turn (±1.57 rad) for directions 1 and 3. The
                // sideways flash sits ahead of the gun and is flipped horizontally when the player
                // does not face direction 1.
                if (playerDirection1 == 1)
                {
                    if (muzzleFlashDirection1 == 1)
                        spriteBatch.Draw(MuzzleFlash, draw + new Vector2(-20, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    else if (muzzleFlashDirection1 == 3)
                        spriteBatch.Draw(MuzzleFlash, draw + new Vector2(84, 76), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    else
                        spriteBatch.Draw(MuzzleFlash, draw + new Vector2(80, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                }
                else
                {
                    if (muzzleFlashDirection1 == 1)
                        spriteBatch.Draw(MuzzleFlash, draw + new Vector2(-12, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, -1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    else if (muzzleFlashDirection1 == 3)
                        spriteBatch.Draw(MuzzleFlash, draw + new Vector2(76, 76), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 1.57f, Vector2.Zero, muzzleScale1, SpriteEffects.None, 66.03f);
                    else
                        spriteBatch.Draw(MuzzleFlash, draw + new Vector2(-124, -12), new Rectangle(muzzleFrame1 * 27, 0, 27, 24), Color.White, 0, Vector2.Zero, muzzleScale1, SpriteEffects.FlipHorizontally, 66.03f);
                }
            }
            Vector2 plusDraw = Vector2.Zero;
            // Shoot sets muzzleFlashTimer to 200, so while it is still above 195 the gun is moved
            // 4 pixels along its aim axis as a kick.
            if (Game1.player.muzzleFlashTimer > 195)
            {
                if (Game1.player.gunDirection == 2)
                    plusDraw.X = -4f;
                if (Game1.player.gunDirection == 4)
                    plusDraw.X = 4f;
                if (Game1.player.gunDirection == 1)
                    plusDraw.Y = 4f;
                if (Game1.player.gunDirection == 3)
                    plusDraw.Y = -1 * 4f;
            }
            // Walk frames 1 and 5 lower the gun by 4 pixels and frames 3 and 7 raise it, so it
            // follows the body's bob.
            if (Game1.player.frame == 1 || Game1.player.frame == 5)
                plusDraw.Y += 4;
            if (Game1.player.frame == 3 || Game1.player.frame == 7)
                plusDraw.Y += -4;

            // When GENDER is false, gunDirection 2 and 4 get a further 4 pixels sideways.
            if (!Game1.GENDER)
            {
                if (Game1.player.gunDirection == 2)
                    plusDraw.X += -4;
                if (Game1.player.gunDirection == 4)
                    plusDraw.X += 4;
            }

            // The column is always 0; the row comes from the player's InfAmmoFrame.
            Frame = 0;

            Color col = new Color(255, 255, 255);
            if(Game1.player.Ammo < AmmoConsumed)
            {
                col = new Color(255, 0, 0);

            }

            // Offsets are written as sprite pixels times 4 to match the draw scale of 4.
            // ±1.5707964 is a quarter turn for the vertical aims. Facing the other way uses
            // vertically or horizontally flipped sprites and mirrored offsets.
            if (Game1.player.direction == 1)
            {
                if (Game1.player.gunDirection == 1)
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(4 * 4, 5 * 4) + plusDraw, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), col, -1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                else if (Game1.player.gunDirection == 3)
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(12 * 4, 11 * 4) + plusDraw, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), col, 1.5707964f, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(9 * 4, 6 * 4) + plusDraw, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), col, 0, Vector2.Zero, 4, SpriteEffects.None, 67.7436f);
            }
            else
            {
                if (Game1.player.gunDirection == 1)
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(5 * 4, 5 * 4) + plusDraw, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), col, -1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                else if (Game1.player.gunDirection == 3)
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(11 * 4, 11 * 4) + plusDraw, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), col, 1.5707964f, Vector2.Zero, 4, SpriteEffects.FlipVertically, 67.7436f);
                else
                    spriteBatch.Draw(Sprite, new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y) + new Vector2(-9 * 4, 6 * 4) + plusDraw, new Rectangle(Frame * Width, Game1.player.InfAmmoFrame * Height, Width, Height), col, 0, Vector2.Zero, 4, SpriteEffects.FlipHorizontally, 67.7436f);
            }
        }

        public override void Shoot()
        {
            Vector2 wallOffset = Vector2.Zero;
            // Against a wall, the vertical-shot spawn points shift 8 pixels times
            // player.direction; the sideways branch does not add this offset.
            if (Game1.player.onLeftWall || Game1.player.onRightWall)
            {
                wallOffset = new Vector2(8, 0) * Game1.player.direction;
            }

            Game1.player.faceCameraTimer = 250;
            Vector2 spawn = Vector2.Zero;
            Game1.playSoundCue("gun_triGun", Game1.Camera.Center);
            Game1.player.gunOutTimer = 200;
            Game1.player.muzzleFlashTimer = 200;
            if (Game1.player.gunDirection == 3)
            {
                if (Game1.player.direction == 1)
                    spawn = Game1.player.position + new Vector2(9 * 4, 130) + wallOffset;
                else
                    spawn = Game1.player.position + new Vector2(7 * 4, 130) + wallOffset;

                // Airborne recoil: each shot adds -2.5 to vertical velocity, but only while
                // velocity.Y is above -14. For example, -13 becomes -15.5, and further shots add
                // nothing until velocity.Y rises above -14 again.
                if (Game1.player.velocity.Y > -14 && !Game1.player.onGround)
                    Game1.player.velocity.Y += -2.5f;
            }
            else if (Game1.player.gunDirection == 1)
            {
                if (Game1.player.direction == 1)
                    spawn = Game1.player.position + new Vector2(7 * 4, -32) + wallOffset;
                else
                    spawn = Game1.player.position + new Vector2(9 * 4, -32) + wallOffset;
            }
            else
            {
                if (Game1.player.direction == 1)
                {
                    spawn = Game1.player.position + new Vector2(96, 36);
                }
                else
                {
                    spawn = Game1.player.position + new Vector2(-42, 36);
                }
                // This matches the 4-pixel bob that Draw applies on walk frames 1 and 5.
                if (Game1.player.frame == 1 || Game1.player.frame == 5)
                    spawn.Y += 4;
            }


            // The fan starts at -π + gunDirection·π/2 and steps by π/8 (22.5°) across half a turn.
            // For gunDirection 2 that runs from 0 to π; for gunDirection 1, from -π/2 to π/2. Each
            // angle becomes a speed-20 bullet through Game1.AngleToVector.
            float targetForce = -3.1415927f;
            float angle = targetForce + Game1.player.gunDirection * 1.5707964f;
            for (float angleToFire = angle; angleToFire <= angle + 3.1415927f; angleToFire += 0.3926991f)
                Game1.allProjectiles.Add(new Bullet_P_RegularXSmall(spawn, Game1.AngleToVector(angleToFire) * 20f));
            
            // Directions 1 and 4 each add one bullet with a fixed velocity, (20, 0) and (0, -20)
            // respectively.
            if (Game1.player.gunDirection == 1)
                Game1.allProjectiles.Add(new Bullet_P_RegularXSmall(spawn, new Vector2(20, 0))); 
            else if (Game1.player.gunDirection == 4)
                Game1.allProjectiles.Add(new Bullet_P_RegularXSmall(spawn, new Vector2(0, -20)));

            
            // The particles start at the same spawn point as the bullets.
            MakeParticles(spawn);

        }
    }
}
