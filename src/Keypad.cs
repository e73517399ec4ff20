/*
 * A wall keypad that the player opens by interacting while touching it. Once open, it is driven by
 * directional input over a 12-key grid whose cursor and entry live in Game1.gui. Keys 1 to 9
 * append their digit, key 10 deletes the last character, key 11 appends 0 and key 12 submits. B
 * also deletes, or closes without submitting when the entry is empty, and Start submits at once.
 * Entries are capped at 8 characters. Submitting passes the entered string to DoYourThing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Keypad : LevelObject
    {
        public int doorID;
        /// <summary>
        /// True while the keypad panel is open. It blocks reopening and gates all input handling in
        /// Update.
        /// </summary>
        public bool isUsing;

        public Keypad(Vector2 position)
        {
            Name = "keypad";
            Position = position;
            Size = new Vector2(32, 32);
            Zdepth = 60 + (Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/keypad");
        }

        public override void onCollision(string xy)
        {
            // Only the "y" collision opens the keypad. The interact prompt is set on every tick of
            // contact.
            if (xy == "y")
            {
                Game1.player.canInteract = Player.InteractOptions.general;

                if (Input.PressedInteract() && !isUsing)
                {
                    Game1.playSoundCue("keypad_open", Position);
                    Game1.gui.showingKeypad = true;
                    isUsing = true;
                    // Opening puts the cursor on key 1 and empties the entry.
                    Game1.gui.keypadInt = 1;
                    Game1.gui.lastEnteredNumber = "";
                    Game1.gui.keypadTimer = 0;
                }

            }
        }

        public override void Update(GameTime gameTime)
        {
            if (isUsing)
            {
                // The interact key and the A button both press the key under the cursor.
                if (Input.KeyPressed(Input.interactKey) || Input.PressedA())
                {
                    if (Game1.gui.keypadInt > 0 && Game1.gui.keypadInt < 10)
                    {
                        if (Game1.gui.lastEnteredNumber.Length < 8)
                        {
                            Game1.gui.lastEnteredNumber += Game1.gui.keypadInt.ToString();
                        }
                    }
                    else if (Game1.gui.keypadInt == 10)
                    {
                        if (Game1.gui.lastEnteredNumber.Length > 0)
                        {
                            Game1.gui.lastEnteredNumber = Game1.gui.lastEnteredNumber.Substring(0, Game1.gui.lastEnteredNumber.Length - 1);
                        }
                    }
                    else if (Game1.gui.keypadInt == 11)
                    {
                        if (Game1.gui.lastEnteredNumber.Length < 8)
                        {
                           Game1.gui.lastEnteredNumber += "0";
                        }
                    }
                    else if (Game1.gui.keypadInt == 12)
                    {
                        Game1.gui.showingKeypad = false;
                        isUsing = false;
                        DoYourThing(Game1.gui.lastEnteredNumber);
                        Game1.playSoundCue("keypad_close", Position);
                    }
                }

                // B works as backspace, and on an empty entry it closes without calling
                // DoYourThing.
                if (Input.PressedB())
                {
                    if (Game1.gui.lastEnteredNumber.Length > 0)
                    {
                        Game1.gui.lastEnteredNumber = Game1.gui.lastEnteredNumber.Substring(0, Game1.gui.lastEnteredNumber.Length - 1);
                    }
                    else
                    {
                        Game1.gui.showingKeypad = false;
                        isUsing = false;
                        Game1.playSoundCue("keypad_close", Position);
                    }
                }

                // Start submits whatever has been typed, including an empty entry.
                if (Input.PressedStart())
                {
                    Game1.gui.showingKeypad = false;
                    isUsing = false;
                    DoYourThing(Game1.gui.lastEnteredNumber);
                    Game1.playSoundCue("keypad_close", Position);
                }

                // The grid is three keys wide, so left and right move by 1 and up and down move by
                // 3. The else-if chain allows one move per tick.
                if (Input.PressedLeft())
                {
                    Game1.gui.keypadInt--;
                    Game1.playSoundCue("keypad_switch", Position);
                }
                else if (Input.PressedRight())
                {
                    Game1.gui.keypadInt++;
                    Game1.playSoundCue("keypad_switch", Position);
                }
                else if (Input.PressedDown())
                {
                    Game1.gui.keypadInt += 3;
                    Game1.playSoundCue("keypad_switch", Position);
                }
                else if (Input.PressedUp())
                {
                    Game1.gui.keypadInt -= 3;
                    Game1.playSoundCue("keypad_switch", Position);
                }

                // The cursor wraps around the 12 keys. Key 2 moved up becomes -1 + 12 = 11, key 11
                // moved down becomes 14 - 12 = 2, and key 12 moved right becomes 1.
                if (Game1.gui.keypadInt < 1)
                {
                    Game1.gui.keypadInt += 12;
                }
                else if (Game1.gui.keypadInt > 12)
                {
                    Game1.gui.keypadInt -= 12;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Drawn at scale 4, shifted 8 pixels up and left of Position.
            spriteBatch.Draw(Sprite, Position - new Vector2(8, 8), null, Color.White, 0, new Vector2(0), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position - new Vector2(8, 8), null, Color.White, 0, new Vector2(0), 4, SpriteEffects.None, Zdepth);
        }

        public void DoYourThing(string code)
        {
            // codeFound starts false and stays false in the code shown, so the wrong-code sound
            // plays on every submission.
            bool codeFound = false;

            if (!codeFound)
            {
                Game1.playSoundCue("keypad_enterCodeWrong", Position);
            }
        }
    }

}
