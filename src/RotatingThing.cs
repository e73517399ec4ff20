/*
 * A spinning hazard: a centre piece with a chain of small orbs and a larger end orb that circle it
 * and hurt the player on contact. Update advances the animation frame, turns rotation by
 * Velocity.X times Velocity.Y degrees, and tests 24 px boxes along the arm against the player's
 * rectangle. Draw places the orbs along the same angle through AngleToVector, and length sets how
 * far the arm reaches.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SYSAZA
{
    public class RotatingThing : LevelObject
    {
        public int length = 2;
        public float rotation;
        public int rotateTimer;
        public Vector2 rotateVector = new Vector2(0);

        Texture2D smallthing;
        Texture2D largeThing;

        public RotatingThing(Vector2 position)
        {
            this.Name = "rotatingThing";
            this.Position = position;
            // Not a movement speed here: Update multiplies the two parts into degrees of turn per
            // update, so (1, 1) gives one degree.
            this.Velocity = new Vector2(1, 1);
            this.Size = new Vector2(64, 64);

            this.Zdepth = 64f + (Game1.RandomNumber.Next(1000) / 1000f);

            this.Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingThing/center-14x14-5");

            this.smallthing = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingThing/smallOrb-7x7-2");

            this.largeThing = Game1.content.Load<Texture2D>("Sprites/LevelObjects/RotatingThing/bigOrb-15x15-2");

        }//end RotatingThing constructor method.

        public override void onCollision(string xy)
        {
            // Touching sets the centre sprite to frame 1; the 40 ms cycle in Update carries on
            // from there.
            this.Frame = 1;
        }//end onCollision method.

        public override void Update(GameTime gameTime)
        {
            this.Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (this.Timer > 40f)
            {
                this.Timer = 0;
                this.Frame++;
                if (this.Frame > 3)
                {
                    this.Frame = 0;
                }//end if.
            }//end if.

            // rotation is kept in degrees and grows without wrapping; it is converted to radians
            // only where it is used.
            this.rotation += this.Velocity.Y * this.Velocity.X;

            Rectangle boxRect = Game1.player.GetRectangle();
            // Hit boxes sit every 50 px while the distance is below 45 + 30 * length: length 2
            // gives boxes at 50 and 100, and length 4 gives boxes at 50, 100 and 150, while Draw
            // puts small orbs at 45 + 30 * i.
            for (int i = 50; i < 45 + 30 * length; i += 50)
            {
                this.rotateVector = this.Position + AngleToVector(MathHelper.ToRadians(this.rotation)) * i;
                Rectangle barRect = new Rectangle((int)this.rotateVector.X - 12, (int)this.rotateVector.Y - 12, 24, 24);
                if (barRect.Intersects(boxRect))
                {
                    // Each overlapping box calls DamagePlayer, so several boxes touching the
                    // player in one update call it several times.
                    Game1.player.DamagePlayer(2, Vector2.Zero, 0);
                }//end if.
            }//end for.

            // The end orb sits at 45 + 30 * length + 15, which is 120 px for length 2, the same
            // distance Draw uses for the large orb; rotateVector is left holding this point.
            this.rotateVector = this.Position + AngleToVector(MathHelper.ToRadians(this.rotation)) * (45 + 30 * length + 15);
            Rectangle barRect2 = new Rectangle((int)this.rotateVector.X - 12, (int)this.rotateVector.Y - 12, 24, 24);
            if (barRect2.Intersects(boxRect))
            {
                Game1.player.DamagePlayer(2, Vector2.Zero, 0);
            }//end if.
        }//end Update method.

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(this.Sprite, this.Position, new Rectangle(this.Frame * 14, 0, 14, 14), Color.White, 0, new Vector2(7, 7), 4f, SpriteEffects.None, this.Zdepth);

            for (int i = 0; i < this.length; i++)
            {
                // Next(3, 5) excludes its upper bound, so the scale is picked at random as 3 or 4
                // on every draw; Frame / 2 selects orb frame 0 or 1.
                spriteBatch.Draw(this.smallthing, this.Position + AngleToVector(MathHelper.ToRadians(this.rotation)) * (45 + 30 * i), new Rectangle((this.Frame / 2) * 7, 0, 7, 7), Color.White, 0, new Vector2(3, 3), (float)Game1.RandomNumber.Next(3, 5), SpriteEffects.None, this.Zdepth);
            }//end for.

            Vector2 Pos = AngleToVector(MathHelper.ToRadians(this.rotation)) * (45 + 30 * length + 15);
            spriteBatch.Draw(this.largeThing, this.Position + new Vector2((int)Pos.X, (int)Pos.Y), new Rectangle((this.Frame / 2) * 15, 0, 15, 15), Color.White, 0, new Vector2(7, 7), (float)Game1.RandomNumber.Next(3, 5), SpriteEffects.None, this.Zdepth);
        }//end Draw method.

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(this.Sprite, position - new Vector2(0, 0), new Rectangle(this.Frame * 14, 0, 14, 14), Color.White, 0, new Vector2(7, 7), (float)Game1.RandomNumber.Next(3, 5), SpriteEffects.None, this.Zdepth);
        }//end Draw method.

        public Vector2 AngleToVector(float angle)
        {
            // Angle 0 gives (0, -1), pointing up the screen, and 90 degrees gives (1, 0); with Y
            // pointing down, a growing rotation turns clockwise.
            return new Vector2((float)Math.Sin((double)(angle)), -(float)Math.Cos((double)(angle)));
        }//end AngleToVector method.

    }//end RotatingThing class.


}//end namespace.
