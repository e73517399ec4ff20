/*
 * Runs two ground enemies, each driven once per game update by Update, which adds elapsed
 * milliseconds to Timer to step animation frames and adds new bullets to Game1.allProjectiles.
 * FloorCanon waits a random number of updates, fires one bullet, and faces the player just before
 * its next shot. SineWaveTripod switches between walking, turning and shooting: it patrols within
 * Radius of StartPosition and fires six-shot volleys when the player is close and in front of it.
 * Die on each spawns collectibles, an explosion, a sound and falling giblets. Draw reads Frame,
 * direction and the damage or animation state that Update leaves behind.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Threading;

#endregion

namespace SYSAZA
{
    #region FLOORCANON
    public class FloorCanon : Enemy
    {
        #region fields
        /// <summary>
        /// Set when waitTimer runs out and cleared at the end of the firing animation; while it is
        /// true Frame advances every 100 ms.
        /// </summary>
        public bool shoot = false;
        int shotTimes = 0;
        /// <summary>
        /// Counted in Update calls, not milliseconds; Next(100, 160) gives 100 to 159 updates
        /// between shots.
        /// </summary>
        public int waitTimer = Game1.RandomNumber.Next(100, 160);
        int wtimer = 180;
        #endregion
        #region constructor
        public FloorCanon(Vector2 position)
        {
            Name = "FloorCanon";
            Position = position;
            StartPosition = position;
            Size.X = 64;
            Size.Y = 48;
            // Spreads enemies across depth: a whole offset of 0 to 9 plus a fraction of 0.00 to
            // 0.99, so overlapping cannons rarely share a layer.
            Zdepth = Constants.ENEMY + Game1.RandomNumber.Next(10) + Game1.RandomNumber.Next(100) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/FloorCanon/floor-cannon-36x26-4");

            Health = 10;
            // Velocity.X acts as a mode rather than a speed. Its integer value picks the sprite
            // row in Draw and the bullet arc in Update: 1 gives a flat shot, 0 gives a steep one.
            Velocity.X = 1;
            // Pixel offset down to the damaged rows of the sheet. Rows are 26 px tall, so 52 skips
            // two rows: with Velocity.X = 1 the normal row starts at y=26 and the damaged one at
            // y=78.
            DamageHeight = 52;
            direction = -1;
        }
        #endregion
        #region methods
        /// <summary>
        /// Knocks the player away from the cannon. If the cannon is more than 32 px right of the
        /// player, the push is left (-10), otherwise right (+10); both push up by 12 and deal 2
        /// damage.
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Checked first so projectiles pass through once health has run out, instead of being
            // consumed again.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage",Position);
                // Makes Draw use the damaged rows for as long as DamageTimer stays positive.
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            //shoot
            //direction and where to shoot
            if (waitTimer > 0)
            {
                // Counts down once per call no matter how much time elapsed, so the wait depends
                // on the update rate.
                waitTimer--;
                if (waitTimer <= 0 && shoot == false)
                {
                    shoot = true;
                    // Resetting Timer makes the first frame step wait a full 100 ms after the wait
                    // ends.
                    Timer = 0;
                }
            }
            // One firing cycle: frame 1 fires, frame 2 is shown, and reaching frame 3 ends the
            // cycle. Frame is reset to 0 in the same update, so column 3 is never drawn.
            if (shoot == true && Timer > 100)
            {
                Timer = 0;
                ++Frame;

                if (Frame == 1)
                {
                    Game1.playSoundCue("floorCanon",Position);
                    // Mode 0 launches at (9·direction, -9), a high arc. Any other mode launches at
                    // (9·direction, -2), almost level.
                    if ((int)Velocity.X == 0)
                    {

                        Bullet_E_FloorCanon p = new Bullet_E_FloorCanon(Position + new Vector2(0, 0), new Vector2(9 * direction, -9));
                        // Pushes the bullet 0.10 to 0.99 depth units below the cannon's own
                        // Zdepth.
                        p.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100f;
                        Game1.allProjectiles.Add(p);
                        
                    }
                    else
                    {

                        Bullet_E_FloorCanon p = new Bullet_E_FloorCanon(Position + new Vector2(0, 0), new Vector2(9 * direction, -2));
                        p.Zdepth = Zdepth - Game1.RandomNumber.Next(10, 100) / 100f;
                        Game1.allProjectiles.Add(p);
                        

                    }
                }
                else if (Frame == 3)
                {
                    Frame = 0;
                    shoot = false;
                    // Starts the next wait with a new random delay, the same way the field
                    // initializer does.
                    waitTimer = Game1.RandomNumber.Next(100, 160);
                }
            }
            // Aiming happens only while waitTimer is 101 to 104, after this update's decrement.
            // The facing chosen here stays fixed through the shot about 100 updates later. If the
            // random wait starts at 100 or 101, the window is skipped and the old direction is
            // kept.
            if (waitTimer > 100 && waitTimer < 105)
            {
                if (Game1.player.position.X > Position.X)
                    direction = 1;
                else
                    direction = -1;
            }
            base.Update(gameTime);

        }
        public override void Die()
        {
            // Drops 5 collectibles at the wreck before clearing Alive.
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeFrag",Position);

            // Ten giblets with set sizes, horizontal speeds centred near zero and negative Y
            // speeds (-9 to -5), so the pieces burst upward. Next's upper bound is exclusive.
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-10, 10), Game1.RandomNumber.Next(-7, -5)), 32, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 90));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 0), Game1.RandomNumber.Next(-8, -5)), 32, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 91));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(0, 7), Game1.RandomNumber.Next(-7, -5)), 20, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 92));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-6, 6), Game1.RandomNumber.Next(-7, -5)), 16, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 93));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-8, -5)), 36, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 94));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-8, 8), Game1.RandomNumber.Next(-9, -6)), 28, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 95));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -5)), 32, 12, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 96));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-9, -5)), 28, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 97));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -4)), 28, 20, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 98));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0, 0), new Vector2(Game1.RandomNumber.Next(-7, 7), Game1.RandomNumber.Next(-9, -4)), 24, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 99));
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Source column is Frame·36 and the row is Velocity.X·26, plus DamageHeight while
            // damaged. The frame is scaled 4× about origin (26,20).
            if (direction == -1)
            {
                if (DamageTimer > 0)
                    spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 36, DamageHeight + (int)Velocity.X * 26, 36, 26), Color.White, 0,
                           new Vector2(26, 20), 4, SpriteEffects.None, Zdepth);
                else
                    spriteBatch.Draw(Sprite, Position, new Rectangle(Frame * 36, (int)Velocity.X * 26, 36, 26), Color.White, 0,
                           new Vector2(26, 20), 4, SpriteEffects.None, Zdepth);
            }
            else
            {
                // Facing right flips the frame and draws it 68 px further right. The origin is
                // off-centre in the 36 px frame, so without this the flipped image would shift.
                if (DamageTimer > 0)
                    spriteBatch.Draw(Sprite, Position + new Vector2(68, 0), new Rectangle(Frame * 36, DamageHeight + (int)Velocity.X * 26, 36, 26), Color.White, 0,
                           new Vector2(26, 20), 4, SpriteEffects.FlipHorizontally, Zdepth);
                else
                    spriteBatch.Draw(Sprite, Position + new Vector2(68, 0), new Rectangle(Frame * 36, (int)Velocity.X * 26, 36, 26), Color.White, 0,
                           new Vector2(26, 20), 4, SpriteEffects.FlipHorizontally, Zdepth);
            }
        }
        /// <summary>
        /// Draws the first frame, unflipped, at a position the caller gives, ignoring the current
        /// animation and damage state.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 36, 26), Color.White, 0,
                    new Vector2(26, 20), 4, SpriteEffects.None, Zdepth);
        }
        #endregion

    }
    #endregion
    #region SINEWAVETRIPOD
    public class SineWaveTripod : Enemy
    {
        #region fields
        Texture2D muzzleFlash;
        /// <summary>
        /// muzzleTimer is -1 when no flash is showing, otherwise the milliseconds since the last
        /// shot. shootTimer counts firing cycles in the current volley. shootWait is a cooldown in
        /// milliseconds that blocks starting a volley or turning toward the player.
        /// </summary>
        int muzzleTimer = -1, shootTimer = 0, shootWait = 0;
        /// <summary>
        /// Declaration order matters: Draw casts the value to int as the sprite row, so shoot is
        /// row 0, turn row 1 and walk row 2, each 46 px tall.
        /// </summary>
        enum Animations { shoot, turn, walk };
        Animations CurrentAnimation = Animations.walk;
        #endregion
        #region constructor
        public SineWaveTripod(Vector2 position)
        {
            Name = "SineWaveTripod";
            Position = position;
            Size.X = 100;
            Size.Y = 128;
            // Adds a fixed 4 plus 0.00 to 9.99 to the enemy depth base, so tripods stack
            // differently from one another.
            Zdepth = Constants.ENEMY + 4 + (Game1.RandomNumber.Next(1000) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/SineWaveTripod/tripod-41x46-shoot-turn-walk");
            muzzleFlash = Game1.content.Load<Texture2D>("Sprites/Bosses/SlimeMech/blast-22x20");
            StartPosition = position;
            direction = 1;
            Se = SpriteEffects.None;
            Health = 30;

        }
        #endregion
        #region methods
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
                Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
            else
                Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Only rail bullets hurt it: each takes 20, so its 30 health falls to zero or below on
            // the second hit.
            if (projectile is Bullet_P_Rail)
                Health -= 20;
            else
            {
                Game1.playSoundCue("bulletDeflect", Position);
                // Any other projectile is deflected instead. It is stepped forward once, sparks
                // are made, and it is sent straight up at 20 per step. It is then moved two more
                // steps up, away from the body.
                projectile.Position += projectile.Velocity;
                projectile.MakeParticles(Position, 0);
                projectile.Velocity = new Vector2(0, -20);
                projectile.Position += projectile.Velocity * 2;
            }

        }
        public override void Update(GameTime gameTime)
        {
            if (shootWait > 0)
                shootWait -= gameTime.ElapsedGameTime.Milliseconds;
            if (muzzleTimer > -1)
                muzzleTimer += gameTime.ElapsedGameTime.Milliseconds;
            // The flash has five 80 ms frames (muzzleTimer/80 gives 0 to 4). It is cleared after
            // 360 ms.
            if (muzzleTimer > 80 * 4 + 40)
                muzzleTimer = -1;
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (CurrentAnimation == Animations.shoot)
            {
                if (Timer > 140)
                {
                    Timer = 0;
                    Frame++;
                    // Frame 3 is the firing frame, and only the first six cycles of a volley
                    // shoot. Even cycles (0, 2, 4) fire the sine variant and odd ones the other
                    // kind.
                    if (Frame == 3)
                    {
                        if (shootTimer < 6)
                        {
                            muzzleTimer = 0;
                            bool isSine = false;
                            if (shootTimer % 2 == 0)
                                isSine = true;
                            Game1.playSoundCue("blank035", Position);

                            if (direction == 1)
                                Game1.allProjectiles.Add(new Bullet_E_TripodSine(Position+new Vector2(direction*48,-32), 2, isSine));
                            else
                                Game1.allProjectiles.Add(new Bullet_E_TripodSine(Position+new Vector2(direction*48,-32), 4, isSine));
                        }
                    }
                    else if (Frame > 3)
                    {
                        Frame = 0;
                        shootTimer++;
                        // Cycles 6 to 9 set Frame to 3 directly. The next tick raises it to 4, so
                        // the firing branch is skipped and the tripod holds its firing pose for
                        // four 140 ms ticks.
                        if (shootTimer >= 6)
                        {
                            if (shootTimer < 10)
                                Frame = 3;
                            else
                            {
                                Frame = 0;
                                // The volley ends with a 4000 ms cooldown. Because shootWait was
                                // just set, the condition below is false and the else branch
                                // returns the tripod to walking.
                                shootWait = 4000;
                                if (shootWait < 1 && Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100 &&
                                    (Game1.player.position.X > Position.X - 600 && Game1.player.position.X < Position.X && direction == -1 ||
                                     Game1.player.position.X < Position.X + 600 && Game1.player.position.X > Position.X && direction == 1))
                                {
                                    shootTimer = 0;
                                    
                                }
                                else
                                {
                                    shootTimer = 0;
                                    CurrentAnimation = Animations.walk;
                                }
                            }
                           
                        }
                        
                    }
                }
            }
             else if (CurrentAnimation == Animations.turn)
            {
                if (Timer > 80)
                {
                    Timer = 0;
                    Frame++;
                    // A turn plays frames 0 and 1 at 80 ms each, then flips direction and resumes
                    // walking.
                    if (Frame > 1)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.walk;
                        direction *= -1;
                    }
                }
            }
            else if (CurrentAnimation == Animations.walk)
            {
                // Walks 1 px per update, so speed depends on the update rate, not on elapsed time.
                Position.X += direction;
                
                if (Timer > 60)
                {
                    Timer = 0;
                    // A footstep sound plays when leaving frames 2 and 3. Frame is reset after
                    // passing 3, so it is never 4 here.
                    if (Frame == 4 || Frame == 3 || Frame == 2)
                        Game1.playSoundCue("blank041", Position);

                    Frame++;
                    if (Frame > 3)
                    {
                        Frame = 0;
                        // Checked only when a walk cycle ends. With the cooldown over and the
                        // player within 100 px vertically, a player up to 600 px ahead starts a
                        // volley. Through the else-if, which pairs with the inner if, a player up
                        // to 600 px behind starts a turn.
                        if (shootWait < 1 && Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)

                            if (Game1.player.position.X > Position.X - 600 && Game1.player.position.X < Position.X && direction == -1 ||
                                Game1.player.position.X < Position.X + 600 && Game1.player.position.X > Position.X && direction == 1)
                        {
                            CurrentAnimation = Animations.shoot;

                        }
                        else if (shootWait < 1 && Game1.player.position.Y > Position.Y - 100 && Game1.player.position.Y < Position.Y + 100)
                            if (Game1.player.position.X > Position.X - 600 && Game1.player.position.X < Position.X && direction == 1 ||
                                Game1.player.position.X < Position.X + 600 && Game1.player.position.X > Position.X && direction == -1)
                            {
                                CurrentAnimation = Animations.turn;
                                Frame = 0;
                                Timer = 0;
                            }
                    }
                }
                //TurnAround
                if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
                {
                    CurrentAnimation = Animations.turn;
                    Frame = 0;
                    Timer = 0;
                    shootWait = 1000;
                }
            }
            // Recomputed every update so the flip always matches direction, including right after
            // a turn.
            Se = SpriteEffects.None;
            if (direction == -1)
                Se = SpriteEffects.FlipHorizontally;
            base.Update(gameTime);

        }
        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova",Position);

            for (int i = 0; i < 10; i++)
            {

                // Ten 32×32 giblets placed at random within the body's box. Their horizontal
                // speeds run from -10 to 9.9 and their vertical speeds from -7 to -3.1, so all of
                // them move upward.
                Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next((int)-Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next((int)-Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-70, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 300+i));
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Position is cut to whole pixels before drawing. The source column is Frame·41 and
            // the row comes from CurrentAnimation.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 41, (int)CurrentAnimation * 46, 41, 46), Color.White, 0,
                           new Vector2(21, 26), 4, Se, Zdepth);
            if (direction == -1)
            {
                // The flash frame is muzzleTimer/80 times 22 px. When facing left it is flipped
                // and placed 128 px to the left of the body.
                if (muzzleTimer > -1)
                {
                    spriteBatch.Draw(muzzleFlash, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-128, -36), new Rectangle((muzzleTimer / 80) * 22, 0, 22, 20), Color.White, 0,
                               new Vector2(0, 10), 4, Se, Zdepth + 1);
                }

            }
            else
                if (muzzleTimer > -1)
                {
                    // When facing right the flash sits 48 px ahead of the body, at the same
                    // forward offset used to spawn the bullet.
                    spriteBatch.Draw(muzzleFlash, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(direction * 48, -36), new Rectangle((muzzleTimer / 80) * 22, 0, 22, 20), Color.White, 0,
                               new Vector2(0, 10), 4, Se, Zdepth+1);
                }
        }
        /// <summary>
        /// Draws the first walk-sheet frame at the given position with no flip, ignoring the
        /// current animation and muzzle state.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 41, 46), Color.White, 0,
                           new Vector2(21, 26), 4, SpriteEffects.None, Zdepth);
        }
        #endregion
    }
    #endregion
}
