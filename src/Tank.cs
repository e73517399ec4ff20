/*
 * Drives an enemy that patrols within Radius of StartPosition, or holds its ground, turns to face
 * the player and lobs shells whose launch speed depends on the horizontal distance to the player.
 * Update runs a small state machine over CurrentAnimation (moving, turn, fire) paced by the
 * inherited Timer in milliseconds. Meanwhile shootCoolDown counts down once per Update and gates
 * each shot. ProjectileCollision bounces every projectile upward except rail ones. Die scatters
 * collectibles, an explosion, a new SlimeGuard and a spray of giblets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Tank : Enemy
    {
        #region fields
        /// <summary>
        /// Counted in Updates, not milliseconds. It starts at 60–199, which staggers first shots,
        /// and is refilled to 100–179 after each shot.
        /// </summary>
        int shootCoolDown = Game1.RandomNumber.Next(60, 200);
        /// <summary>
        /// When true, the tank does not move in the moving state. It sits on frame 0 and turns on
        /// the spot to keep facing the player.
        /// </summary>
        public bool stationary = true;
        /// <summary>
        /// Member order matters: Draw uses (int)CurrentAnimation as the sprite-sheet row (fire 0,
        /// moving 1, turn 2), and the damage rows sit three rows lower.
        /// </summary>
        public enum Animations
        {
            fire,
            moving,
            turn
        }
        private Animations CurrentAnimation = Animations.moving;
        #endregion
        #region Initialize
        public Tank(Vector2 position)
        {
            Name = "Tank";
            Position = position;
            StartPosition = position;
            Velocity = new Vector2(1.5f, 0);
            Size = new Vector2(128, 128);
            // Depth falls between 66.000 and 66.999.
            Zdepth = 66f + (Game1.RandomNumber.Next(1000) / 1000f);
            Health = 80;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/Tank/tank-92x53");
        }
        #endregion

        /// <summary>
        /// Non-rail projectiles are sent straight up at 20 pixels per Update and moved 40 pixels up
        /// at once. Rail projectiles get no handling in this method, and Health is not changed
        /// here.
        /// </summary>
        public override void ProjectileCollision(Projectile projectile)
        {
            if (projectile is Bullet_P_Rail == false)
            {
                Game1.playSoundCue("bulletDeflect", Position);
                projectile.MakeParticles(Position, 0);
                projectile.Velocity = new Vector2(0, -20f);
                projectile.Position += projectile.Velocity * 2f;
            }
        }

        /// <summary>
        /// Contact deals 6 damage and knocks the player up and away from the tank. When the tank's
        /// X is beyond the player's X plus 32, the player is thrown left at (−10, −12); otherwise
        /// they are thrown right at (10, −12).
        /// </summary>
        public override void onCollision()
        {
            if (Position.X > Game1.player.position.X + 32)
            {
                Game1.player.DamagePlayer(6, new Vector2(-10, -12), 0);
            }
            else
            {
                Game1.player.DamagePlayer(6, new Vector2(10, -12), 0);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Below 40 Health, Next(20) > 17 passes only for 18 or 19, so about one Update in ten
            // emits a rising particle. It appears at a random point across the body's width, with
            // a depth 0.01–2.00 below the tank's.
            if (Health < 40 && Game1.RandomNumber.Next(20) > 17)
            {
                int r = Game1.RandomNumber.Next(100, 255);
                Vector2 explosionDisplace = Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), 0);
                Game1.particles.Add(new Particle(explosionDisplace, new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-8, -2)), 16, 16, 255f, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Zdepth + Game1.RandomNumber.Next(-200, 0) / 100f, 8));
            }
            if (shootCoolDown > 0)
                shootCoolDown--;

            if (CurrentAnimation == Animations.moving)
            {
                // Timer grows here only when the tank is moving, so for a stationary tank the
                // frame-advance block below gets no time from this branch.
                if (!stationary)
                {
                    Position += Velocity;
                    Timer += gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    // A stationary tank holds frame 0 and fires as soon as the cooldown is spent
                    // and the player is on the side its velocity points to.
                    Frame = 0;
                    if (shootCoolDown < 1)
                    {

                        if ((Game1.player.position.X > Position.X && Velocity.X > 0) || (Game1.player.position.X < Position.X && Velocity.X < 0))
                        {
                            CurrentAnimation = Animations.fire;
                        }
                    }
                }
                // Frames 0–2 advance every 100 ms. Each completed cycle plays a sound and gives a
                // moving tank its chance to fire, using the same facing test as the stationary
                // branch.
                if (Timer > 100)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 2)
                    {
                        Game1.playSoundCue("blank055", Position);
                        Frame = 0;

                        if (shootCoolDown < 1 && ((Game1.player.position.X > Position.X && Velocity.X > 0) || (Game1.player.position.X < Position.X && Velocity.X < 0)))
                        {
                            CurrentAnimation = Animations.fire;
                        }
                    }
                }
            }
            else if (CurrentAnimation == Animations.turn)
            {
                // After 150 ms Frame goes from 0 to 1, which is immediately above 0. A turn
                // therefore lasts exactly one 150 ms step before moving resumes at frame 0.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 150)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 0)
                    {
                        Frame = 0;
                        CurrentAnimation = Animations.moving;
                    }
                }
            }
            else if (CurrentAnimation == Animations.fire)
            {
                // Frames advance every 70 ms. The shell is released on frame 3, and frame 6 ends
                // the shot, refills the cooldown and returns to moving.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 70)
                {
                    Timer = 0;
                    Frame++;

                    if (Frame == 3)
                    {
                        // Horizontal launch speed is the player's X offset divided by 50, and
                        // vertical speed starts at −7. Results strictly between −4 and 4 become
                        // ±6. Anything beyond ±15 is clamped to ±15 with −9, and anything beyond
                        // ±12 also uses −9. For example, 100 pixels right gives 2, then 6 and −7;
                        // 700 pixels gives 14 and −9; 1000 pixels gives 20, clamped to 15 and −9.
                        float vect = (Game1.player.position.X - Position.X) / 50f;

                        float vect1 = -7f;
                        if (vect > -4 && vect < 4)
                        {
                            if (vect > 0)
                            {
                                vect = 6f;
                            }
                            else
                            {
                                vect = -6f;
                            }
                        }

                        if (vect > 15)
                        {
                            vect = 15f;
                            vect1 = -9f;
                        }
                        if (vect < -15f)
                        {
                            vect = -15f;
                            vect1 = -9f;
                        }
                        if (vect > 12f || vect < -12f)
                            vect1 = -9f;

                        if ((Game1.player.position.X > Position.X && vect < 0) || (Game1.player.position.X < Position.X && vect > 0))
                        {
                            vect *= -1f;
                        }

                        Game1.playSoundCue("blank053", Position);
                        Game1.playSoundCue("blank056", Position);
                        // The shell spawns 40 pixels right of centre, or 40 pixels left when fired
                        // leftward. It is then pushed two Updates' worth along its velocity and
                        // given a depth 0.10–0.99 above the tank's.
                        Bullet_E_TankShell bullet = new Bullet_E_TankShell(Position + new Vector2(40, 0), new Vector2(vect, vect1));
                        if (vect < 0)
                            bullet.Position.X -= 80;
                        bullet.Zdepth = Zdepth + (Game1.RandomNumber.Next(10, 100) / 100f);
                        bullet.Position += (bullet.Velocity * 2);
                        Game1.allProjectiles.Add(bullet);
                    }

                    if (Frame > 5)
                    {
                        Frame = 0;
                        shootCoolDown = Game1.RandomNumber.Next(100, 180);
                        CurrentAnimation = Animations.moving;
                    }
                }
            }
            // Sprite mirroring follows the sign of Velocity.X, the same sign the facing tests
            // above rely on.
            if (Velocity.X > 0)
            {
                Se = SpriteEffects.None;
            }
            else
            {
                Se = SpriteEffects.FlipHorizontally;
            }

            // On leaving StartPosition ± Radius, X is clamped back onto the edge, Velocity is
            // reversed and the turn animation restarts.
            if (Position.X > StartPosition.X + Radius || Position.X < StartPosition.X - Radius)
            {
                if (Position.X > StartPosition.X + Radius)
                    Position.X = StartPosition.X + Radius;
                if (Position.X < StartPosition.X - Radius)
                    Position.X = StartPosition.X - Radius;

                Velocity *= -1;

                CurrentAnimation = Animations.turn;
                Frame = 0;
                Timer = 0;
            }

            // A stationary tank reverses whenever the player is behind it. Se is recomputed from
            // the new Velocity early in the next Update, before this test runs again, so the tank
            // does not flip back.
            if (stationary)
            {
                if ((Game1.player.position.X > Position.X && Se == SpriteEffects.FlipHorizontally) || Game1.player.position.X < Position.X && Se == SpriteEffects.None)
                {
                    Velocity *= -1;

                    CurrentAnimation = Animations.turn;
                    Frame = 0;
                    Timer = 0;
                }
            }
            // The inherited update runs last, after this tank's own state changes.
            base.Update(gameTime);
        }

        /// <summary>
        /// Death spawns 5 collectibles, an explosion offset 80 pixels up and left, and a SlimeGuard
        /// added to the current level's enemies at this Position. It also spawns fifteen giblets:
        /// the first three start at the centre with smoke and a strong launch, and the other twelve
        /// start at random points within the body with a weaker upward speed of 3.1 to 4.0.
        /// </summary>
        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_Normal(Position - new Vector2(80)));
            Game1.playSoundCue("bot_sweeperDestroyed", Position);
            Game1.CurrentLevel.Enemies.Add(new SlimeGuard(Position));
            // Velocity comes from Next(-100,100)/10 and Next(-150,-70)/10, giving −10.0 to 9.9
            // sideways and 7.1 to 15.0 upward.
            Giblet gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f), 64, 64, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 176);
            gib.causeSmoke = 30;
            // A sideways speed below 6 in size (its square under 36) is pushed 6 further outward:
            // −2.5 becomes −8.5 and 0 becomes 6. The next two pieces apply the same rule.
            if (gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                    gib.velocity.X -= 6;
                else
                    gib.velocity.X += 6;
            }
            Game1.giblets.Add(gib);

            gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 177);
            gib.causeSmoke = 30;
            if (gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                    gib.velocity.X -= 6;
                else
                    gib.velocity.X += 6;
            }
            Game1.giblets.Add(gib);

            gib = new Giblet(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-150, -70) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 178);
            gib.causeSmoke = 30;
            if (gib.velocity.X * gib.velocity.X < 36)
            {
                if (gib.velocity.X < 0)
                    gib.velocity.X -= 6;
                else
                    gib.velocity.X += 6;
            }
            Game1.giblets.Add(gib);

            // These pieces start anywhere within Size around Position and skip the minimum
            // sideways speed, so some of them fall nearly straight.
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 179));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 180));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 56, 56, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 181));

            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 182));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 36, 36, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 183));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 184));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 28, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 185));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 44, 44, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 186));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 44, 44, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 187));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 16, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 188));

            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 189));
            Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-(int)Size.X / 2, (int)Size.X / 2), Game1.RandomNumber.Next(-(int)Size.Y / 2, (int)Size.Y / 2)), new Vector2(Game1.RandomNumber.Next(-100, 100) / 10f, Game1.RandomNumber.Next(-40, -30) / 10f), 48, 48, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(1000) / 1000f), 189));
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frames are 92×53, and the row is the animation index, moved down three rows while
            // DamageTimer is positive. Origin 46,27 roughly centres the frame, scale 4 gives
            // 368×212 on screen drawn 36 pixels higher, and Se mirrors it.
            if(DamageTimer > 0)
                spriteBatch.Draw(Sprite, Position + new Vector2(0, -36), new Rectangle(Frame * 92, 53 * 3 + (int)CurrentAnimation * 53, 92, 53), Color.White, 0f, new Vector2(46, 27), 4f, Se, Zdepth);
            else
                spriteBatch.Draw(Sprite, Position + new Vector2(0, -36), new Rectangle(Frame * 92, 53 * (int)CurrentAnimation, 92, 53), Color.White, 0f, new Vector2(46, 27), 4f, Se, Zdepth);
        }


        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Always draws frame 0 of row 0, unmirrored, at the given position with the same
            // offset, origin and scale as Draw.
            spriteBatch.Draw(Sprite, position + new Vector2(0, -36), new Rectangle(0 * 92, 53 * 0 + (int)0 * 53, 92, 53), Color.White, 0f, new Vector2(46, 27), 4f, SpriteEffects.None, Zdepth);
        }
        
    }
}
