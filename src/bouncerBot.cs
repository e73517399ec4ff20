/*
 * Hovering enemy that bobs vertically around its start point and turns to face the player. On a
 * random cooldown it plays a shooting animation that fires a bouncing bullet and recoils the bot
 * sideways. Update runs the thruster and body animations, the cooldown, a spring back to
 * StartPosition.X and the Radius box, and then calls base.Update. Projectile hits cost Health
 * while Health is above zero, and touching the player knocks the player back. Die scatters
 * collectibles, giblets and an explosion.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class BouncerBot : Enemy
    {
        /// <summary>
        /// Each value doubles as a sprite sheet row, 27 pixels tall: hover is row 0 and shoot is
        /// row 1.
        /// </summary>
        public enum Animation
        {
            hover,
            shoot
        }

        /// <summary>
        /// Counted down once per Update. Next(60, 120) gives 60 to 119 updates before the first
        /// shot.
        /// </summary>
        private int shootCoolDown = Game1.RandomNumber.Next(60, 120);
        private Texture2D thruster;
        private Animation currentAnimation = Animation.hover;
        private int thrusterTimer;
        public int thrusterFrame;

        public BouncerBot(Vector2 pos)
        {
            Name = "BouncerBot";
            Position = pos;
            StartPosition = pos;
            // The bot starts with vertical motion only. The Radius check in Update turns this into
            // an up-and-down bounce.
            Velocity = new Vector2(0, 3);
            Size = new Vector2(64, 64);
            Zdepth = Constants.ENEMY + (Game1.RandomNumber.Next(0, 100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Enemies/BouncerBot/bouncerBot-33x27");
            thruster = Game1.content.Load<Texture2D>("Sprites/Enemies/BouncerBot/thruster-13x13-3");

            Health = 30;
            DamageHeight = 0;
            direction = -1;
        }

        /// <summary>
        /// Compares the bot with a point 32 px right of player.position. A bot to the right of that
        /// point knocks the player left and up with (-10, -12); otherwise the knockback goes right
        /// and up. Either way the hit deals 2 damage.
        /// </summary>
        public override void onCollision()
        {
            if (Position.X> Game1.player.position.X+32)
                   Game1.player.DamagePlayer(2, new Vector2(-10, -12), 0);
               else
                    Game1.player.DamagePlayer(2, new Vector2(10, -12), 0);
        }
        public override void ProjectileCollision(Projectile projectile)
        {
            // Once Health is 0 or less, this method neither damages the bot nor kills the
            // projectile. For example, with Health 30, three hits of Power 12 leave 18, then 6,
            // then -6.
            if (Health > 0)
            {
                Game1.playSoundCue("hero_takeDamage", Position);
                // While DamageTimer is above zero, Draw uses the damage rows.
                DamageTimer = 60;
                Health -= projectile.Power;
                projectile.MakeParticles(Position, 0);
                projectile.KillProjectile(0, 0);
            }
        }
        public override void Update(GameTime gameTime)
        {
            thrusterTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (thrusterTimer > 80)
            {
                thrusterTimer = 0;
                thrusterFrame++;
                if (thrusterFrame > 2)
                    thrusterFrame = 0;
            }
            if (shootCoolDown > 0)
                shootCoolDown--;
            // When the cooldown runs out, the shoot animation restarts from frame 0 and a new wait
            // of 90 to 119 updates is drawn.
            if (shootCoolDown < 1)
            {
                Timer = 0;
                Frame = 0;
                currentAnimation = Animation.shoot;
                shootCoolDown = Game1.RandomNumber.Next(90, 120);
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            switch (currentAnimation)
            {
                case Animation.hover:
                    {
                        // Hover plays six frames, 0 to 5, advancing one each time more than 120 ms
                        // have built up.
                        if (Timer > 120)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 5)
                                Frame = 0;
                        }
                        break;
                    }
                case Animation.shoot:
                    {
                        if (Timer > 70)
                        {
                            Timer = 0;
                            Frame++;
                            if (Frame > 3)
                            {
                                Frame = 0;
                                currentAnimation = Animation.hover;
                            }
                            // Frame 2 is the firing frame. The bot recoils at speed 2 away from
                            // its facing side and spawns a bouncing bullet 64 px ahead and 19 px
                            // down. The bullet moves 6 or 7 px per update toward the facing side
                            // and 1 px up.
                            if (Frame == 2)
                            {
                                Velocity.X = 0;
                                Velocity.X = -2 * direction;
                                Game1.playSoundCue("blank074", Position);
                                Game1.allProjectiles.Add(new Bullet_E_Bouncing(Position + new Vector2(direction * 64, 19), new Vector2(direction * Game1.RandomNumber.Next(6, 8), -1)));
                            }
                        }
                        break;
                    }

            }
            Position += Velocity;
            // Pulls X back toward StartPosition.X by 0.2 per update, with speed capped at 2.
            // Example: after a recoil to -2 leaves the bot left of its start, Velocity.X goes
            // -1.8, -1.6 and so on until the bot heads back right.
            if (Position.X > StartPosition.X && Velocity.X > -2)
                Velocity.X -= .2f;
            else if (Position.X < StartPosition.X && Velocity.X < 2)
                Velocity.X += .2f;

            // Within 2 px of the start column, sideways motion stops and X snaps exactly to
            // StartPosition.X.
            if (Position.X > StartPosition.X - 2 && Position.X < StartPosition.X + 2)
            {
                Velocity.X = 0;
                Position.X = StartPosition.X;
            }

            // Leaving the box of half-width Radius around the start clamps the position to the box
            // edge and reverses the whole velocity. With Velocity.Y at 3, this bounces the bot
            // between StartPosition.Y - Radius and StartPosition.Y + Radius.
            if (Position.X > StartPosition.X + Radius ||
                Position.X < StartPosition.X - Radius ||
                Position.Y > StartPosition.Y + Radius ||
                Position.Y < StartPosition.Y - Radius)
            {
                if (Position.X > StartPosition.X + Radius)
                    Position.X = StartPosition.X + Radius;
                if (Position.X < StartPosition.X - Radius)
                    Position.X = StartPosition.X - Radius;
                if (Position.Y > StartPosition.Y + Radius)
                    Position.Y = StartPosition.Y + Radius;
                if (Position.Y < StartPosition.Y - Radius)
                    Position.Y = StartPosition.Y - Radius;
                Velocity *= -1;
            }

            //set direction
            if (Game1.player.position.X + 32 > Position.X)
            {
                direction = 1;
                Se = SpriteEffects.None;
            }
            else if (Game1.player.position.X + 32 < Position.X)
            {
                direction = -1;
                Se = SpriteEffects.FlipHorizontally;
            }
            base.Update(gameTime);


        }
        /// <summary>
        /// Pushes the bot out of solid tiles along one axis only: xy "x" moves X, and any other
        /// string moves Y. It scans from one tile before to one tile after the tile holding
        /// Position, with the range clamped to the grid.
        /// </summary>
        public void GridCollision(string xy)
        {
            int gridRows = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            int gridColumns = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            int xTileStartPoint = (int)(Position.X / Game1.TileSize) - 1;
            int xTileStopPoint = (int)(Position.X / Game1.TileSize) + 2;
            int yTileStartPoint = (int)(Position.Y / Game1.TileSize) - 1;
            int yTileStopPoint = (int)(Position.Y / Game1.TileSize) + 2;

            if (xTileStartPoint < 0)
                xTileStartPoint = 0;
            if (xTileStopPoint > gridColumns)
                xTileStopPoint = gridColumns;
            if (yTileStartPoint < 0)
                yTileStartPoint = 0;
            if (yTileStopPoint > gridRows)
                yTileStopPoint = gridRows;

            // The box is centred on Position and is 2*Size.X wide. Its height also comes from
            // Size.X.
            Rectangle heroRec = new Rectangle((int)Position.X - (int)Size.X, (int)Position.Y - (int)Size.Y,
                (int)(Size.X * 2), (int)(Size.X * 2));

            for (int r = yTileStartPoint; r < yTileStopPoint; r++)
                for (int c = xTileStartPoint; c < xTileStopPoint; c++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[r, c] == 1)
                    {
                        Rectangle tileBounds = new Rectangle(
                          (int)(c * Game1.TileSize),
                          (int)(r * Game1.TileSize),
                          Game1.TileSize,
                          Game1.TileSize);


                        if (heroRec.Intersects(tileBounds))
                        {

                            if (xy == "x")
                            {
                                // If Position lies right of the tile's left edge, the bot goes to
                                // the tile's right side, with its box edge exactly on the tile
                                // edge; otherwise it goes to the left side. In both cases that
                                // velocity component reverses.
                                if (Position.X > c * Game1.TileSize)
                                {
                                    Position.X = (int)(c * Game1.TileSize + Game1.TileSize + Size.X);
                                    Velocity.X *= -1;
                                }
                                else
                                {
                                    Position.X = (int)(c * Game1.TileSize - Size.X);
                                    Velocity.X *= -1;
                                }
                            }
                            else
                            {

                                if (Position.Y > r * Game1.TileSize)
                                {
                                    Position.Y = (int)(r * Game1.TileSize + Game1.TileSize + Size.Y);
                                    Velocity.Y *= -1;
                                }
                                else
                                {
                                    Position.Y = (int)(r * Game1.TileSize - Size.Y);
                                    Velocity.Y *= -1;
                                }
                            }

                        }
                    }
                }
        }


        /// <summary>
        /// Adds 5 collectibles, an explosion and a sound. It then spawns ten giblets within 16 px
        /// of the centre, each given a random vector between (-10, -4) and (9.9, -3.1).
        /// </summary>
        public override void Die()
        {
            Game1.GenerateCollectibles(Position, 5);
            Alive = false;
            Game1.explosions.Add(new Explosion_NovaSmall(Position));
            Game1.playSoundCue("explosion_grenadeNova", Position);


            for (int i = 0; i < 10; i++)
            {
                Game1.giblets.Add(new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-16, 16), Game1.RandomNumber.Next(-16, 16)),
                new Vector2((Game1.RandomNumber.Next(-100, 100)) / 10f, (Game1.RandomNumber.Next(-40, -30)) / 10f), 32, 32,
                 Game1.RandomNumber.Next(-18, 18),
                 Game1.RandomNumber.Next(52, 70) + (Game1.RandomNumber.Next(0, 1000) / 1000f),
                 570 + i));
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Draws from row 0, unflipped, at the given position; Frame still picks the column.
            spriteBatch.Draw(Sprite, pos - new Vector2(0, 0), new Rectangle(Frame * 33, 0, 33, 27), Color.White, 0f, new Vector2(15, 13), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Damage rows sit two rows (54 px) below the normal ones, so a hit shows the damage
            // version of the current animation frame.
            if (DamageTimer > 0)
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + 12 * direction, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 33, 54 + (int)currentAnimation * 27, 33, 27), Color.White, 0f, new Vector2(18, 14), 4, Se, Zdepth);
            }
            else
            {
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X + 12 * direction, (int)Position.Y) - new Vector2(0, 0), new Rectangle(Frame * 33, (int)currentAnimation * 27, 33, 27), Color.White, 0f, new Vector2(18, 14), 4, Se, Zdepth);
            }
            // The thruster sits 32 px below the body, shifted -8 or +4 px sideways depending on
            // facing, and is drawn at Zdepth - 0.1.
            if (direction == 1)
                spriteBatch.Draw(thruster, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(-8, 32),
                 new Rectangle(thrusterFrame * 13, 0, 13, 13), Color.White, 0f,
                 new Vector2(7, 0), 4, Se, Zdepth - .1f);
            else
                spriteBatch.Draw(thruster, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(4, 32),
                 new Rectangle(thrusterFrame * 13, 0, 13, 13), Color.White, 0f,
                 new Vector2(7, 0), 4, Se, Zdepth - .1f);
        }
    }
}
