/*
 * Acts as an invisible switch for TriggeredAnimation objects that share its controlID. When the
 * player collides on the y axis and presses interact, every matching animation is driven by its
 * mode. Looping ones are toggled, back-then-forth ones start and are set ponging when not at frame
 * 0, and the rest start, going back to frame 0 when killAfter is set. It does nothing while the
 * first matching animation is running. It is drawn only as an orange square.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class TriggeredAnimationSwitch : LevelObject
    {
        /// <summary>
        /// Links this switch to every TriggeredAnimation whose controlID is equal to it, and
        /// several can share one value.
        /// </summary>
        public int controlID;

        public TriggeredAnimationSwitch(Vector2 position)
        {
            Name = "triggeredAnimationSwitch";
            Position = position;
            Size = new Vector2(64, 64);
            Zdepth = 70f + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");
        }

        public override void onCollision(string xy)
        {
            // Collisions reported on the x axis are ignored.
            if(xy == "y")
            {
                //if the first linked animation is running, cancel
                bool cancel = false;
                // Types are matched by exact type name. The break stops at the first matching
                // animation, so only that one can cancel the press even if later matches are
                // running.
                for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                {
                    if (Game1.CurrentLevel.LevelObjects[i].GetType().Name == "TriggeredAnimation")
                    {
                        if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).controlID == controlID)
                        {
                            if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).running)
                            {
                                cancel = true;
                            }
                            break;
                        }
                    }
                }

                if (!cancel)
                {
                    // Sets the general interact prompt on every colliding update, not only when
                    // the button is pressed.
                    Game1.player.canInteract = Player.InteractOptions.general;
                    if (Input.PressedInteract())
                    {
                        // Unlike the check above, this loop acts on every matching animation.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i].GetType().Name == "TriggeredAnimation")
                            {
                                if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).controlID == controlID)
                                {
                                    // Each press flips a looping animation between running and
                                    // stopped.
                                    if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).looping) //if it's a looping anim, then toggle on/off
                                    {
                                        if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).running)
                                        {
                                            ((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).running = false;
                                        }
                                        else
                                        {
                                            ((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).running = true;
                                        }
                                    }
                                    else if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).backThenForth)
                                    {
                                        ((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).running = true;
                                        // Starting away from frame 0 sets isPonging, so the
                                        // animation runs from where it stands instead of from the
                                        // start.
                                        if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).Frame != 0)
                                        {
                                            ((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).isPonging = true;
                                        }
                                    } else
                                    {
                                        ((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).running = true;
                                        // With killAfter, the frame is reset to 0 so the animation
                                        // plays again from the start.
                                        if (((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).killAfter)
                                        {
                                            ((TriggeredAnimation)Game1.CurrentLevel.LevelObjects[i]).Frame = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
        
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Outside the object editor's debugging mode nothing is drawn, so the switch is
            // invisible in play.
            if (Game1.objectEditor.debugging)
            {
                spriteBatch.Draw(Game1.square, Position, new Rectangle(0,0,64, 64), Color.Orange, 0f, new Vector2(0), 1f, SpriteEffects.None, Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // This overload draws at the given position whether or not debugging is on.
            spriteBatch.Draw(Game1.square, position, new Rectangle(0, 0, 64, 64), Color.Orange, 0f, new Vector2(0), 1f, SpriteEffects.None, Zdepth);
        }
    }
}
