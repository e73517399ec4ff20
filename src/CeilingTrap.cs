/*
 * Ceiling trap that stays armed until the player is below its 64-pixel-wide span. Once triggered
 * it drops one Giblet and then steps through timed frames, adding a Giblet on most steps. At frame
 * 8 it spawns one enemy, whose kind comes from the public trapType field, and at frame 10 it
 * removes itself. The constructor never sets trapType, so it keeps the enum default, slimeGuard,
 * unless a caller changes it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class CeilingTrap : LevelObject
    {
        public enum TrapType { slimeGuard, slimeBouncers, slimeBats, slimeSkeletons }
        public TrapType trapType;

        public CeilingTrap(Vector2 position)
        {
            Name = "CeilingTrap";
            Position = position;
            Velocity = new Vector2(0, 0);
            Size = new Vector2(64, 64);
            Zdepth = 64 + (Game1.RandomNumber.Next(1000) / 1000f);

            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/CeilingTrap/spinningPanel-floor-35x35");
        }

        /// <summary>
        /// Empty because the trap reacts to the player through the position check in Update, not
        /// through collisions.
        /// </summary>
        public override void onCollision(string xy)
        {

        }

        public override void Update(GameTime gameTime)
        {
            // Frame 0 is the armed state. The trigger needs the player's X strictly inside
            // Position.X to Position.X+64 and the player's Y greater than the trap's Y.
            if (Frame < 1)
            {
                if (Game1.player.position.X > Position.X && Game1.player.position.X < Position.X + 64 && Game1.player.position.Y > Position.Y)
                {
                    Frame = 1;
                    // The first Giblet appears at the bottom centre, offset (32, 64), with a zero
                    // vector and a last argument of 199.
                    Giblet cGib = new Giblet(Position + new Vector2(32, 64), new Vector2(0, 0), 96, 16, 0, Game1.RandomNumber.Next(20, 30) + (Game1.RandomNumber.Next(1000) / 1000f), 199);
                    cGib.ignoreCollTimer = 20;
                    Game1.giblets.Add(cGib);
                }
            }
            else if (Frame > 0)
            {
                // Frames advance once more than 90 ms has built up, and Timer resets to 0, which
                // drops any excess. From frame 1 the trap takes nine such steps to reach 10.
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 90)
                {
                    Timer = 0;
                    Frame++;

                    // This is checked before the spawn branch, so reaching frame 10 ends the trap
                    // without adding another Giblet.
                    if (Frame == 10)
                    {
                        Alive = false;
                        return;
                    }

                    // Frame 8 spawns the enemy instead of a Giblet. Every other step from 2 to 9
                    // adds one Giblet, so seven are added in all.
                    if (Frame == 8)
                    {
                        if (trapType == TrapType.slimeGuard)
                        {
                            // Every enemy kind is placed at the trap's bottom centre, offset (32,
                            // 64).
                            SlimeGuardParachute slimeGuard = new SlimeGuardParachute(Position + new Vector2(32, 64));
                            Game1.CurrentLevel.Enemies.Add(slimeGuard);
                        }
                        else if (trapType == TrapType.slimeSkeletons)
                        {
                            SlimeSkeleton slimeSkeletons = new SlimeSkeleton(Position + new Vector2(32, 64));
                            slimeSkeletons.currentAnimation = SlimeSkeleton.Animations.walk;
                            Game1.CurrentLevel.Enemies.Add(slimeSkeletons);
                        }
                        else if (trapType == TrapType.slimeBats)
                        {
                            SlimeBat slimeBats = new SlimeBat(Position + new Vector2(32, 64));
                            slimeBats.Row = 1;
                            Game1.CurrentLevel.Enemies.Add(slimeBats);
                        }
                        else if (trapType == TrapType.slimeBouncers)
                        {
                            BouncingSlime slimeBlobs = new BouncingSlime(Position + new Vector2(32, 64));
                            Game1.CurrentLevel.Enemies.Add(slimeBlobs);
                        }
                    }
                    else
                    {
                        // Random spread: the X offset runs from -32 to 95, the first vector from
                        // -1.0 to 0.9, the second from 0 to 4.9, and the last argument from 190 to
                        // 198.
                        Giblet cGib = new Giblet(Position + new Vector2(Game1.RandomNumber.Next(-32, 96), 48), new Vector2(Game1.RandomNumber.Next(-10, 10) / 10f, Game1.RandomNumber.Next(0, 50) / 10f), 32, 32, Game1.RandomNumber.Next(-3, 3), Game1.RandomNumber.Next(20, 30) + (Game1.RandomNumber.Next(1000) / 1000f), 190 + Game1.RandomNumber.Next(9));
                        cGib.ignoreCollTimer = 20;
                        Game1.giblets.Add(cGib);
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // In play the trap is invisible. It draws only while the object editor's debugging
            // flag is set, as a red-tinted 16x16 cell scaled to 64 pixels.
            if (Game1.objectEditor.debugging == true)
            {
                spriteBatch.Draw(Sprite, Position - new Vector2(0, 0), new Rectangle(0, 0, 16, 16), new Color(255, 0, 0), 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // The editor overload draws the same red cell with no debugging check.
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, 16, 16), new Color(255, 0, 0), 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
