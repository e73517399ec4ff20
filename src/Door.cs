using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    /// <summary>
    /// This is a level object
    /// </summary>
    public class Door : LevelObject
    {
        public string nextLevelName; //the name of the level this door takes you to
        /// <summary>
        /// Passed to the game when fading out so the next level can place the player at the
        /// matching door.
        /// </summary>
        public int doorNumber; //what door you need to be looking at to transfer rooms
        private float timer; //How long until the next animation frame

        public int frame; //frame set up
        public int row; //row set up

        public bool closing; 
        public float fps = 6; //how fast the door flickers
        public bool active = true; //whether the door animates or not

        public Vector2 scrollPercent = Vector2.Zero; //used to scroll the objects at a different speed

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="number"></param>
        /// <param name="position"></param>
        /// <param name="size"></param>
        /// <param name="nextLN"></param>
        public Door(int number, Vector2 position, Vector2 size, string nextLN)
        {
            Name = "door";
            Position = position;
            Size = size;
            Zdepth = 50.0102f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/door-34x28-8-9");

            doorNumber = number;
            nextLevelName = nextLN;
        }

        /// <summary>
        /// collision with the player
        /// </summary>
        /// <param name="xy"></param>
        public override void onCollision(string xy)
        {
            //if it collides on the side
            if (xy == "x")
            {
                if (active)
                {
                    Rectangle playerDoorCheck = new Rectangle((int)Game1.player.position.X + 60, (int)Game1.player.position.Y, 4, 64);
                    // Door hit box is shifted by the parallax scroll the same way Draw shifts the
                    // sprite, so the check matches what is on screen.
                    Rectangle checkRect = new Rectangle(-(int)((Game1.Camera.Center.X - (Game1.GAME_WIDTH/2)) * scrollPercent.X) + (int)Position.X + 30, (int)Position.Y , (int)Size.X - 5, (int)Size.Y + 2);

                    //check to see if the player 'enters' the door
                    if (playerDoorCheck.Intersects(checkRect) && Game1.player.onGround && row != 28)
                    {
                        Game1.player.canInteract = Player.InteractOptions.general;
                        if (Input.PressedInteract() && active)
                        {
                            row = 28; //go to the opening/closing row
                            frame = 0;
                            Game1.player.gunOutTimer = 0;
                            Game1.player.canInteract = Player.InteractOptions.none;
                            Game1.player.facingBack = true;
                            Game1.playSoundCue("doorOpen", Position);
                        }
                    }
                    else if (row == 28)
                    {
                        // While the door opens, the player is pulled 0.5 pixels per collision
                        // toward the door's scrolled X until centred.
                        if (Game1.player.position.X < -(int)((Game1.Camera.Center.X - (Game1.GAME_WIDTH / 2)) * scrollPercent.X) + Position.X)
                        {
                            Game1.player.position.X += .5f;
                        }
                        if (Game1.player.position.X > -(int)((Game1.Camera.Center.X - (Game1.GAME_WIDTH / 2)) * scrollPercent.X) + Position.X)
                        {
                            Game1.player.position.X -= .5f;
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// Update the frames of the object
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            timer += gameTime.ElapsedGameTime.Milliseconds; //update timer
            //animation for the main door (when door is closed)
            if (row == 0 && timer > (1000 / fps))
            {
                timer = 0;
                frame++;
                if (frame > 7)
                {
                    frame = 0;
                }
            }
            //animation when the door is opening - open the door to transfer levels
            //then close the door after
            if (row == 28 && timer > 71 && !Game1.fadeOut && !closing)
            {
                timer = 0;
                frame++;
                if (frame >= 8)
                {
                    Game1.fadeOut = true;
                    Game1.fadeNewLevelName = nextLevelName;
                    Game1.fadeNewDoorNumber = doorNumber;
                }
            }
            //the door closing animation, going once the success or fail animation is done
            if (row == 28 && timer > 71 && closing)
            {
                timer = 0;
                frame--;
                // Closing counts frame down to 0 and only stops on exactly 0, so it must start
                // from a frame above 0.
                if (frame == 0)
                {
                    row = 0;
                    frame = 0;
                    closing = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 screenMovement = new Vector2(0);
            if (Game1.CurrentLevel.cameraBoundsWidth > 21)
            {
                screenMovement.X = (Game1.Camera.Center.X - (Game1.GAME_WIDTH / 2)) * scrollPercent.X;
            }
            if (Game1.CurrentLevel.cameraBoundsHeight > 11)
            {
                screenMovement.Y = (Game1.Camera.Center.Y - (Game1.GAME_HEIGHT/2)) * scrollPercent.Y;
            }
            // row is used directly as the pixel Y of the source rectangle, so row 28 is the second
            // 28-pixel strip of the sheet.
            spriteBatch.Draw(Sprite, -screenMovement + Position - new Vector2(38, 48), new Rectangle(frame * 34, row, 34, 28), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // This overload ignores row and always draws the closed idle strip at the given
            // position without scroll.
            spriteBatch.Draw(Sprite, pos - new Vector2(38, 48), new Rectangle(frame * 34, 0, 34, 28), Color.White, 0, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
        }
    }
}
