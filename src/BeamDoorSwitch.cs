/*
 * Turns a wall switch into the player's control for beam doors. When the player stands on the
 * ground against it from the side and presses interact, the switch flips its own ON flag and flips
 * every BeamDoor in the current level that shares its number. It then rewrites that level's
 * entries in Game1.Globals.BeamDoor_Status from the live door, switch and trigger states. Update
 * runs two animation counters: a 150 ms blink of the status light, and a 70 ms lever sweep that
 * settles at frame 3 when off and frame 0 when on. Draw layers the panel, lever and light at
 * depths 0.1 apart around Zdepth.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class BeamDoorSwitch : LevelObject
    {
        // Variables ====================================================
        private Texture2D panel;
        /// <summary>
        /// Read in 4-pixel-wide columns, with each switch number owning an 8-pixel block; off shows
        /// the block's first column, and on alternates between both.
        /// </summary>
        private Texture2D lights;
        /// <summary>
        /// Milliseconds gathered toward the next lever step; reset to 0 each time it passes 70.
        /// </summary>
        private float animTimer;

        /// <summary>
        /// number pairs this switch with every BeamDoor of the same number; frame is the lever
        /// column (0 to 5) in Sprite, separate from the inherited Frame that drives the light
        /// blink.
        /// </summary>
        public int number, frame;
        /// <summary>
        /// Starts true and is toggled by interact; on t-extra-3.tmx, Update also resets it to true
        /// once the lever reaches frame 3.
        /// </summary>
        public bool ON = true;

        public BeamDoorSwitch(Vector2 position, int num)
        {
            Name = "beamDoorSwitch";
            Position = position;
            Size = new Vector2(64, 64);
            Zdepth = 58.526f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/Switches/switch-10x21-6");
            panel = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/Switches/panelOffOn-9x14-2");
            lights = Game1.content.Load<Texture2D>("Sprites/LevelObjects/BeamDoor/Switches/panelScreenAndLight-OffOn2s-4x7-10");
            ON = true;
            number = num;
        }

        // Level Object Methods =========================================
        public override void onCollision(string xy)
        {
            // Only side-on contact ("x") while the player is grounded offers the interaction;
            // contact from above or below, or in mid-air, does nothing.
            if (xy == "x" && Game1.player.onGround == true)
            {
                // Set on every qualifying collision, so the player shows the general interact
                // option for as long as they touch the switch.
                Game1.player.canInteract = Player.InteractOptions.general;

                if (Input.PressedInteract())
                {
                    //turn door on/off
                    if (ON == true)
                    {
                        ON = false;

                        // On t-extra-3.tmx, numbers 0 through 4 all play the same cue and any
                        // other number plays none; on every other level, switching off plays
                        // beamDoorUp.
                        if (Game1.CurrentLevel.name == "t-extra-3.tmx")
                        {
                            if (number == 0)
                                Game1.playSoundCue("blank002", Position);
                            else if (number == 1)
                                Game1.playSoundCue("blank002", Position);
                            else if (number == 2)
                                Game1.playSoundCue("blank002", Position);
                            else if (number == 3)
                                Game1.playSoundCue("blank002", Position);
                            else if (number == 4)
                                Game1.playSoundCue("blank002", Position);
                        }
                        else
                            Game1.playSoundCue("beamDoorUp", Position);
                    }
                    else
                    {
                        ON = true;
                        Game1.playSoundCue("beamDoorDown", Position);
                    }
                    // Runs for both directions of the toggle: it starts the player's interact
                    // animation and stops their current sound effects.
                    Game1.player.interactAnimTimer = 1;
                    Game1.player.KillSoundFX();

                    // Each matching door flips its own flag rather than copying the switch's, so a
                    // door that began out of step with its switch stays out of step.
                    for (int a = 0; a < Game1.CurrentLevel.LevelObjects.Count; a++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[a] is BeamDoor)
                        {
                            if (((BeamDoor)Game1.CurrentLevel.LevelObjects[a]).number == number)
                            {
                                if (((BeamDoor)Game1.CurrentLevel.LevelObjects[a]).ON == true)
                                    ((BeamDoor)Game1.CurrentLevel.LevelObjects[a]).ON = false;
                                else
                                    ((BeamDoor)Game1.CurrentLevel.LevelObjects[a]).ON = true;
                            }
                        }
                    }

                    //save game change
                    if (Game1.CurrentLevel.name != "tank-room-good-v1.tmx" && Game1.CurrentLevel.name != "tank-bridge-connection-bad_v1.tmx")
                    {
                        // Not reached on tank-room-good-v1.tmx or
                        // tank-bridge-connection-bad_v1.tmx. Every saved entry for this level is
                        // cleared before re-adding, so repeated toggles don't pile up duplicates;
                        // the s -= 1 after RemoveAt stops the loop from skipping the entry that
                        // slides into index s.
                        for (int s = 0; s < Game1.Globals.BeamDoor_Status.Count; s++)
                        {
                            if (Game1.Globals.BeamDoor_Status[s].LevelName == Game1.CurrentLevel.name)
                            {
                                Game1.Globals.BeamDoor_Status.RemoveAt(s);
                                s -= 1;
                            }
                        }

                        // Snapshots doors, switches and triggers in level order as level name, the
                        // bool's string form ("True" or "False") and position.
                        foreach (LevelObject lo in Game1.CurrentLevel.LevelObjects)
                        {
                            if (lo is BeamDoor)
                                Game1.Globals.BeamDoor_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, ((BeamDoor)lo).ON.ToString(), lo.Position));
                            if (lo is BeamDoorSwitch)
                                Game1.Globals.BeamDoor_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, ((BeamDoorSwitch)lo).ON.ToString(), lo.Position));
                            if (lo is BeamDoorTrigger)
                                Game1.Globals.BeamDoor_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, ((BeamDoorTrigger)lo).ON.ToString(), lo.Position));
                        }
                    }// end if
                }// end if
            }// end if
        }

        public override void Update(GameTime gameTime)
        {
            // Light blink: Frame alternates between 0 and 4 every 150+ ms and is used directly as
            // a pixel offset into the lights sheet.
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 150)
            {
                Timer = 0;

                if (Frame == 4)
                    Frame = 0;
                else
                    Frame = 4;
            }

            // When on, frame keeps stepping until it wraps from 5 to 0 and then stays; when off,
            // it steps until it lands on 3. Turning off from rest runs 0→1→2→3, and turning back
            // on runs 3→4→5→0, one step per 70+ ms.
            if (ON == true && frame > 0)
            {
                animTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (animTimer > 70)
                {
                    animTimer = 0;

                    frame++;
                    if (frame > 5)
                        frame = 0;
                }
            }
            else if (ON == false && frame != 3)
            {
                animTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (animTimer > 70)
                {
                    animTimer = 0;

                    frame++;
                    if (frame > 5)
                        frame = 0;
                }
            }

            // On this level the switch springs back: once the off sweep reaches frame 3, ON
            // returns to true so the sweep carries on to 0; the doors toggled in onCollision are
            // not touched here.
            if (Game1.CurrentLevel.name == "t-extra-3.tmx" && ON == false && frame == 3)
            {
                ON = true;
                Frame = 0;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            //switch
            spriteBatch.Draw(Sprite, Position + new Vector2(0, 0), new Rectangle?(new Rectangle(frame * 10, 0, 10, 21)), 
                Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);

            //panel
            spriteBatch.Draw(panel, Position + new Vector2(36, 12), new Rectangle?(new Rectangle(0, 0, 9, 14)), 
                Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth - 0.1f);

            //lights
            if (ON == true)
            {
                // Source x is number*8 + Frame, so switch 2 alternates between columns at x=16 and
                // x=20 while on.
                spriteBatch.Draw(lights, Position + new Vector2(48, 12), new Rectangle?(new Rectangle((number * 2 * 4) + Frame, 0, 4, 7)),
                    Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 0.1f);
            }
            else
            {
                spriteBatch.Draw(lights, Position + new Vector2(48, 12), new Rectangle?(new Rectangle(number * 2 * 4, 0, 4, 7)),
                    Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 0.1f);
            }
        }

        /// <summary>
        /// Fixed variant that ignores Update's counters: the lever is at frame 0, and the light is
        /// steady, the second column when on and the first when off.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            //switch
            spriteBatch.Draw(Sprite, pos + new Vector2(0, 0), new Rectangle?(new Rectangle(0, 0, 10, 21)),
                Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);

            //panel
            spriteBatch.Draw(panel, pos + new Vector2(36, 12), new Rectangle?(new Rectangle(0, 0, 9, 14)),
                Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth - 0.1f);

            //lights
            if (ON == true)
            {
                spriteBatch.Draw(lights, pos + new Vector2(48, 12), new Rectangle?(new Rectangle((number * 2 * 4) + 4, 0, 4, 7)),
                    Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 0.1f);
            }
            else
            {
                spriteBatch.Draw(lights, pos + new Vector2(48, 12), new Rectangle?(new Rectangle(number * 2 * 4, 0, 4, 7)),
                    Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 0.1f);
            }
        }
    }
}
