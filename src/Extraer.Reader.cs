/*
 * Shows an in-game reader for three text books. Each book's lines are read from disk once, when
 * the object is built. Update moves the selected book's top-line index with the direction inputs
 * and closes the reader on MenuBack. Draw renders a panel with fifteen lines starting at that
 * index and a page counter. showBook picks the book, and Update clears isShowing on close.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public partial class Extraer
    {
        public bool isShowing;
        /// <summary>
        /// Adds up elapsed milliseconds and wraps at one second, keeping the remainder; e.g. 990 +
        /// 16 = 1006 becomes 6.
        /// </summary>
        private int oneSecondPauseTimer;

        /// <summary>
        /// Each book keeps its own top-line index, so each remembers its place. A page is 15 lines,
        /// so index 150 is shown as page 150 / 15 + 1 = 11.
        /// </summary>
        public int book1page;
        public int book2page;
        public int book3page;
        /// <summary>
        /// Update pages and Draw renders only for 1, 2 or 3; any other value, such as the 0 set on
        /// close, draws just the panel.
        /// </summary>
        public int showBook;


        /// <summary>
        /// These are field initializers, so the files are read when an Extraer is constructed, and
        /// a missing file throws there.
        /// </summary>
        string[] pictureofdorian = System.IO.File.ReadAllLines("Content/Books/pictureofdorian.txt");
        string[] aroundtheworld = System.IO.File.ReadAllLines("Content/Books/aroundtheworld.txt");
        string[] princesofmars = System.IO.File.ReadAllLines("Content/Books/princesofmars.txt");

        public void Update(GameTime gameTime)
        {
            oneSecondPauseTimer += gameTime.ElapsedGameTime.Milliseconds;
            if(oneSecondPauseTimer > 999)
            {
                oneSecondPauseTimer -= 1000;
            }
            // MenuBack is checked apart from the paging chain; once showBook is 0, a direction
            // pressed in the same frame changes no page.
            if (Input.MenuBack())
            {
                isShowing = false;
                showBook = 0;
            }
            // The else-if chain handles at most one direction per frame, with Right taking
            // priority; Right and Left move one 15-line page.
            if (Input.PressedRight())
            {
                if(showBook == 1)book1page += 15;
                if(showBook == 2)book2page += 15;
                if(showBook == 3)book3page += 15;
                // All three indices are clamped, not just the selected one. Draw reads up to index
                // + 14, so each file needs at least cap + 15 lines.
                if(book1page > 7124)book1page = 7124;
                if(book2page > 8009)book2page = 8009;
                if(book3page > 8504)book3page = 8504;
            }
            else if (Input.PressedLeft())
            {
                if(showBook == 1)book1page -= 15;
                if(showBook == 2)book2page -= 15;
                if(showBook == 3)book3page -= 15;
                // Clamping at 0 keeps Draw from reading a negative index; e.g. 10 - 15 = -5
                // becomes 0.
                if(book1page < 0)book1page = 0;
                if(book2page < 0)book2page = 0;
                if(book3page < 0)book3page = 0;
            }
            else if (Input.PressedDown())
            {
                // Down and Up jump ten pages (150 lines), clamped the same way.
                if(showBook == 1)book1page += 150;
                if(showBook == 2)book2page += 150;
                if(showBook == 3)book3page += 150;
                if(book1page > 7124)book1page = 7124;
                if(book2page > 8009)book2page = 8009;
                if(book3page > 8504)book3page = 8504;
            }
            else if (Input.PressedUp())
            {
                if(showBook == 1)book1page -= 150;
                if(showBook == 2)book2page -= 150;
                if(showBook == 3)book3page -= 150;
                if(book1page < 0)book1page = 0;
                if(book2page < 0)book2page = 0;
                if(book3page < 0)book3page = 0;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // All three layers are centred on the camera. A translucent 1280x720 backdrop comes
            // first. Next is a title bar, whose origin (550,288) puts it from 288 to 244 pixels
            // above centre. Last is a body box running from 236 above to 284 below.
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1280, 720), new Color(255, 255, 255) * 0.6f, 0, new Vector2(640, 360), 1.0f, SpriteEffects.None, 100 + 10.13f);
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1100, 44), new Color(0, 0, 0, 240), 0, new Vector2(550, 288), 1.0f, SpriteEffects.None, 100 + 10.14f);
            spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X, (int)Game1.Camera.Center.Y), new Rectangle(0, 0, 1100, 520), new Color(0, 0, 0, 240), 0, new Vector2(550, 236), 1.0f, SpriteEffects.None, 100 + 10.15f);

            if (showBook == 1)
            {
                // The title is centred by subtracting half its measured width, and it sits inside
                // the title bar.
                spriteBatch.DrawString(Game1.hudFont, "A Princess Of Mars", new Vector2(Game1.Camera.Center.X - Game1.hudFont.MeasureString("A Princess Of Mars").X / 2, Game1.Camera.Center.Y - 282), Color.Yellow, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 100 + 10.2f);
                // Lines are drawn 27 pixels apart from 200 above centre, so the fifteenth lands at
                // -200 + 14 * 27 = 178, clear of the page label at +230.
                for (int i = book1page; i < book1page + 15; i++)
                {
                    spriteBatch.DrawString(Game1.font_6, princesofmars[i], new Vector2(Game1.Camera.Center.X - 480, Game1.Camera.Center.Y - 200 + (i - book1page) * 27), Color.White, 0, Vector2.Zero, 3.00f, SpriteEffects.None, 100 + 10.2f);
                }
                // Integer division gives the page; e.g. index 7124 gives 7124 / 15 + 1 = 475.
                spriteBatch.DrawString(Game1.font_6, "page " + (book1page / 15 + 1) + " of 475", new Vector2(Game1.Camera.Center.X - 470, Game1.Camera.Center.Y + 230), Color.Yellow, 0, Vector2.Zero, 3.00f, SpriteEffects.None, 100 + 10.2f);
            }
            if (showBook == 2)
            {
                spriteBatch.DrawString(Game1.hudFont, "Around The World In Eighty Days", new Vector2(Game1.Camera.Center.X - Game1.hudFont.MeasureString("Around The World In Eighty Days").X / 2, Game1.Camera.Center.Y - 282), Color.Yellow, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 100 + 10.2f);
                for (int i = book2page; i < book2page + 15; i++)
                {
                    spriteBatch.DrawString(Game1.font_6, aroundtheworld[i], new Vector2(Game1.Camera.Center.X - 480, Game1.Camera.Center.Y - 200 + (i - book2page) * 27), Color.White, 0, Vector2.Zero, 3.00f, SpriteEffects.None, 100 + 10.2f);
                }
                spriteBatch.DrawString(Game1.font_6, "page " + (book2page / 15 + 1) + " of 534", new Vector2(Game1.Camera.Center.X - 470, Game1.Camera.Center.Y + 230), Color.Yellow, 0, Vector2.Zero, 3.00f, SpriteEffects.None, 100 + 10.2f);
            }
            if (showBook == 3)
            {
                spriteBatch.DrawString(Game1.hudFont, "The Picture Of Dorian Gray", new Vector2(Game1.Camera.Center.X - Game1.hudFont.MeasureString("The Picture Of Dorian Gray").X / 2, Game1.Camera.Center.Y - 282), Color.Yellow, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 100 + 10.2f);
                for (int i = book3page; i < book3page + 15; i++)
                {
                    spriteBatch.DrawString(Game1.font_6, pictureofdorian[i], new Vector2(Game1.Camera.Center.X - 480, Game1.Camera.Center.Y - 200 + (i - book3page) * 27), Color.White, 0, Vector2.Zero, 3.00f, SpriteEffects.None, 100 + 10.2f);
                }
                spriteBatch.DrawString(Game1.font_6, "page " + (book3page / 15 + 1) + " of 567", new Vector2(Game1.Camera.Center.X - 470, Game1.Camera.Center.Y + 230), Color.Yellow, 0, Vector2.Zero, 3.00f, SpriteEffects.None, 100 + 10.2f);
            }


            // The icon is chosen by input device; at scale 4 a 16x16 cell covers 64x64 pixels.
            if (Input.UsingController)
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382, (int)Game1.Camera.Center.Y + 212), new Rectangle(0, 48, 16, 16), Color.White, 0, new Vector2(0, 0), 4.0f, SpriteEffects.None, 100 + 10.33f);
            else
                spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Game1.Camera.Center.X + 382, (int)Game1.Camera.Center.Y + 208), new Rectangle(144, 0, 16, 16), Color.White, 0, new Vector2(0, 0), 4.0f, SpriteEffects.None, 100 + 10.33f);

            spriteBatch.DrawString(Game1.dialogueFont, "Back", new Vector2(Game1.Camera.Center.X + 450, Game1.Camera.Center.Y + 232), Color.White, 0, Vector2.Zero, 1.0f, SpriteEffects.None, 100 + 10.2f); 
        }
    }
}
