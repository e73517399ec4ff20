/*
 * Implements an info node that is collected once, either by y-axis contact or, in the mech suit,
 * by overlapping a 96x96 box around the player. Both paths set the Game1.FiveSecIN fields with a
 * 4000 timer and fetch the node's name through InfoNodeLibrary. They record a positive, new
 * GLOBALid in Globals.infoNodes and check achievements 14 and 15. Each path then posts a ticker
 * message, plays a sound, logs the find and sets Alive to false. While Alive, Update loops eight
 * frames at one per 150+ ms; Draw does not check Alive.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class InfoNode : LevelObject
    {
        /// <summary>
        /// Values from the constructor; Name holds the fixed type tag, and name holds the caller's
        /// value.
        /// </summary>
        public string name;
        public string text;
        /// <summary>
        /// Key for the InfoNodeLibrary lookup and the collected list; a value of 0 or below is
        /// never recorded.
        /// </summary>
        public int GLOBALid;
        /// <summary>
        /// Copied into Game1.FiveSecINPages on collection.
        /// </summary>
        public int pages;

        public InfoNode(Vector2 position, string name, string text)
        {
            Name = "infoNode";
            Position = position;
            Size = new Vector2(64);
            Zdepth = 70 + (Game1.RandomNumber.Next(100) / 100f);
            this.name = name;
            this.text = text;

            Alive = true;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/InfoNode/dataStick-16x16-8");
        }

        public override void onCollision(string xy)
        {
            if (Alive)
            {
                // Only y-axis contact collects the node; x-axis contact does nothing.
                if (xy == "y")
                {
                    Game1.FiveSecINNumber = GLOBALid;
                    Game1.FiveSecINPages = pages;
                    Game1.FiveSecINTimer = 4000;
                    string blurb = "";
                    // ReturnNode writes the node's name straight into Game1.FiveSecINName; only
                    // the name is kept here.
                    InfoNodeLibrary.ReturnNode(GLOBALid, out Game1.FiveSecINName, out blurb);
                    if (GLOBALid > 0)//if not the test one...
                    {
                        // The Contains check stops a node from being counted twice, so the
                        // achievement checks run only when the count actually grows.
                        if (!Game1.Globals.infoNodes.Contains(GLOBALid))
                        {
                            Game1.Globals.infoNodes.Add(GLOBALid);

                            // Count > 39 means 40 or more nodes. These thresholds match the
                            // mech-suit path below.
                            if (Game1.Globals.infoNodes.Count > 39)
                            {
                                Game1.Achievementer.CheckAchievment(14);
                            }
                            if (Game1.Globals.infoNodes.Count > 79)
                            {
                                Game1.Achievementer.CheckAchievment(15);
                            }
                        }
                    }
                    // The ticker shows the count against a fixed 90, including when this node was
                    // already in the list.
                    Game1.gui.AddTickerMessage("Info Node Collected! " + Game1.Globals.infoNodes.Count.ToString() + "/90", new Color(255, 255, 255));
                    Game1.playSoundCue("blank075", Position);
                    Game1.Analytiker.LogSomething("found - INFO NODE");
                    // Clearing Alive blocks further collection and stops the animation in Update.
                    Alive = false;
                }
            }
        }
        
        public override void Update(GameTime gameTime)
        {
            if (Alive)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 150)
                {
                    Timer = 0;
                    Frame++;
                    if (Frame > 7)
                    {
                        Frame = 0;
                    }
                }

                // In the suit, the player's box is grown by 16 on each side to 96x96 and tested
                // against the node's 64x64 area each update, so no contact is needed.
                if (Game1.player.InMechSuit == true)
                {
                    Rectangle Expanded = new Rectangle((int)Game1.player.position.X-(16), (int)Game1.player.position.Y-(16), 96, 96);
                    Rectangle collectionBox = new Rectangle((int)this.Position.X, (int)this.Position.Y, 64, 64);

                    if (Expanded.Intersects(collectionBox))
                    {
                        Game1.FiveSecINNumber = GLOBALid;
                        Game1.FiveSecINPages = pages;
                        Game1.FiveSecINTimer = 4000;
                        // This path's ticker message omits the count and uses a different sound
                        // cue from the contact path.
                        Game1.gui.AddTickerMessage("Info Node Collected!", new Color(255, 255, 255));
                        Game1.playSoundCue("blank011", Position);
                        Game1.Analytiker.LogSomething("found - INFO NODE");

                        string blurb = "";
                        InfoNodeLibrary.ReturnNode(GLOBALid, out Game1.FiveSecINName, out blurb);
                        if (GLOBALid > 0)//if not the test one...
                        {
                            if (!Game1.Globals.infoNodes.Contains(GLOBALid))
                            {
                                Game1.Globals.infoNodes.Add(GLOBALid);

                                // The thresholds here are 40 and 80 nodes, as on the contact
                                // path.
                                if (Game1.Globals.infoNodes.Count > 39)
                                {
                                    Game1.Achievementer.CheckAchievment(14);
                                }
                                if (Game1.Globals.infoNodes.Count > 79)
                                {
                                    Game1.Achievementer.CheckAchievment(15);
                                }
                            }
                        }
                        Alive = false;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Position is truncated to whole pixels. A 16x16 frame at scale 4 fills the 64x64
            // Size.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle?(new Rectangle(Frame * 16, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle?(new Rectangle(0, 0, 16, 16)), Color.White, 0f, new Vector2(0f), 4, SpriteEffects.None, Zdepth);
        }
    }
}
