using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// A wall cocoon that hangs until the player passes below it within heightRadius and
    /// widthRadius, then fades into a skeleton breaking out and drops a SlimeSkeleton enemy once,
    /// on reaching frame 9.
    /// </summary>
    public class Cocoon : LevelObject
    {
        private Texture2D skeleton;
        private bool playedsound;
        public Vector2 scrollPercent = new Vector2(0f);
        public int heightRadius = 300;
        public int widthRadius = 300;

        public Cocoon(Vector2 position)
        {
            Name = "Cocoon";
            Position = position;
            // Velocity.X picks one of five cocoon frames (0 to 4) and Velocity.Y holds the state:
            // exactly -100 means hanging, 0 up to 1 means fading out, and 1 or more means the
            // break-out animation runs.
            Velocity = new Vector2((float)Game1.RandomNumber.Next(5), -100f); //- this is where the hanging effect is stored, negative is hanging, positive is falling off the wall.
            Size = new Vector2(64f, 64f);
            Zdepth = 55f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Cocoon/slimed-people-32x32-5");
            skeleton = Game1.content.Load<Texture2D>("Sprites/LevelObjects/Cocoon/skeletonBreak-32x32-11");
        }

        public override void onCollision(string xy)
        {
        }

        public override void Update(GameTime gameTime)
        {
			#region Fall update
            Timer += gameTime.ElapsedGameTime.Milliseconds;

            // Any value other than -100 starts the fall, so setting Velocity.Y to 0 is the only
            // trigger shown here.
            if (Velocity.Y > -100f)
            {
                if (Velocity.Y < 1f)
                {//if the Velocity(hanging on the wall) is set to anything greater than -100 it will begin to fall starting at 0 and eventually stopping at 1
                    // At 0.005 per update the fade takes about 200 updates to reach 1.
                    Velocity.Y += .005f;
                }
                else if (Frame < 9 && Timer > 100f)
                {//if the Velocity.Y being greater that 1 means it's falling off the wall it's time to animate the egg falling
                    Timer = 0f;
                    Frame++;
                    // Frame only rises while below 9, so this branch spawns exactly one skeleton
                    // per cocoon.
                    if (Frame == 9)
                    {//when the egg is about to hit the ground it spawns a melee skeleton enemy
                        Vector2 allscroll = new Vector2(0f);
                        // The same parallax offset as Draw, so the skeleton appears where the
                        // cocoon is drawn. With scrollPercent 0.5 and the camera centre at X 1640,
                        // the offset is (1640-640)*0.5 = 500.
                        if (Game1.CurrentLevel.cameraBoundsWidth > 21)
                        {
                            allscroll.X = (int)((Game1.Camera.Center.X - 640f) * scrollPercent.X);
                        }
                        if (Game1.CurrentLevel.cameraBoundsHeight > 11)
                        {
                            allscroll.Y = (int)((Game1.Camera.Center.Y - 360f) * scrollPercent.Y);
                        }
                        // 63,63 moves the spawn point near the centre of the 128-pixel sprite (32
                        // pixels drawn at 4x scale).
                        SlimeSkeleton slimeSkeleton = new SlimeSkeleton(Position + new Vector2(63f, 63f) - allscroll);
                        slimeSkeleton.currentAnimation = SlimeSkeleton.Animations.fall; //setting the skeleton to spawn falling off the wall
                        slimeSkeleton.Velocity = new Vector2(2f, 0f);
                        if (Game1.CurrentLevel.name.Contains("boss"))
                        {
                            slimeSkeleton.Health = 11;
                        }
                        Game1.CurrentLevel.Enemies.Add(slimeSkeleton);
                        Game1.playSoundCue("cocoon_dropOffWall", Position);
                    }
                }
            }
            else //if the Velocity is on it's default -100 setting it will check if the player is running near it, when the player is straight below within a certain bounds the velocity will set to 0 and it will begin to fall
            {
                if (!Game1.CurrentLevel.name.Contains("boss"))//in a boss level the cocoon doesn't react to the player
                {
                    // The trigger area is a box that reaches heightRadius below the cocoon and
                    // widthRadius to either side. The player must be strictly below Position.Y, so
                    // passing above never triggers it.
                    if (Game1.player.position.Y > Position.Y && Game1.player.position.Y < Position.Y + heightRadius && Game1.player.position.X > Position.X - widthRadius && Game1.player.position.X < Position.X + widthRadius)
                    {
                        Velocity.Y = 0f;
                    }
                    // This plays once on the first hanging update in a non-boss level, whether or
                    // not the player is near, and does not wait for the trigger.
                    if (!playedsound)
                    {
                        Game1.playSoundCue("cocoon_dissolving", Position);
                        playedsound = true;
                    }
                }
            }
			#endregion
			#region Animate
            // Timer is shared with the frame animation, which resets it every 100 ms, so drips
            // only happen while hanging or once frame 9 is reached.
            if (Timer > 1000f)
            {//this part makes a giblet drip off the cocoon once a second
                Timer = 0f;
                // The drip spawns at a random point inside a 64x64 box offset 32 pixels into the
                // sprite.
                Vector2 vector = new Vector2((float)Game1.RandomNumber.Next((int)Position.X + 32, (int)Position.X + 32 + (int)Size.X), (float)Game1.RandomNumber.Next((int)Position.Y + 32, (int)Position.Y + 32 + (int)Size.Y));
                Vector2 vector2 = new Vector2(0f, 2f);
                Game1.giblets.Add(new Giblet(vector, vector2, 4, 4, Game1.RandomNumber.Next(-18, 18), (float)Game1.RandomNumber.Next(52, 80) + (float)(Game1.RandomNumber.Next(1000) / 1000f), 32));
            }
			#endregion
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 allscroll = new Vector2(0f);
            if (Game1.CurrentLevel.cameraBoundsWidth > 21)
            {
 allscroll.X = (int)((Game1.Camera.Center.X - 640f) * scrollPercent.X);
            }
            if (Game1.CurrentLevel.cameraBoundsHeight > 11)
            {
  allscroll.Y = (int)((Game1.Camera.Center.Y - 360f) * scrollPercent.Y);
            }
            if (Frame == 9)
            {
 spriteBatch.Draw(skeleton, Position - allscroll - new Vector2(0f, 0f), new Rectangle?(new Rectangle(288, 0, 32, 32)), Color.White * 0.8f, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 1f);
            }
            // Alpha follows Velocity.Y, so the skeleton fades in over 0 to 1 while the cocoon
            // fades out at 1.3 minus Velocity.Y. The cocoon layer stops drawing once Velocity.Y
            // reaches 1.
            if (Velocity.Y > 0f)
            {//if the Velocity is above zero (meaning it's falling off the wall) than it will draw the skeleton breaking out on top of the cocoon with its alpha depending on the Velocity
                spriteBatch.Draw(skeleton, Position - allscroll - new Vector2(0f, 0f), new Rectangle?(new Rectangle(Frame * 32, 0, 32, 32)), Color.White * Velocity.Y, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 1f);
                if (Velocity.Y < 1f)
                {
                    spriteBatch.Draw(Sprite, Position - allscroll - new Vector2(0f, 0f), new Rectangle?(new Rectangle((int)Velocity.X * 32, 0, 32, 32)), Color.White * (1.3f - Velocity.Y), 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
                }
            }
            else //while it is still hanging on the wall the cocoon is drawn normally
            {
                // When hanging, Velocity.Y is -100, so the multiplier is 101. Colour scaling
                // clamps this, which draws the sprite opaque.
                spriteBatch.Draw(Sprite, Position - allscroll - new Vector2(0f, 0f), new Rectangle?(new Rectangle((int)Velocity.X * 32, 0, 32, 32)), Color.White * (1f - Velocity.Y), 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
            }
            // The four markers show the edges of the trigger range. Only the one below the cocoon
            // actually bounds the check in Update.
            if (Game1.objectEditor.debugging) //it outlines the area around the cocoon that it will fall from when the player comes within this range
            {
                spriteBatch.Draw(Game1.square, Position + new Vector2(0f, (float)heightRadius), new Rectangle?(new Rectangle(0, 0, 16, 16)), new Color(255, 255, 255, 200), 0f, new Vector2(8f, 8f), 1f, SpriteEffects.None, Zdepth - 0.12f);
                spriteBatch.Draw(Game1.square, Position - new Vector2(0f, (float)heightRadius), new Rectangle?(new Rectangle(0, 0, 16, 16)), new Color(255, 255, 255, 200), 0f, new Vector2(8f, 8f), 1f, SpriteEffects.None, Zdepth - 0.12f);
                spriteBatch.Draw(Game1.square, Position + new Vector2((float)widthRadius, 0f), new Rectangle?(new Rectangle(0, 0, 16, 16)), new Color(255, 255, 255, 200), 0f, new Vector2(8f, 8f), 1f, SpriteEffects.None, Zdepth - 0.12f);
                spriteBatch.Draw(Game1.square, Position - new Vector2((float)widthRadius, 0f), new Rectangle?(new Rectangle(0, 0, 16, 16)), new Color(255, 255, 255, 200), 0f, new Vector2(8f, 8f), 1f, SpriteEffects.None, Zdepth - 0.12f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {//for the Object Selector
            spriteBatch.Draw(Sprite, position - new Vector2(0f, 0f), new Rectangle?(new Rectangle((int)Velocity.X * 32, 0, 32, 32)), Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }
}
