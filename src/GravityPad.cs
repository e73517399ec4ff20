/*
 * Animates and draws a pad in one of two directions chosen by Velocity.Y, which the constructor
 * sets to -1. Update steps an eight-frame base loop every 80 ms and a separate arrow clock that
 * wraps after 1120 ms. Draw reads both to pick the base frame and three overlapping arrow strips,
 * each five frames apart. coolDown only counts down to zero here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class GravityPad : LevelObject
    {
        Texture2D arrows;
		Texture2D overlay;
		int coolDown = 0;
		int arrowTimer = 0;
		public GravityPad(Vector2 position)
        {
            Name = "GravityPad";
            Position = position;
            Velocity = new Vector2(0, -1);
            Size = new Vector2(64, 72); //base sprite is 16x16, with the default size size of 64. Also factoring in the arrows on top.
            // Next(1000) gives 0 to 999, so depth falls between 60.00 and 69.99 and separate pads
            // rarely share one depth.
            Zdepth = 60f + (float)Game1.RandomNumber.Next(1000) / 100f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/GravityPlatforms/base-16x16-8");
            arrows = Game1.content.Load<Texture2D>("Sprites/LevelObjects/GravityPlatforms/arrows-16x48-14");
			overlay = Game1.content.Load<Texture2D>("Sprites/LevelObjects/GravityPlatforms/upLight-flicker-16x48");
        }

        public override void onCollision(string xy)
        {
            
        }

        public override void Update(GameTime gameTime)
        {
			if (coolDown > 0)
				coolDown--;
			arrowTimer += gameTime.ElapsedGameTime.Milliseconds;
			// Reset only once past 1120, so arrowTimer stays within 0 to 1120 and arrowTimer / 80
			// gives strip frames 0 to 14.
			if (arrowTimer > 1120)
				arrowTimer = 0;

            Timer += gameTime.ElapsedGameTime.Milliseconds;
            if (Timer > 80)
            {
                Timer = 0;
                Frame++;
                if (Frame > 7)
                    Frame = 0;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
			// Velocity.Y of -1 draws the base's top row with the arrows below it, at Y + 68 (64 px
			// base plus the 4 px offset). Any other value uses the second rows and draws the 192
			// px field above the pad.
			if (Velocity.Y == -1)
			{
				spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y + 4), new Rectangle(Frame * 16, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
				//draw the antigravity field
				int pos = arrowTimer / 80;
				spriteBatch.Draw(arrows, new Vector2((int)Position.X, (int)Position.Y + 64 + 4), new Rectangle(pos * 16, 0, 16,48), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth+0.1f);
				// Each extra strip is five frames further on, wrapped into 0 to 14: with pos 12
				// the three strips use frames 12, 2 and 7.
				pos += 5;
				if (pos > 14)
					pos -= 15;
				spriteBatch.Draw(arrows, new Vector2((int)Position.X, (int)Position.Y + 64 + 4), new Rectangle(pos * 16, 0, 16, 48), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth + 0.2f);
				pos += 5;
				if (pos > 14)
					pos -= 15;
				spriteBatch.Draw(arrows, new Vector2((int)Position.X, (int)Position.Y + 64 + 4), new Rectangle(pos * 16, 0, 16, 48), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth + 0.3f);
			}
			else
			{
				spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y + 4), new Rectangle(Frame * 16, 16, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
				//draw the antigravity field
				int pos = arrowTimer / 80;
				// Arrows start 192 px (48 source rows at scale 4) above, so the field ends at the
				// base's top edge; this branch also shifts them 4 px right.
				spriteBatch.Draw(arrows, new Vector2((int)Position.X+4, (int)Position.Y - 192 + 4), new Rectangle(pos * 16, 48, 16, 48), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth + 0.1f);
				pos += 5;
				if (pos > 14)
					pos -= 15;
				spriteBatch.Draw(arrows, new Vector2((int)Position.X+4, (int)Position.Y - 192 + 4), new Rectangle(pos * 16, 48, 16, 48), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth + 0.2f);
				pos += 5;
				if (pos > 14)
					pos -= 15;
				spriteBatch.Draw(arrows, new Vector2((int)Position.X+4, (int)Position.Y - 192 + 4), new Rectangle(pos * 16, 48, 16, 48), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth + 0.3f);
			}
		}

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Always the first frame of the top row, whatever Velocity or Frame hold.
            spriteBatch.Draw(Sprite, position + new Vector2(0, 4), new Rectangle(0 * 16, 0, 16, 16), Color.White, 0f, new Vector2(0, 0), 4, SpriteEffects.None, Zdepth);
        }
    }
}
