/*
 * A shootable switch that flips every beam door sharing its number and records the level's door
 * states. A projectile hit, gated by a 40-update cooldown, or a remote buddy collision toggles ON,
 * plays a cue and sets a starting frame. It then inverts ON on each matching BeamDoor and calls
 * SaveStates, which replaces this level's entries in Game1.Globals.BeamDoor_Status. Update
 * advances the animation from that starting frame, and Draw picks the sprite-sheet row by number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// Beam door button that toggles the active state of beam doors
    /// </summary>
    public class BeamDoorTrigger : LevelObject
    {
        /// <summary>
        /// Links this trigger to doors: only BeamDoor objects with an equal number are toggled, and
        /// number also selects the 19-pixel sprite row in Draw.
        /// </summary>
        public int number;
        /// <summary>
        /// Trigger state; each toggle inverts it, and Update reads it to choose between the looping
        /// off animation and the on animation that holds at frame 12.
        /// </summary>
        public bool ON;
        /// <summary>
        /// Counts Update calls, not milliseconds; it is set to 40 on a projectile hit, and while it
        /// is above 0 further hits are ignored.
        /// </summary>
        private int coolDownTimer;

        /// <summary>
        /// default beam door button that toggles the active state of beam doors
        /// </summary>
        /// <param name="position"></param>
        public BeamDoorTrigger(Vector2 position)
        {
            Name = "beamDoorTrigger";
            Position = position;
            Size = new Vector2(64f);
            Zdepth = 58.526f;
            Sprite = Game1.content.Load<Texture2D>(@"Sprites/LevelObjects/BeamDoor/Switches/beamDoorBulletTrigger-19x19");
        }

        /// <summary>
        /// Sets desired disabled state of door and changes sprite
        /// </summary>
        public override void RemoteBuddyCollision()
        {
            // The remote path sets frame 0 when turning off, so the off loop starts at once
            // without the 10-11 lead-in that ProjectileCollision uses.
            if (ON)
            {
                ON = false;
                Game1.playSoundCue("beamDoorUp", Position);
                Frame = 0;
            }
            else
            {
                ON = true;
                Frame = 10;
                Game1.playSoundCue("beamDoorDown", Position);
            }
            // toggle all beam doors with the same number
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
            {
                // Each matching door is inverted rather than set to this trigger's ON, so a door
                // that starts out of step with the trigger stays out of step.
                if (Game1.CurrentLevel.LevelObjects[i].Name == "beamDoor")
                {
                    if (((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).number == number)
                    {
                        if (((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                        {
                            ((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                        }
                        else
                        {
                            ((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).ON = true;
                        }
                    }
                }
            }

            // Saving after the door loop records the doors' new states, not the old ones.
            SaveStates();
        }

        /// <summary>
        /// Saves the state of every door, switch and trigger in the level.
        /// </summary>
        private void SaveStates()
        {
            // Drops every entry for the current level first, so the list holds one fresh snapshot
            // per level instead of accumulating duplicates.
            for (int i = 0; i < Game1.Globals.BeamDoor_Status.Count; i++)
            {
                if (Game1.Globals.BeamDoor_Status[i].LevelName == Game1.CurrentLevel.name)
                {
                    Game1.Globals.BeamDoor_Status.RemoveAt(i);
                    // Stepping back after RemoveAt keeps the next element, which has shifted into
                    // slot i, from being skipped.
                    i--;
                }
            }

            // Each entry stores the level name, ON as the string "True" or "False", and the
            // position, which is what tells objects apart within the level.
            foreach (LevelObject l in Game1.CurrentLevel.LevelObjects)
            {
                if (l is BeamDoor)
                {
                    Game1.Globals.BeamDoor_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, ((BeamDoor)l).ON.ToString(), l.Position));
                }
                if (l is BeamDoorSwitch)
                {
                    Game1.Globals.BeamDoor_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, ((BeamDoorSwitch)l).ON.ToString(), l.Position));
                }
                if (l is BeamDoorTrigger)
                {
                    Game1.Globals.BeamDoor_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, ((BeamDoorTrigger)l).ON.ToString(), l.Position));
                }
            }
        }


        /// <summary>
        /// Run when hit by a projectile
        /// </summary>
        /// <param name="projectile"></param>
        public override void ProjectileCollision(Projectile projectile)
        {
            // While the cooldown runs, the projectile is not killed and nothing toggles.
            if (coolDownTimer < 1)
            {
                projectile.KillProjectile(0, 0);
                coolDownTimer = 40;
                if (ON)
                {
                    ON = false;
                    Game1.playSoundCue("beamDoorUp", Position);
                    // Turning off here starts at frame 10 with Timer reset, so Update plays 10 and
                    // 11, then jumps to 6 and runs into the 0-8 off loop.
                    Frame = 10;
                    Timer = 0;
                }
                else
                {
                    ON = true;
                    Frame = 10;
                    Game1.playSoundCue("beamDoorDown", Position);
                }
                //toggle all beam doors with the same number
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i] is BeamDoor)
                    {
                        if (((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).number == number)
                        {
                            if (((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).ON)
                            {
                                ((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                            }
                            else
                            {
                                ((BeamDoor)Game1.CurrentLevel.LevelObjects[i]).ON = true;
                            }
                        }
                    }
                }

                SaveStates();
            }
        }


        /// <summary>
        /// Opens and closes the activation mechanism when toggled
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            // Decrements once per update, so the 40-step cooldown lasts 40 frames whatever their
            // length.
            if (coolDownTimer > 0)
            {
                coolDownTimer--;
            }
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The animation steps at most once per update, after more than 100 ms; resetting Timer
            // to 0 discards the excess.
            if (Timer > 100)
            {
                Timer = 0;
                if (!ON)
                {
                    // Off at frame 10 or 11 is the turn-off lead-in: 10 becomes 11, 11 becomes 12
                    // and is sent to 6, and the return skips the general step below.
                    if (Frame == 11 || Frame == 10)
                    {
                        Frame++;
                        if (Frame > 11)
                        {
                            Frame = 6;
                        }
                        return;
                    }
                }
                // Off, frames 0 to 8 loop because 9 wraps to 0. On, starting from 10, the frame
                // climbs to 11 and 12 and then stays clamped at 12.
                Frame++;
                if (Frame > 8 && !ON)
                {
                    Frame = 0;
                }
                if (Frame > 12)
                {
                    Frame = 12;
                }
            }
        }

        /// <summary>
        /// Draws selected row of bullet collector
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // The column comes from Frame and the row from number, 19 pixels each; scaled by 4,
            // the cell covers 76 pixels, drawn 8 pixels up and left of Position.
            spriteBatch.Draw(Sprite, (Position - new Vector2(8)), new Rectangle(Frame * 19, number * 19, 19, 19), Color.White, 0, Vector2.Zero, 4, 0, Zdepth);
        }

        /// <summary>
        /// draws an image at a specified location
        /// </summary>
        /// <param name="spriteBatch"></param>
        /// <param name="pos"></param>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Always shows the top-left cell (frame 0, row 0), whatever the number or state.
            spriteBatch.Draw(Sprite, (pos - new Vector2(8)), new Rectangle(0, 0, 19, 19), Color.White, 0, Vector2.Zero, 4, 0, Zdepth);
        }
    }
}
