/*
 * InfoNoder keeps a queue of info pop-ups and shows only the first node. update grows the box
 * toward the measured text size plus a 40-pixel margin, moves it toward the camera centre, and
 * types the text out one character at a time, pausing at '*'. A confirm press either reveals the
 * rest or removes the node. When the queue is empty the box shrinks, and draw shows nothing once
 * either side is zero or less. draw dims the screen and shows the box, the node's name, the typed
 * part of the text and a button hint that depends on whether a controller is in use.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace SYSAZA
{
    public class InfoNoder
    {
        /// <summary>
        /// Number of characters shown so far; draw clamps it to the text length before taking the
        /// substring.
        /// </summary>
        public int printLineLength;
        public List<InfoNode> INodes;
        public int convoFade;
        public float typingTimer;
        private int width;
        private int height;
        public Vector2 position;
        public string textMinusSpaces;
        private float pulseTimer;

        public InfoNoder()
        {
            this.INodes = new List<InfoNode>();
            this.convoFade = -400;
            this.textMinusSpaces = "";
        }

        /// <summary>
        /// Each added node resets the box to the camera centre; the position argument goes to the
        /// node and does not move the box.
        /// </summary>
        public void addNode(Vector2 position, string name, string text)
        {
            this.position = Game1.Camera.Center;
            this.INodes.Add(new InfoNode(position, name, text));
        }

        public void update(GameTime gameTime)
        {
            if (this.INodes.Count > 0)
            {
                // Width grows 60 per call and is then clamped to the target; for text 300 wide the
                // target is 340, so the width goes 0, 60, ..., 300, then 360, which is clamped to
                // 340 in the same call.
                if (this.width < Game1.hudFont.MeasureString(this.INodes[0].text).X + 40)
                {
                    this.width += 60;
                }
                if (this.width > Game1.hudFont.MeasureString(this.INodes[0].text).X + 40)
                {
                    this.width = (int)Game1.hudFont.MeasureString(this.INodes[0].text).X+40;
                }
                if (this.height < Game1.hudFont.MeasureString(this.INodes[0].text).Y+40)
                {
                    this.height += 60;
                }
                if (this.height > Game1.hudFont.MeasureString(this.INodes[0].text).Y + 40)
                {
                    this.height = (int)Game1.hudFont.MeasureString(this.INodes[0].text).Y + 40;
                }
                // The box moves 15 pixels per call on each axis toward the camera centre, with a
                // target 15 pixels below it.
                if (this.position.X > Game1.Camera.Center.X)
                {
                    this.position.X -= 15;
                }
                if (this.position.X < Game1.Camera.Center.X)
                {
                    this.position.X += 15;
                }
                if (this.position.Y > Game1.Camera.Center.Y + 15)
                {
                    this.position.Y -= 15;
                }
                if (this.position.Y < Game1.Camera.Center.Y + 15)
                {
                    this.position.Y += 15;
                }
                this.pulseTimer += 2;
                if (this.pulseTimer > 300)
                {
                    this.pulseTimer = 0;
                }
                // Typing starts only once the box is wider than the raw text.
                if (this.width > (int)Game1.hudFont.MeasureString(this.INodes[0].text).X)
                {
                    this.typingTimer += gameTime.ElapsedGameTime.Milliseconds;
                    // One more character is revealed each time more than 25 ms has built up.
                    if (this.typingTimer > 25)
                    {
                        this.printLineLength++;
                        this.typingTimer = 0;

                        if (this.printLineLength < this.INodes[0].text.Length)
                        {
                            // The talking sound plays on every sixth revealed character.
                            if (this.printLineLength % 6 == 0)
                            {
                                Game1.playSoundCue("dialogTalking", Game1.Camera.Center);
                            }
                            this.typingTimer = 0;
                            // A '*' at the next index is deleted from the text, so it is never
                            // shown, and the timer is set to -500, which delays the next character
                            // by about 525 ms.
                            if (INodes[0].text[printLineLength] == '*')
                            {
                                typingTimer = -500;
                                INodes[0].text = INodes[0].text.Remove(this.printLineLength, 1);
                            }
                        }
                    }
                    // Confirm on fully shown text plays the confirm sound and moves to the next
                    // node; otherwise it removes every '*' and reveals the whole text at once.
                    if (Input.PressedA() || Input.PressedInteract())
                    {
                        if (this.printLineLength >= this.INodes[0].text.Length)
                        {
                            Game1.playSoundCue("dialogConfirm", Game1.Camera.Center);
                            this.INodes.RemoveAt(0);
                            this.printLineLength = 0;
                        }
                        else
                        {
                            this.INodes[0].text = this.INodes[0].text.Replace("*", "");
                            this.printLineLength = this.INodes[0].text.Length;
                        }

                    }
                }
            }
            else
            {
                // With no nodes the box shrinks 80 wide and 50 high per call; it can drop below
                // zero, which the check in draw allows for.
                if (this.width > 0)
                {
                    this.width -= 80;
                }
                if (this.height > 0)
                {
                    this.height -= 50;
                }
            }
        }

        public void draw(SpriteBatch spriteBatch)
        {
            if (this.width > 0 && this.height > 0)
            {
                // A 1280x720 white layer at 60% opacity is centred on the camera to dim the view
                // behind the box.
                spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1280, 720),
                    new Color(255, 255, 255)*0.6f, 0f, new Vector2(640, 360), 1f, SpriteEffects.None, 102.13f);

                // A 48-high header bar above the box holds the name; the body rectangle below it
                // is the box's current width and height.
                spriteBatch.Draw(Game1.square, this.position - new Vector2(0f, (this.height / 2 + 30 - 10)), new Rectangle(0, 0, this.width, 48),
                    new Color(0, 0, 0, 240), 0f, new Vector2((float)(this.width / 2), 30f), 1f, SpriteEffects.None, 103.81f);
                spriteBatch.Draw(Game1.square, this.position + new Vector2(0f, 10f), new Rectangle(0, 0, this.width, this.height - 8),
                    new Color(0, 0, 0, 240), 0f, new Vector2((float)(this.width / 2), (float)(this.height / 2)), 1f, SpriteEffects.None, 103.8f);
                if (this.INodes.Count > 0 && this.width > (int)Game1.hudFont.MeasureString(this.INodes[0].text).X)
                {
                    spriteBatch.DrawString(Game1.hudFont, this.INodes[0].name, this.position - new Vector2(this.width / 2 - 20, this.height / 2 + 50 - 10), Color.Yellow, 0f, new Vector2(0, 0), 1f,
                        SpriteEffects.None, 103.82f);
                    // After '*' characters are removed the text can be shorter than the count, and
                    // Substring throws if the count exceeds the length.
                    if (this.printLineLength > this.INodes[0].text.Length)
                    {
                        this.printLineLength = this.INodes[0].text.Length;
                    }
                    spriteBatch.DrawString(Game1.hudFont, this.INodes[0].text.Substring(0, this.printLineLength), position - new Vector2(this.width / 2, this.height/2) + new Vector2(20, 30),
                        Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 103.83f);
                    // The controller icon is the 16-pixel cell at column 0, row 2 of hudButtons;
                    // the keyboard icon is at column 1, row 0.
                    if (Input.UsingController)
                    {
                        spriteBatch.Draw(Game1.hudButtons, position + new Vector2(this.width / 2 - 100, this.height / 2 - 16), new Rectangle(0 * 16, 2 * 16, 16, 16),
                    Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, 103.85f); 
                    }
                    else
                    {
                        spriteBatch.Draw(Game1.hudButtons, position + new Vector2(this.width / 2 - 100, this.height / 2 - 16), new Rectangle(1 * 16, 0 * 16, 16, 16),
                    Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, 103.85f);
                    }
                }
            }
        }
    }
}
