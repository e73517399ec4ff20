/*
 * Drives the weapon-selection popup shown above the player. Each update grows scale by 0.5 up to 4
 * and moves number through the player's GunsHas list with right and left input, wrapping at both
 * ends. That gun is then assigned as mainWeapon, and UsingBlaster is cleared. draw shows the
 * background once scale passes 1.5 and the name and icons once it passes 3.8, so the popup grows
 * in over several frames. The icons show the previous, selected and next guns, each tinted red
 * when Ammo is below that gun type's threshold.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class GunSwitcher
    {
        Texture2D black;
        Texture2D guns;
        /// <summary>
        /// Growth factor; it serves both as draw scale and as the threshold for revealing parts of
        /// the popup.
        /// </summary>
        public float scale;
        public bool showing;

        /// <summary>
        /// Index of the selected gun in Game1.player.GunsHas.
        /// </summary>
        public int number;

        public GunSwitcher()
        {
            black = Game1.content.Load<Texture2D>("Sprites/GUI/GunSwitcher/blackboxbackground-75x63");
            guns = Game1.content.Load<Texture2D>("Sprites/GUI/GunSwitcher/guns_24x24");
        }

        public void update(GameTime gameTime)
        {
            // From 0, scale takes 8 updates to reach 4. It passes 1.5 at the 4th update (2.0) and
            // 3.8 at the 8th (4.0).
            if (scale < 4)
            {
                scale += 0.5f;
            }
            if (Input.PressedRight())
            {
                Game1.playSoundCue("hero_switchGuns", Game1.Camera.Center);
                number++;
                // Moving right past the last gun wraps to index 0; with three guns, index 2
                // becomes 0.
                if (number > Game1.player.GunsHas.Count - 1)
                {
                    number = 0;
                }
            }
            else if (Input.PressedLeft())
            {
                Game1.playSoundCue("hero_switchGuns", Game1.Camera.Center);
                number--;
                if (number < 0)
                {
                    number = Game1.player.GunsHas.Count - 1;
                }
            }
            // This runs every update, even without input. GunsHas must hold at least one gun, or
            // index 0 is out of range.
            Game1.player.mainWeapon = Game1.player.GunsHas[number];
            Game1.player.UsingBlaster = false;
        }

        public void draw(SpriteBatch spriteBatch)
        {
            if(scale>1.5f)
            {
                // Anchor: 32 right of and 48 below the player's position, truncated to whole
                // pixels.
                Vector2 start = new Vector2((int)Game1.player.position.X+32, (int)Game1.player.position.Y+48);
                
                
                // Only the top 32 rows of the background are drawn, with origin (30, 31) and
                // stretched 1.2 times wider than tall.
                int height = 32;

                //black box...
                spriteBatch.Draw(black, start + new Vector2(0, -68), new Rectangle(0, 0, 60, height), Color.White, 0f, new Vector2(30f, 31), new Vector2(scale*1.2f, scale), SpriteEffects.None, 99);

                //gun name...
                if(scale>3.8f)
                {
                    int row = 0;
                    string text = "UP7A Blaster";
                    text = Game1.player.GunsHas[number].Name;
                    // The name is centred over the anchor by subtracting half its measured width,
                    // and it sits 184 pixels above the anchor.
                    spriteBatch.DrawString(Game1.dialogueFont, text, start + new Vector2(-Game1.dialogueFont.MeasureString(text).X / 2, -184), Color.Yellow, 0f, new Vector2(0), 1, SpriteEffects.None, 99.05f);

                    int column = 0;

                    //now, do the other weapons!
                    Color col = Color.White;
                    SpriteEffects spriteEffects = SpriteEffects.None;
                    if (Game1.player.direction == -1)
                    {
                        spriteEffects = SpriteEffects.FlipHorizontally;
                    }
                    // Three slots: i runs from number - 1 to number + 1. row 0, 1 and 2 place them
                    // 92 pixels left, centred and 92 pixels right.
                    for (int i = number - 1; i < number + 2; i++)
                    {
                        col = Color.White;
                        column = 0;
                        int ii = i;
                        // Neighbours outside the list wrap, so with number 0 the left slot shows
                        // the last gun. With a single gun, all three slots show it.
                        if (ii < 0)
                        {
                            ii = Game1.player.GunsHas.Count - 1;
                        }
                        if (ii > Game1.player.GunsHas.Count - 1)
                        {
                            ii = 0;
                        }

                        // Each gun type picks a column in the 24-pixel icon sheet and an ammo
                        // threshold. A gun matching none of these keeps column 0 and a white tint,
                        // and no type here uses column 7.
                        if (Game1.player.GunsHas[ii] is Gun_TriGun)
                        {
                            column = 1;
                            if (Game1.player.Ammo < 2)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_RocketLauncher)
                        {
                            column = 2;
                            if (Game1.player.Ammo < 8)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_Automatic)
                        {
                            column = 3;
                            if (Game1.player.Ammo < 2)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_RailGun)
                        {
                            column = 4;
                            if (Game1.player.Ammo < 6)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_LightRevolver)
                        {
                            column = 5;
                            if (Game1.player.Ammo < 4)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_Radial)
                        {
                            column = 6;
                            if (Game1.player.Ammo < 2)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_GrenadeLauncher)
                        {
                            column = 8;
                            if (Game1.player.Ammo < 8)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_Tracker)
                        {
                            column = 9;
                            if (Game1.player.Ammo < 6)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_Mortar)
                        {
                            column = 10;
                            if (Game1.player.Ammo < 4)
                            {
                                col = Color.Red;
                            }
                        }
                        else if (Game1.player.GunsHas[ii] is Gun_Boomerang)
                        {
                            column = 11;
                            if (Game1.player.Ammo < 8)
                            {
                                col = Color.Red;
                            }
                        }

                        Vector2 imgPos = start + new Vector2(-92, -110);
                        if (row == 1)
                        {
                            imgPos = start + new Vector2(0, -110);
                        }
                        if (row == 2)
                        {
                            imgPos = start + new Vector2(92, -110);
                        }

                        // The selected gun uses the sheet's second row (y 24) and the others the
                        // first. Icons are centred on origin 12 and flipped when the player faces
                        // left.
                        if (ii == number)
                        {
                            //its the selected gunz...
                            spriteBatch.Draw(guns, imgPos, new Rectangle(column*24, 24, 24, 24), col, 0f, new Vector2(12f), scale, spriteEffects, 99.1f);
                        }
                        else
                        {
                            spriteBatch.Draw(guns, imgPos, new Rectangle(column * 24, 0, 24, 24), col, 0f, new Vector2(12f), scale, spriteEffects, 99.1f);
                        }
                        row++;
                    }

                    
                }
            }
        }
    }
}
