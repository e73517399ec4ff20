/*
 * Spawns particle or giblet bursts at random points inside the emitter's rectangle on a fixed
 * timer. Update adds elapsed milliseconds to Timer and, once it passes 1000/speed, clears it and
 * adds intensity items of the kind picked by emitorType to the shared Game1.particles or
 * Game1.giblets lists. rotation and spread steer only the spark and slime-drip velocities, and the
 * Draw overloads only show the emitter's rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;

namespace SYSAZA
{
    public class Emitor : LevelObject
    {
        public int state = 0;
        /// <summary>
        /// speed sets bursts per second, intensity how many items each burst adds, and
        /// particleSpeed is passed unchanged as the last Particle argument.
        /// </summary>
        public int speed = 1, intensity = 1, particleSpeed = 1;
        public EmitorTypes emitorType = EmitorTypes.slimeDrip;
        /// <summary>
        /// Degrees, the base direction for spark and slime-drip velocities; spread is the random
        /// tilt range in degrees around it.
        /// </summary>
        public float rotation = 180;
        public int spread = 1;
        public enum EmitorTypes
        {
            smoke,
            greenSmoke,
            spark,
            slimeDrip,
            darkGreenSmoke
        }
        public Emitor(Vector2 position, Vector2 size)
        {
            Name = "emitor";
            Position = position;
            Size = size;
            Zdepth = 40f;
        }
        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Integer division, so speed must not be zero; speed 4 fires once Timer exceeds 250
            // ms, and any speed above 1000 makes the threshold 0.
            if (Timer > 1000/speed)
            {
                Timer = 0;
                if (emitorType == EmitorTypes.smoke)
                {
                    // Random.Next excludes its upper bound, so spawn points run from Position to
                    // one pixel short of Position + Size, x velocity is -1 or 0, y velocity -4 to
                    // -1, and depth is Zdepth or Zdepth + 1 plus 0.033.
                    for (int x = 0; x < intensity; x++)
                        Game1.particles.Add(new Particle(new Vector2(Game1.RandomNumber.Next((int)Position.X, (int)Position.X + ((int)Size.X)), Game1.RandomNumber.Next((int)Position.Y, (int)Position.Y + ((int)Size.Y))), new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-4, 0)), 16, 16, 255, Color.White, Game1.RandomNumber.Next(3, 8), "emitor", Game1.RandomNumber.Next((int)Zdepth, (int)Zdepth + 2) + 0.033f, particleSpeed));
                    return;
                }
                else if (emitorType == EmitorTypes.greenSmoke)
                {
                    for (int x = 0; x < intensity; x++)
                        Game1.particles.Add(new Particle(new Vector2(Game1.RandomNumber.Next((int)Position.X, (int)Position.X + ((int)Size.X)), Game1.RandomNumber.Next((int)Position.Y, (int)Position.Y + ((int)Size.Y))), 
                            new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-4, 0)), 16, 16, 255, 
                            Color.White, Game1.RandomNumber.Next(3, 8), "greenEmitor", Game1.RandomNumber.Next((int)Zdepth, (int)Zdepth + 2) + 0.033f, particleSpeed));
                    return;
                }
                else if (emitorType == EmitorTypes.darkGreenSmoke)
                {
                    // Same as greenSmoke, even the "greenEmitor" name, but tinted dark grey.
                    for (int x = 0; x < intensity; x++)
                        Game1.particles.Add(new Particle(new Vector2(Game1.RandomNumber.Next((int)Position.X, (int)Position.X + ((int)Size.X)), Game1.RandomNumber.Next((int)Position.Y, (int)Position.Y + ((int)Size.Y))),
                            new Vector2(Game1.RandomNumber.Next(-1, 1), Game1.RandomNumber.Next(-4, 0)), 16, 16, 255, 
                            new Color(50,50,50), Game1.RandomNumber.Next(3, 8), "greenEmitor", Game1.RandomNumber.Next((int)Zdepth, (int)Zdepth + 2) + 0.033f, particleSpeed));
                    return;
                }
                else if (emitorType == EmitorTypes.spark)
                {
                    for (int x = 0; x < intensity; x++)
                    {
                        Vector2 pos = new Vector2(Game1.RandomNumber.Next((int)Position.X, (int)Position.X + ((int)Size.X)), Game1.RandomNumber.Next((int)Position.Y, (int)Position.Y + ((int)Size.Y)));
                        // Next(-spread, spread) yields -spread to spread - 1, so spread 3 tilts
                        // rotation by -3 to +2 degrees and spread 0 gives no tilt.
                        Vector2 vel = Game1.AngleToVector(MathHelper.ToRadians(rotation - Game1.RandomNumber.Next(-spread, spread))) * 10;
                        Color color;
                        // Next(5) returns 0 to 4 and Yellow is picked on 0 and 4, so sparks are
                        // yellow two times in five.
                        switch (Game1.RandomNumber.Next(5))
                        {
                            case 0:
                                color = Color.Yellow;
                                break;
                            case 1:
                                color = Color.Black;
                                break;
                            case 2:
                                color = Color.Gray;
                                break;
                            case 3:
                                color = Color.White;
                                break;

                            case 4:
                                color = Color.Yellow;
                                break;
                            default:
                                color = Color.White;
                                break;
                        }

                        Game1.particles.Add(new Particle( pos,vel, 1, 1, 255,color, 1, "spark", Game1.RandomNumber.Next((int)Zdepth, (int)Zdepth + 2) + 0.033f, particleSpeed));
                    }
                    return;
                }
                else if (emitorType == EmitorTypes.slimeDrip)
                {
                    for (int x = 0; x < intensity; x++)
                    {
                        Vector2 pos = new Vector2(Game1.RandomNumber.Next((int)Position.X, (int)Position.X + ((int)Size.X)), Game1.RandomNumber.Next((int)Position.Y, (int)Position.Y + ((int)Size.Y)));
                        Vector2 vel = Game1.AngleToVector(MathHelper.ToRadians(rotation - Game1.RandomNumber.Next(-spread, spread))) * 10;
                        // Only 9 passes, so one drip in ten also adds a giblet with final argument
                        // 31 at the same point and velocity; every drip adds the 32 one.
                        if (Game1.RandomNumber.Next(10) > 8)
                        {
                            // The second-to-last argument is a whole number from 52 to 79 plus
                            // random thousandths, so 52.000 to 79.999.
                            Game1.giblets.Add(new Giblet(pos, vel, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52,80) + (Game1.RandomNumber.Next(1000) / 1000f), 31));
                        }
                        Game1.giblets.Add(new Giblet(pos, vel, 4, 4, Game1.RandomNumber.Next(-18, 18), Game1.RandomNumber.Next(52, 80) + (Game1.RandomNumber.Next(1000) / 1000f), 32));
                    }
                }
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Outside the editor's debug view the emitter draws nothing; there it shows a white
            // square at 80% opacity sized to Size.
            if (Game1.objectEditor.debugging)
            {
                spriteBatch.Draw(Game1.square, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.White * 0.8f, 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Uses the given position instead of Position, in yellow and regardless of debugging.
            spriteBatch.Draw(Game1.square, position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.Yellow, 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }

    }
}
