/*
 * Boss bomb that falls under gravity with horizontal friction, bounces off solid tiles one axis at
 * a time, and settles when it lands slowly. It detonates when it touches the player in flight,
 * when the player enters a zone above it once it has settled, or when its update counter passes
 * 30. Blow flashes Game1.red, spawns an explosion and a ring of red bullets, and shakes the
 * camera.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Grenade_EnemyCommandoBomb : Grenade
    {
        public Grenade_EnemyCommandoBomb()
            : base()
        {            
            Sprite = Game1.content.Load<Texture2D>("Sprites/Bosses/Commando/bomb-9x10-2");
        }
        public override void Blow()
        {
                // Sets the shared red value to a number from 50 to 89, since Next's upper bound is
                // exclusive.
                Game1.red = Game1.RandomNumber.Next(50, 90);
            Game1.explosions.Add(new Explosion_SmallCircle(Position));
            Alive = false;
            // Fires one bullet every eighth of a turn, each with a velocity from AngleToVector
            // scaled by 5.
            for(float i = 0; i < MathHelper.TwoPi; i += MathHelper.PiOver4)
            {
                Game1.allProjectiles.Add(new Bullet_E_RedMedium(Position, AngleToVector(i) * 5));
            }
            Game1.Camera.Shake(8f, .95f);
        }
        public override void Update(GameTime gameTime)
        {
            if (Alive == true && !stop)
            {
                // Spin is added and then pulled back toward 0 by 0.1 each update. Horizontal speed
                // loses 0.05 per update, and vertical speed gains 0.5 per update up to 15.
                Rotation += RotationSpeed / 4;
                if (Velocity.X > 0)
                    Velocity.X -= .05f;
                if (Velocity.X < 0)
                    Velocity.X += .05f;
                if (Velocity.Y < 15)
                    Velocity.Y += .5f;
                if (Rotation > 0)
                    Rotation -= .1f;
                if (Rotation < 0)
                    Rotation += .1f;
                int GridHeight = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int GridWidth = Game1.CurrentLevel.Grid_Collision.GetLength(1);
                // The scan window covers the grenade's tile plus one tile on each side, with the
                // right and bottom bounds exclusive, clamped to the grid. With a tile size of 64,
                // X = 200 falls in tile 3, so columns 2 to 4 are checked. The window is based on
                // the position before this update's move.
                int left = (int)(Position.X / Game1.TileSize) - 1;
                int right = (int)(Position.X / Game1.TileSize) + 2;
                int top = (int)(Position.Y / Game1.TileSize) - 1;
                int bottom = (int)(Position.Y / Game1.TileSize) + 2;
                if (left < 0)
                    left = 0;
                if (right > GridWidth)
                    right = GridWidth;
                if (top < 0)
                    top = 0;
                if (bottom > GridHeight)
                    bottom = GridHeight;
                // X is moved and resolved before Y, so each push-out knows which axis caused the
                // overlap.
                Position.X += Velocity.X;
                Rectangle col = new Rectangle((int)(Position.X - 10), (int)(Position.Y - 10), 20, 20);
                Rectangle wall;
                for (int y = top; y < bottom; y += 1)
                {
                    for (int x = left; x < right; x += 1)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            wall = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (col.Intersects(wall))
                            {
                                // If the grenade's X - 16 lies past the tile's left edge, it is
                                // placed 28 pixels right of the tile; otherwise 28 pixels left of
                                // it. Either way, horizontal speed reverses and halves.
                                if (Position.X - 16 > x * Game1.TileSize)
                                {
                                    Position.X = x * Game1.TileSize + Game1.TileSize + 28;
                                    Velocity.X *= -.5f;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                                else
                                {
                                    Position.X = x * Game1.TileSize - 28;
                                    Velocity.X *= -.5f;
                                    Game1.playSoundCue("grenade_clink", Position);
                                }
                            }
                        }
                    }
                }

                Position.Y += Velocity.Y;
                col = new Rectangle((int)(Position.X - 10), (int)(Position.Y - 10), 20, 20);
                for (int y = top; y < bottom; y += 1)
                {
                    for (int x = left; x < right; x += 1)
                    {
                        // Tiles of value 1 block from every side. Tiles of value 3 block only a
                        // grenade that is above the tile's top plus 8 and not rising faster than
                        // 2, so it can land on them only from above.
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1 || (Game1.CurrentLevel.Grid_Collision[y, x] == 3 && Position.Y < (y * 64) + 8 && Velocity.Y > -2))
                        {
                            wall = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (col.Intersects(wall))
                            {
                                // A slow impact ends the bouncing. Rotation snaps to a multiple of
                                // 90: 130 has remainder 40 and becomes 90, while 140 has remainder
                                // 50 and becomes 180. Spin is cleared, and a landing on top places
                                // the grenade 16 pixels above the tile and sets stop.
                                if (Velocity.Y < 4)
                                {
                                    if ((int)(Rotation % 90) > 45)
                                        Rotation = (int)(Rotation / 90) * 90 + 90;
                                    else
                                        Rotation = (int)(Rotation / 90) * 90;
                                    RotationSpeed = 0;
                                    if (Position.Y - 16 > y * Game1.TileSize)
                                    {
                                        Position.Y = y * Game1.TileSize + Game1.TileSize + 32;
                                        Velocity.Y = 0;
                                        Game1.playSoundCue("grenade_clink", Position);
                                    }
                                    else
                                    {
                                        Velocity.Y = 0;
                                        Position.Y = y * Game1.TileSize - 16;
                                        stop = true;
                                        Game1.playSoundCue("grenade_clink", Position);
                                    }
                                }
                                else
                                {
                                    // A fast impact bounces. A hit from below stops vertical
                                    // motion, while a landing sets vertical speed to -2.
                                    // Horizontal speed doubles while its magnitude is under 5, and
                                    // spin doubles.
                                    if (Position.Y - 16 > y * Game1.TileSize)
                                    {
                                        Position.Y = y * Game1.TileSize + Game1.TileSize + 32;
                                        Velocity.Y = 0;
                                        if (Velocity.X > -5 && Velocity.X < 5)
                                            Velocity.X *= 2;
                                        RotationSpeed *= 2;
                                        Game1.playSoundCue("grenade_clink", Position);
                                    }
                                    else
                                    {
                                        Velocity.Y = -2;
                                        Position.Y = y * Game1.TileSize - 16;
                                        if (Velocity.X > -5 && Velocity.X < 5)
                                            Velocity.X *= 2;
                                        RotationSpeed *= 2;
                                        Game1.playSoundCue("grenade_clink", Position);
                                    }
                                }
                            }
                        }
                    }

                }
                col = new Rectangle((int)(Position.X - 10), (int)(Position.Y - 10), 20, 20);
                // The player box is 64x64 starting at the player's position; touching it while in
                // flight detonates the grenade.
                Rectangle play = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 64, 64);
                if (col.Intersects(play))
                    Blow();
            }
            else
            {
                // The trigger zone is 128 wide and 64 tall, centered horizontally on the grenade
                // and ending at its Y, so a player standing over the settled bomb sets it off.
                Rectangle exp = new Rectangle((int)(Position.X - 64), (int)(Position.Y - 64), 128, 64);
                Rectangle pl2 = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 64, 64);
                if(exp.Intersects(pl2))
                    Blow();
            }

            animTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (animTimer > 83f)
            {
                animTimer = 0;
                frame += 1;
                if (frame > 1)
                    frame = 0;
            }
            // Counts updates rather than milliseconds; once it passes 30 the grenade blows.
            timer += 1;
            if (timer > 30)
                Blow();
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Frames are 12x12 and sit side by side, with origin (6, 6); the sprite is drawn at 4x
            // and rotated by Rotation converted from degrees.
            spriteBatch.Draw(Sprite, Position, new Rectangle(frame * 12, 0, 12, 12), Color.White, MathHelper.ToRadians(Rotation), new Vector2(6, 6), 4f, SpriteEffects.None,
                ZDepth);
        }
    }
}
