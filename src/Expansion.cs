/*
 * A collectible pickup that, when touched while alive, permanently raises the player's maximum
 * health, ammo or grenades by one and refills that stat. Velocity.X carries the variant (0, 30 or
 * 60) instead of motion, and Draw reuses the same value as the sprite-sheet row offset. On pickup
 * it adds entries to the shared Globals.Objects_Status list for the current level and, for certain
 * levels, for paired level names. While alive, Update steps through six animation frames about
 * every 50 ms.
 */
using System.Xml.XPath;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class Expansion : LevelObject
    {
        public Expansion(Vector2 position)
        {
            Name = "expansion";
            Position = position;
            Size = new Vector2(40, 64);
            // Velocity.X is the type selector read by onCollision and Draw, not a speed; 0 means
            // the health variant.
            Velocity.X = 0;
            // Next(100) yields 0 to 99, so depth ranges from 70.00 to 70.99; for example, 37 gives
            // 70.37.
            Zdepth = 70 + Game1.RandomNumber.Next(100) / 100.0f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/expansion-22x30-6");
            Frame = 1;
        }

        public override void onCollision(string xy)
        {
            if (Alive)
            {
                // Clearing Alive first makes the reward fire once; later collisions skip this
                // block, and Update and the first Draw overload stop working on the object.
                Alive = false;
                Game1.playSoundCue("hero_1up", Game1.Camera.Center);
                // The entry holds the current level's name, this object's name and its position.
                Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, Name, Position));
                // Paired level names get the same entry at the same position, so collecting in one
                // variant of a room also records it for the other; the three hologram rooms each
                // add the other two.
                if (Game1.CurrentLevel.name == "medical-bay.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("bad-medical-bay.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "intro-interior-2-v1.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("intro-interior-2-bad-v1.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "tank-bridge-connection_v1.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("tank-bridge-connection-bad_v1.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "messHall.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("bad-messHall.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "tank-connection-left.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("bad-tank-connection-left.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "captains-quarters.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("bad-captains-quarters.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "hologram-room.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("hologram-room-final.tmx", Name, Position)); Game1.Globals.Objects_Status.Add(new ObjectListItem("bad-hologram-room.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "hologram-room-final.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("hologram-room.tmx", Name, Position)); Game1.Globals.Objects_Status.Add(new ObjectListItem("bad-hologram-room.tmx", Name, Position)); }
                else if (Game1.CurrentLevel.name == "bad-hologram-room.tmx") { Game1.Globals.Objects_Status.Add(new ObjectListItem("hologram-room.tmx", Name, Position)); Game1.Globals.Objects_Status.Add(new ObjectListItem("hologram-room-final.tmx", Name, Position)); }

                // Exact float comparisons: any value other than 0, 30 or 60 grants nothing but the
                // pickup is still consumed and recorded.
                if (Velocity.X == 0)
                {
                    Game1.player.MaxHealth++;
                    Game1.player.Health = Game1.player.MaxHealth;
                    Game1.gui.AddTickerMessage("Health Expansion +1", new Color(60, 255, 60));
                    Game1.gui.FlashHudTimer_Green = 1100;
                    Game1.Analytiker.LogSomething("found - HEALTH EXPANSION");
                    // Each pickup raises the maximum by exactly one, so the equality checks at 25
                    // and 50 are each reached once.
                    if(Game1.player.MaxHealth==25)
                        Game1.Achievementer.CheckAchievment(28);

                    if (Game1.player.MaxHealth == 50)
                        Game1.Achievementer.CheckAchievment(29);

                }
                else if (Velocity.X == 30)
                {
                    Game1.player.MaxAmmo++;
                    Game1.player.Ammo = Game1.player.MaxAmmo;
                    Game1.gui.AddTickerMessage("Ammo Expansion +1", new Color(60, 188, 252));
                    Game1.gui.FlashHudTimer_Blue = 1100;
                    Game1.Analytiker.LogSomething("found - AMMO EXPANSION");
                    if (Game1.player.MaxAmmo == 25)
                        Game1.Achievementer.CheckAchievment(30);

                    if (Game1.player.MaxAmmo == 50)
                        Game1.Achievementer.CheckAchievment(31);

                }

               
                else if (Velocity.X == 60)
                {
                    Game1.player.MaxBombs++;
                    Game1.player.Bombs = Game1.player.MaxBombs;
                    Game1.gui.AddTickerMessage("Grenade Expansion +1", new Color(190, 190, 190));
                    Game1.gui.FlashHudTimer_Gray = 1100;
                    Game1.Analytiker.LogSomething("found - GRENADE EXPANSION");
                    // Grenades have only the single threshold of 10.
                    if (Game1.player.MaxBombs == 10)
                        Game1.Achievementer.CheckAchievment(32);


                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Alive)
            {
                // Milliseconds is the 0 to 999 millisecond part of the elapsed time, added to
                // Timer each tick.
                Timer += gameTime.ElapsedGameTime.Milliseconds;

                // Timer is reset to zero, so time past 50 is dropped; at 16 ms ticks, the frame
                // advances on the fourth tick (64 ms).
                if (Timer > 50)
                {
                    Timer = 0;
                    Frame++;
                    // Frames run 0 to 5, although the constructor starts at 1.
                    if (Frame > 5)
                    {
                        Frame = 0;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                // The source x is Frame * 22 and the y is Velocity.X; for example, frame 3 of the
                // ammo variant reads from (66, 30). Each 22x30 cell is scaled by 4 to 88x120.
                spriteBatch.Draw(Sprite, new Vector2((int)Position.X - 24, (int)Position.Y - 28), new Rectangle(Frame * 22, (int)Velocity.X, 22, 30), Color.White, 0f, new Vector2(0f), 4.0f, SpriteEffects.None, Zdepth);
            }
        }
        /// <summary>
        /// This overload ignores Alive and always draws the first frame of the row at y 0, at the
        /// given position.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(24, 28), new Rectangle(0, 0, 22, 30), Color.White, 0.0f, new Vector2(0.0f), 4.0f, SpriteEffects.None, Zdepth);
        }
    }
}
