/*
 * An enemy that drifts around its start point. When the player passes beneath it, it runs a
 * warning, a priming phase and a laser burst, then returns to drifting. Update is a state machine
 * on CurrentAnimation: Timer accumulates elapsed milliseconds, and Frame serves as both the
 * animation frame and the step counter for each state. Only the moving state applies velocity, a
 * sinking pull and tile collision against the level grid, while the shoot state spawns laser
 * bullets on every update once its frame passes 1. Projectiles striking from above deal damage,
 * most others are turned aside horizontally, and Draw picks the sprite row from the state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class JellyFish : Enemy
    {
        /// <summary>
        /// Current state. Its integer value is also the sprite sheet row that Draw reads, at 28
        /// pixels per row.
        /// </summary>
        public Animations CurrentAnimation;
        /// <summary>
        /// Order matters: each member's value selects a sprite row, so inserting or reordering
        /// members changes which frames are drawn.
        /// </summary>
        public enum Animations
        {
            moving,
            warning,
            prep,
            shoot,

        }

        /// <summary>
        /// Orb drawn just behind the body while in the shoot state, flickering on and off.
        /// </summary>
        private Texture2D greenCircle;
        /// <summary>
        /// Beam texture, one pixel tall, stretched 700 times vertically while firing.
        /// </summary>
        private Texture2D laser;
        public Texture2D laserLight1;
        public Texture2D laserLight2;

        public JellyFish(Vector2 position)
            : base()
        {
            Name = "JellyFish";
            Position = position;
            StartPosition = position;
            Size = new Vector2(64, 64);
            Zdepth = 60 + (float)Game1.RandomNumber.Next(1000) / 100;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/JellyFish/jellyfish-25x28-moving-warning-gunPrime-shootSpin");

            greenCircle = Game1.content.Load<Texture2D>("Sprites/Enemies/JellyFish/jellyBoltFlickerOrb-25x25");
            laser = Game1.content.Load<Texture2D>("Sprites/Enemies/JellyFish/jellyBoltBase-13x1");
            laserLight1 = Game1.content.Load<Texture2D>("Sprites/Enemies/JellyFish/jellyBolt-lightoverlay1-7x1");
            laserLight2 = Game1.content.Load<Texture2D>("Sprites/Enemies/JellyFish/jellyBolt-lightoverlay2-15x1");
            StartPosition = position;
            Health = 20;
        }

        /// <summary>
        /// Ten points of contact damage, with knockback pointing away from the jellyfish's side of
        /// the player's position plus 32.
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(10, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(10, new Vector2(10, -12), 0);

            }
        }

        public override void ProjectileCollision(Projectile projectile)
        {
            // A hit counts when the jellyfish has health, the projectile is not rising faster than
            // 3 pixels per update, and the projectile is above Position.Y + 16, meaning it strikes
            // the top. A Bullet_P_Rail always counts, even when no health is left.
            if ((Health > 0 && projectile.Velocity.Y > -3 && projectile.Position.Y < Position.Y + 16) || projectile is Bullet_P_Rail)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.KillProjectile(0, 0);
            }
            else
            {
                // Any other projectile with vertical speed becomes a horizontal shot at speed 20
                // moving away from the centre, and is moved one step at once. Projectiles already
                // moving purely horizontally pass through unchanged.
                if (projectile.Velocity.Y != 0)
                {
                    if (projectile.Position.X > Position.X)
                        projectile.Velocity.X = -20;
                    else
                        projectile.Velocity.X = 20;
                    projectile.Velocity.Y = 0;
                    projectile.Position += projectile.Velocity;
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Each state resets Timer to 0 at its own threshold, so each state's pace comes from
            // its threshold: 200 ms while moving, 70 ms in warning and prep, 90 ms while shooting.
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            if (CurrentAnimation == Animations.moving)
            {
                // Every 200 ms tick advances Frame. Past frame 5, Frame wraps to 0 only when the
                // jellyfish is below its start height (larger Y); otherwise it stays on 5, and no
                // new push is chosen until it sinks.
                if (Timer > 200)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 5)
                    {
                        if (Position.Y > StartPosition.Y)
                            Frame = 0;
                        else
                            Frame = 5;

                    }
                    // Frame 1 is when a new push is chosen, with magnitude 8 and a random angle in
                    // degrees. The angle is limited to -60 to -1 when the jellyfish is right of
                    // StartPosition.X + Radius, 0 to 59 when it is left of StartPosition.X -
                    // Radius, and -60 to 59 otherwise. Next's upper bound is exclusive.
                    if (Frame == 1)
                    {
                        if (Position.X > StartPosition.X + Radius)
                        {
                            if (Position.Y > StartPosition.Y)
                                Velocity = AngleToVector(MathHelper.ToRadians(Game1.RandomNumber.Next(-60, 0))) * 8;
                            else
                                Velocity = AngleToVector(MathHelper.ToRadians(Game1.RandomNumber.Next(-60, 0))) * 8;
                        }
                        else if (Position.X < StartPosition.X - Radius)
                        {
                            if (Position.Y > StartPosition.Y)
                                Velocity = AngleToVector(MathHelper.ToRadians(Game1.RandomNumber.Next(0, 60))) * 8;
                            else
                                Velocity = AngleToVector(MathHelper.ToRadians(Game1.RandomNumber.Next(0, 60))) * 8;
                        }
                        else
                            Velocity = AngleToVector(MathHelper.ToRadians(Game1.RandomNumber.Next(-60, 60))) * 8;
                    }
                }
                //Floating
                if (Velocity.X > 0 || Velocity.X < 0)
                    Velocity.X *= .9f;
                // Horizontal speed loses 10% per update and snaps to zero inside ±0.2. Starting
                // from 8, this takes 36 updates, since 8 × 0.9^36 ≈ 0.18.
                if (Velocity.X > -.2f && Velocity.X < .2f)
                    Velocity.X = 0;

                // Vertical speed gains 0.2 per update until it reaches 3, so an upward push turns
                // into a slow sink.
                if (Velocity.Y < 3)
                    Velocity.Y += .2f;

                // Y is moved and resolved before X, so each axis is pushed out of tiles
                // separately.
                Position.Y += Velocity.Y;
                // GetLength(0) is the row count, indexed by i (the y tile), and GetLength(1) is
                // the column count. That is why xSize clamps bottomTile and ySize clamps
                // rightTile.
                int xSize = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int ySize = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                // The scan covers a 3 by 3 block of tiles around the centre tile. rightTile and
                // bottomTile are exclusive bounds, clamped at 0 below and at the grid size above.
                int leftTile = (int)(Position.X / Game1.TileSize) - 1;
                int rightTile = (int)(Position.X / Game1.TileSize) + 2;
                int topTile = (int)(Position.Y / Game1.TileSize) - 1;
                int bottomTile = (int)(Position.Y / Game1.TileSize) + 2;

                if (leftTile < 0)
                    leftTile = 0;
                if (rightTile > ySize)
                    rightTile = ySize;
                if (topTile < 0)
                    topTile = 0;
                if (bottomTile > xSize)
                    bottomTile = xSize;


                Rectangle myCollisionBox = new Rectangle((int)Position.X - (int)Size.X / 2,
                                               (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                for (int i = topTile; i < bottomTile; i++)
                {
                    for (int j = leftTile; j < rightTile; j++)
                    {

                        // Tile values 1, 5 and 6 are treated as solid here.
                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                        {
                            Rectangle tileRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);

                            if (myCollisionBox.Intersects(tileRect))
                            {
                                // Only a ceiling hit is resolved: when the top of the box is below
                                // the tile's top edge, the jellyfish is placed just under the tile
                                // and its vertical speed is cleared. Floor contact is not pushed
                                // out here.
                                if (Position.Y - Size.Y / 2 > (i) * Game1.TileSize)
                                {
                                    Velocity.Y = 0;

                                    //Y Position
                                    Position.Y = (i) * Game1.TileSize + Game1.TileSize + Size.Y / 2;
                                }
                            }
                        }
                    }
                }

                // The tile window computed before this horizontal step is reused for the X pass.
                Position.X += Velocity.X;
                myCollisionBox = new Rectangle((int)Position.X - (int)Size.X / 2,
                                                            (int)Position.Y - (int)Size.Y / 2, (int)Size.X, (int)Size.Y);

                for (int i = topTile; i < bottomTile; i++)
                {
                    for (int j = leftTile; j < rightTile; j++)
                    {

                        if (Game1.CurrentLevel.Grid_Collision[i, j] == 1 || Game1.CurrentLevel.Grid_Collision[i, j] == 5 || Game1.CurrentLevel.Grid_Collision[i, j] == 6)
                        {
                            Rectangle tileRect = new Rectangle(j * Game1.TileSize, i * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (myCollisionBox.Intersects(tileRect))
                            {
                                // The jellyfish is pushed out to the right of the tile when its
                                // centre is right of the tile's left edge, and to the left
                                // otherwise. Either way its horizontal speed is cancelled.
                                if (Position.X > j * Game1.TileSize)
                                {

                                    Position.X = (j * Game1.TileSize) + Game1.TileSize + (Size.X / 2);
                                    Velocity.X = 0;
                                }
                                else
                                {
                                    Position.X = (j * Game1.TileSize) - (Size.X / 2);
                                    Velocity.X = 0;
                                }
                            }
                        }
                    }
                }

                // The camera bounds are in 64-pixel units. When the jellyfish is more than 128
                // pixels above the bottom bound, a solid tile two rows below its centre restarts
                // the cycle; nearer or past the bound, the cycle always restarts. Frame 0 with
                // Timer at 190 makes the next tick come in just over 10 ms, moving to Frame 1,
                // which picks a fresh push.
                if (Position.Y < Game1.CurrentLevel.cameraBoundsHeightStart * 64 + Game1.CurrentLevel.cameraBoundsHeight * 64 - 128)
                {
                    if (Game1.CurrentLevel.Grid_Collision[(int)Position.Y / 64 + 2, (int)Position.X / 64] == 1)
                    {
                        Frame = 0;
                        Timer = 190;
                    }
                }
                else
                {
                    Frame = 0;
                    Timer = 190;
                }


                // The player triggers an attack when their position plus 32 lies within 64 pixels
                // horizontally of the jellyfish and they are below it.
                if (Game1.player.position.X + 32 > Position.X - 64
                 && Game1.player.position.X + 32 < Position.X + 64
                 && Game1.player.position.Y > Position.Y)
                {
                    CurrentAnimation = Animations.warning;
                    Frame = 0;
                    Timer = 0;
                }

                // When the jellyfish is more than 64 pixels below its start, Frame is forced to 0
                // on every update. Each 200 ms tick then lands on Frame 1 and picks another push.
                if (Position.Y > StartPosition.Y + 64)
                    Frame = 0;

            }


            else if (CurrentAnimation == Animations.warning)
            {
                // Seven 70 ms ticks advance Frame from 1 to 7, with a sound on frames 1, 3 and 5.
                // Then the prep state starts at Frame 0.
                if (Timer > 70)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 1 || Frame == 3 || Frame == 5)
                        Game1.playSoundCue("blank056", Position);

                    if (Frame > 6)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.prep;
                    }
                }
            }

            else if (CurrentAnimation == Animations.prep)
            {
                // Two ticks: Frame goes to 1, and on reaching 2 it resets to 0 and the shoot state
                // starts with a sound.
                if (Timer > 70)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 1)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.shoot;
                        Game1.playSoundCue("blank004", Position);
                    }
                }
            }

            else if (CurrentAnimation == Animations.shoot)
            {
                // Once Frame passes 1, a new laser bullet is added on every update rather than
                // every tick, with power 20, moving down at 20 per update. This matches when Draw
                // shows the beam.
                if (Frame > 1)
                {
                    Bullet_E_Laser blank = new Bullet_E_Laser(Position, new Vector2(0, 20));
                    blank.Power = 20;

                    Game1.allProjectiles.Add(blank);
                }

                // Frames advance every 90 ms, frame 1 plays the firing sound, and after frame 6
                // the jellyfish returns to drifting. So bullets are emitted during frames 2 to 6,
                // about five ticks.
                if (Timer > 90)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame == 1)
                        Game1.playSoundCue("enforcerBot_shooting", Position);

                    if (Frame > 6)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.moving;
                    }
                }
            }

            base.Update(gameTime);
        }

        public override void Die()
        {
            // Eight giblets all start at the centre, with the same speed ranges as the
            // helicopter's; only their final argument, 290 to 297, differs.
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);

            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 290));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 291));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 292));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 293));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 294));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 295));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 296));
            Game1.giblets.Add(new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-50, -30) / 10f), 32, 32, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(1000) / 1000f, 297));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The source x steps 25 pixels per frame and the source y 28 pixels per state row.
            // Origin (13,10) sits above the centre of the 28-pixel-tall frame.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 25, (int)CurrentAnimation * 28, 25, 28)),
                            Color.White, 0, new Vector2(13, 10), 4, SpriteEffects.None, Zdepth);


            if (CurrentAnimation == Animations.shoot)
            {
                // Next(10) > 2 is true for 7 of 10 values, so the orb is skipped on about 30% of
                // draws and appears to flicker.
                if (Game1.RandomNumber.Next(10) > 2)
                    spriteBatch.Draw(greenCircle, new Vector2((int)Position.X, (int)Position.Y + 12), new Rectangle?(new Rectangle(0, 0, 25, 25)),
                               Color.White, 0, new Vector2(13, 0), 4, SpriteEffects.None, Zdepth - 1);

                if (Frame > 1)
                {
                    // The 13x1 beam source is scaled by (4, 700), giving a column 52 pixels wide
                    // and 700 tall that starts 56 pixels below the centre. It is drawn for the
                    // same Frame > 1 range in which Update spawns bullets.
                    spriteBatch.Draw(laser, new Vector2((int)Position.X, (int)Position.Y + 56), new Rectangle?(new Rectangle(0, 0, 13, 1)),
                               Color.White, 0, new Vector2(7, 0), new Vector2(4, 700), SpriteEffects.None, Zdepth + 2);
                }


            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws frame 0 of the moving row at a position the caller gives, ignoring Position
            // and CurrentAnimation.
            spriteBatch.Draw(Sprite, position , new Rectangle?(new Rectangle(0, 0, 25, 28)),
                            Color.White, 0, new Vector2(13, 10), 4, SpriteEffects.None, Zdepth);
        }

    }
}
