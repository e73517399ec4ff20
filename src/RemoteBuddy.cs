/*
 * A player-steered drone. Update turns arrow keys or the left stick into a capped velocity with
 * friction, checks a 64x64 box centred on Position for beam door switches and triggers, then moves
 * and pushes itself out of solid grid tiles. canInteract, set in Update, tells Draw to show a
 * button prompt above the drone.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace SYSAZA
{
    public class RemoteBuddy
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public Texture2D Sprite;
        public float Zdepth;
        public bool Alive;
        public SpriteEffects Se;
        public int Frame;
        public int Timer;

        public bool canInteract;

        /// <summary>
        /// Checked before each 0.5 step, so speed overshoots a little: held from 4.8 it goes to
        /// 5.1, then 4.9, then 5.2, hovering near 5.
        /// </summary>
        int MAXSPEED = 5;

        public RemoteBuddy()
        {
            Position = Vector2.Zero;
            Velocity = new Vector2(0, 0);

            Sprite = Game1.content.Load<Texture2D>("Sprites/Player/RemoteBuddy/zippyBuddyBot-26x23-2");
        }

        public void Update(GameTime gameTime)
        {
            //Animation
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 100)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                {
                    Frame = 0;
                }
            }


            //Input
            //Horizontal
            if (Input.IsKeyDown(Input.leftKey) || Input.gps.ThumbSticks.Left.X < -0.2f)
            {
                Se = SpriteEffects.FlipHorizontally;
                // A held direction nets 0.3 per update after friction (0.5 in, 0.2 out); opposing
                // keys together cancel, leaving only friction.
                if (Velocity.X > -MAXSPEED) { Velocity.X -= 0.5f; }
            }
            if (Input.IsKeyDown(Input.rightKey) || Input.gps.ThumbSticks.Left.X > 0.2f)
            {
                Se = SpriteEffects.None;
                if (Velocity.X < MAXSPEED) { Velocity.X += 0.5f; }
            }

            //Vertical
            if (Input.IsKeyDown(Input.upKey) || Input.gps.ThumbSticks.Left.Y < -0.2f)
            {
                if (Velocity.Y > -MAXSPEED) { Velocity.Y -= 0.5f; }
            }
            if (Input.IsKeyDown(Input.downKey) || Input.gps.ThumbSticks.Left.Y > 0.2f)
            {
                if (Velocity.Y < MAXSPEED) { Velocity.Y += 0.5f; }
            }           


            //Deceleration
            if (Velocity.X > 0)
            {
                Velocity.X -= 0.2f;
            }
            if (Velocity.X < 0)
            {
                Velocity.X += 0.2f;
            }
            if (Velocity.Y > 0)
            {
                Velocity.Y -= 0.2f;
            }
            if (Velocity.Y < 0)
            {
                Velocity.Y += 0.2f;
            }
            // Friction moves in 0.2 steps, so leftovers are cleared here instead of swinging
            // across zero; e.g. 0.3 falls to 0.1 and becomes 0.
            if (Velocity.X > -0.3f && Velocity.X < 0.3f) { Velocity.X = 0; }
            if (Velocity.Y > -0.3f && Velocity.Y < 0.3f) { Velocity.Y = 0; }

            Rectangle myRec;

            //Touching of Beam Door Switches & Beam Door Triggers
            canInteract = false;
            // Cleared each update first, so the prompt shows only while something overlaps now;
            // this box uses the position from before this update's move.
            myRec = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
            foreach (LevelObject lo in Game1.CurrentLevel.LevelObjects)
            {
                if (lo is BeamDoorSwitch || lo is BeamDoorTrigger)
                {
                    Rectangle switchRec = new Rectangle((int)lo.Position.X, (int)lo.Position.Y, (int)lo.Size.X, (int)lo.Size.Y);
                    if (switchRec.Intersects(myRec))
                    {
                        canInteract = true;
                        if (Input.PressedInteract())
                        {
                            // Each overlapping switch or trigger is told directly when interact is
                            // pressed.
                            lo.RemoteBuddyCollision();
                        }
                    }
                }
            }

            //Collision stuffs!
            //Collide with world
            int maxRow = Game1.CurrentLevel.Grid_Collision.GetLength(0);
            // Only tiles from one before to one after the current tile are tested, as the +2 bound
            // is exclusive, clamped to the grid; e.g. X 300 with 64-pixel tiles gives columns 3 to
            // 5.
            int maxCol = Game1.CurrentLevel.Grid_Collision.GetLength(1);

            int leftBoundCol = (int)(Position.X / Game1.TileSize) - 1; // -1
            int rightBoundCol = (int)(Position.X / Game1.TileSize) + 2; // +2
            int topBoundRow = (int)(Position.Y / Game1.TileSize) - 1; // -1
            int bottomBoundRow = (int)(Position.Y / Game1.TileSize) + 2; // +2
            
            if (leftBoundCol < 0) { leftBoundCol = 0; }
            if (rightBoundCol > maxCol) { rightBoundCol = maxCol; }
            if (topBoundRow < 0) { topBoundRow = 0; }
            if (bottomBoundRow > maxRow) { bottomBoundRow = maxRow; }

            //Actual Collision 
            Position.Y += Velocity.Y;
            // Y is moved and resolved before X, each with a fresh box, so a corner contact settles
            // one axis at a time; Velocity is kept, so a held push hits the tile again and is put
            // back.
            myRec = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
            for (int row = topBoundRow; row < bottomBoundRow; row++)
            {
                for (int col = leftBoundCol; col < rightBoundCol; col++)
                {
                    // Grid values 1 and 5 are both solid here.
                    if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || Game1.CurrentLevel.Grid_Collision[row, col] == 5)
                    {
                        Rectangle block = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (myRec.Intersects(block))
                        {
                            // A centre below the tile's top is set 96 below that top; otherwise
                            // the box's bottom lands on the tile's top edge.
                            if (Position.Y > row * Game1.TileSize) { Position.Y = row * Game1.TileSize + 64 + 32; }
                            else { Position.Y = row * Game1.TileSize - 32; }
                        }
                    }
                }
            }

            Position.X += Velocity.X;
            myRec = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
            for (int row = topBoundRow; row < bottomBoundRow; row++)
            {
                for (int col = leftBoundCol; col < rightBoundCol; col++)
                {
                    if (Game1.CurrentLevel.Grid_Collision[row, col] == 1 || Game1.CurrentLevel.Grid_Collision[row, col] == 5)
                    {
                        Rectangle block = new Rectangle(col * Game1.TileSize, row * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                        if (myRec.Intersects(block))
                        {
                            // Same on X: a centre right of the tile's left edge goes 96 past it,
                            // otherwise the box's right edge meets that edge.
                            if (Position.X > col * Game1.TileSize) { Position.X = col * Game1.TileSize + 64 + 32; }
                            else { Position.X = col * Game1.TileSize - 32; }
                        }
                    }
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Frame picks one of two 26x23 cells, origin (13, 12) centres it at scale 4, and Se
            // mirrors it after steering left.
            spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 26, 0, 26, 23), Color.White, 0, new Vector2(13, 12), 4, Se, 70.4815f);

            if (canInteract)
            {
                // Controller players get the glyph from row 2 of the button sheet at scale 4;
                // keyboard players get row 0 at scale 3, a little higher.
                if (Input.UsingController)
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(0, -32 * 2), new Rectangle(1 * 16, 2 * 16, 16, 16), new Color(255, 255, 255), 0f, new Vector2(8, 8), 4f, SpriteEffects.None, 100.05f);
                }
                else
                {
                    spriteBatch.Draw(Game1.hudButtons, new Vector2((int)Position.X, (int)Position.Y) + new Vector2(0, -32 * 2.125f), new Rectangle(1 * 16, 0 * 16, 16, 16), new Color(255, 255, 255), 0f, new Vector2(8, 8), 3f, SpriteEffects.None, 105.05f);
                }
            }
        }
    }
}
