/*
 * Runs a player rocket that speeds up along its path, leaves a jetpack particle trail, and
 * explodes on contact with T-bar platforms. Position is not changed here, and base.Update runs
 * last. Killing the rocket spawns particles and a damaging nova explosion, then plays the frag
 * grenade sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    class Bullet_P_Rocket : Projectile
    {
        public Bullet_P_Rocket(Vector2 position, Vector2 velocity)
        {
            Position = position;
            Velocity = velocity;
            Sprite = Game1.content.Load<Texture2D>("Sprites/Guns/RocketLauncher/missile-16x15-4");
            // Next(100) gives 0 to 99, so the depth falls in (65, 66].
            Zdepth = 66 - (Game1.RandomNumber.Next(100) / 100f);
            Power = 15;
        }

        public override void KillProjectile(int x, int y)
        {
            MakeParticles(Position, 0);
            // The explosion is placed one velocity step behind the rocket's current position.
            Game1.explosions.Add(new Explosion_NovaM_PlusDamage(Position - Velocity));
            Game1.playSoundCue("explosion_grenadeFrag", Position);
            Alive = false;
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The frame advances after more than 55 ms, cycling 0 to 3.
            if (Timer > 55f)
            {
                Timer = 0;
                Frame = Frame + 1;
                if (Frame > 3)
                {
                    Frame = 0;
                }
            }

            // Each nonzero component grows by 0.5 in the direction of its sign while its size is
            // under 20, so 19.8 becomes 20.3 and then stays there. A zero component stays zero, so
            // a straight shot stays straight.
            if (Velocity.X > 0 && Velocity.X < 20)
            {
                Velocity.X += 0.5f;
            }

            if (Velocity.X < 0 && Velocity.X > -20)
            {
                Velocity.X -= 0.5f;
            }

            if (Velocity.Y > 0 && Velocity.Y < 20)
            {
                Velocity.Y += 0.5f;
            }

            if (Velocity.Y < 0 && Velocity.Y > -20)
            {
                Velocity.Y -= 0.5f;
            }

            // One particle per update, moving backward at a third of the rocket's speed.
            Game1.particles.Add(new Particle(Position, Velocity * -1 / 3, 16, 16, Game1.RandomNumber.Next(33, 400), Color.White, Game1.RandomNumber.Next(4, 7), "jetpack", Game1.RandomNumber.Next(66, 81)+0.03f, 20));


            // A 16x16 box centred on the rocket, tested against each T-bar platform's full Size.
            Rectangle rect = new Rectangle((int)Position.X - 8, (int)Position.Y - 8, 16, 16);

            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                if (Game1.CurrentLevel.LevelObjects[i] is TBarPlatform)
                {
                    Rectangle objRect = new Rectangle((int)(Game1.CurrentLevel.LevelObjects[i].Position.X), (int)(Game1.CurrentLevel.LevelObjects[i].Position.Y), (int)(Game1.CurrentLevel.LevelObjects[i].Size.X), (int)(Game1.CurrentLevel.LevelObjects[i].Size.Y));

                    if (objRect.Intersects(rect))
                    {
                        // The loop keeps going after a hit, and base.Update still runs afterward.
                        KillProjectile((int)(Position.X), (int)(Position.Y));
                    }
                }
            }

            base.Update(gameTime);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            SpriteEffects effect = SpriteEffects.None;

            float rotation = 0f;

            // A quarter turn is used when vertical speed dominates, found by comparing squares.
            if (Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                rotation = 1.570f;
            }

            if (Velocity.X < 0)
            {
                effect = SpriteEffects.FlipHorizontally;
            }

            // When travel is mostly upward, the mirror is cleared so the sprite turned by the
            // negative quarter turn below is not flipped. Mostly downward travel keeps the X-based
            // flip.
            if (Velocity.Y < 0 && Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                effect = SpriteEffects.None;
            }

            // Mostly upward travel overrides the rotation above with a quarter turn the other way.
            if (Velocity.Y < 0 && Velocity.Y * Velocity.Y > Velocity.X * Velocity.X)
            {
                rotation = -MathHelper.PiOver2;
            }


            // Draws the 16x15 frame around origin (8, 8) at scale 4.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 16, 0, 16, 15), new Color(255, 255, 255), rotation, new Vector2(8, 8), 4f, effect, Zdepth);
        }
    }
}
