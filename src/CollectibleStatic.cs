/*
 * A pickup that bobs in place, animates and is taken once on contact: onCollision passes its type
 * and size to the player and clears Alive, after which Draw shows nothing. Update drives two
 * things each call, a frame or type-swap timer and the vertical bob offset. Types 4 and 5 at size
 * 0 use a seven-frame oneUp sheet instead of the shared collectables sheet, and collecting type 4
 * or 5 records the pickup in Objects_Status.
 */
namespace SYSAZA
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class CollectibleStatic : LevelObject
    {
        public int type;
        public int size;

        private Vector2 offset = new Vector2(0f, 0f);

        /// <summary>
        /// Starts at a random point from 0 to 119 of the bob cycle, so pickups placed together do
        /// not move in step; a value above 60 resets to 0 on the first Update.
        /// </summary>
        private float velTimer = (float)Game1.RandomNumber.Next(0, 120);

        public CollectibleStatic(Vector2 position, int size, int type)
        {
            this.Name = "collectibleStatic";
            this.Position = position;
            this.type = type;
            this.size = size;

            if (size == 0)
            {
                this.Size = new Vector2(64f);

            }
            else if (size == 1)
            {
                this.Size = new Vector2(32f);
            }
            else
            {
                this.Size = new Vector2(16f);
            }
            this.Zdepth = (float)(Game1.RandomNumber.Next(50, 66) + Game1.RandomNumber.Next(100) / 100f);
        }

        public override void onCollision(string xy)
        {
            if (this.Alive)
            {
                if(this.type == 4 || this.type == 5)
                {
                    // The record holds the current level name, this object's name and its
                    // position; nothing here checks for an existing entry, so each pickup taken
                    // adds one.
                    Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, this.Name, Position));
                }
                Game1.player.RecieveCollectables(this.type, this.size);
                this.Alive = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Timer gains 0.7 per elapsed millisecond: at 16 ms per update it gains 11.2, so the
            // 50 threshold below passes on the fifth update and the 200 threshold on the
            // eighteenth.
            this.Timer += gameTime.ElapsedGameTime.Milliseconds * 0.7f;

            if((this.type == 4 || this.type == 5) && this.size == 0)
            {
                if (this.Timer > 50f)
                {
                    this.Timer = 0f;
                    this.Frame++;

                    if (this.Frame > 6)
                    {
                        this.Frame = 0;
                    }
                }
            }
            else if (this.Timer > 200f)
            {
                this.Timer = 0f;

                // Flips type within its pair (0 and 1, 2 and 3, 4 and 5, 6 and 7), which swaps the
                // sprite column and also changes the type the player receives if it is collected
                // at that moment.
                if (this.type == 0 || this.type == 2 || this.type == 4 || this.type == 6)
                {
                    this.type++;
                }
                else
                {
                    this.type--;
                }
            }

            this.velTimer += 1f;
            if (this.velTimer > 60f)
            {
                this.velTimer = 0f;
            }
            // Over a 61-update cycle the offset moves up while velTimer is 0 to 30 and down while
            // it is 31 to 60, 0.05 pixels per update.
            if (this.velTimer > 30f)
            {
                
                this.offset += new Vector2(0f, 0.05f);
                return;
            }
            this.offset -= new Vector2(0f, 0.05f);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (this.Alive)
            {
                if(this.size == 0)
                {
                    if(this.type == 4 || this.type == 5)
                    {
                        spriteBatch.Draw(Game1.Texturer.oneUp, this.Position + this.offset + new Vector2(this.Size.X / 2f), new Rectangle?(new Rectangle(this.Frame * 24, 0, 24, 24)), new Color(255, 255, 255, 255), 0f, new Vector2(12), 4f, 0, this.Zdepth);
                        return;
                    }
                }
                // Picks an 18 by 18 cell with the column set by type and the row by size, drawn at
                // 4x scale around its centre, which is placed at the box centre plus the bob
                // offset.
                spriteBatch.Draw(Game1.Texturer.collectables, this.Position + this.offset + new Vector2(this.Size.X / 2f), new Rectangle?(new Rectangle(this.type * 18, this.size * 18, 18, 18)), new Color(255, 255, 255, 255), 0f, new Vector2(9f), 4f, 0, this.Zdepth);
            }
        }

        /// <summary>
        /// Draws the collectables cell at the given spot, ignoring Alive, the bob offset and the
        /// animated oneUp sheet.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {

                spriteBatch.Draw(Game1.Texturer.collectables, position + new Vector2(this.Size.X / 2f), new Rectangle?(new Rectangle(this.type * 18, this.size * 18, 18, 18)), new Color(255, 255, 255, 255), 0f, new Vector2(9f), 4f, 0, this.Zdepth);
        }
    }
}
