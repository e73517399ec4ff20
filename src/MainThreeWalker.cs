/*
 * Moves a final-scene figure up one pixel per update until it reaches a stop height set by row,
 * cycling walk frames 0 to 3 every 160 ms. It then holds frame 0 for a row-specific wait before
 * settling on frame 4, after which Update does nothing. Non-zero rows also adjust the scene
 * controller when they land.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
	public class MainThreeWalker : LevelObject
	{
		int row;
		public MainThreeWalker(Vector2 position, int ro)
		{
			Sprite = Game1.content.Load<Texture2D>("Sprites/FinalScene/mainThreeWalkUp_18x22");
			Position = position;
			Zdepth = 106f + (float)Game1.RandomNumber.Next(1000) / 100f;
			row = ro;
		}

		public override void Update(GameTime gameTime)
		{
			if (Frame == 4)
				return;
			if (row == 0)
			{
				if (Position.Y > 440)
				{
					Position.Y--;
					Timer += gameTime.ElapsedGameTime.Milliseconds;
					if (Timer > 160)
					{
						Timer = 0;
						Frame++;
						if (Frame > 3)
							Frame = 0;
					}
				}
				else
				{
					Frame = 0;//stop for just a short period and then do the dance
					Timer += gameTime.ElapsedGameTime.Milliseconds;
					// Timer is not reset on arrival, so up to 160 ms left over from walking counts
					// toward the 4500 ms wait.
					if (Timer > 4500)
					{
						Frame = 4;//stop at idle state
					}
				}
			}
			else
			{
				if (Position.Y > 464)
				{
					Position.Y--;
					Timer += gameTime.ElapsedGameTime.Milliseconds;
					if (Timer > 160)
					{
						Timer = 0;
						Frame++;
						if (Frame > 3)
							Frame = 0;
					}
					// True only on the update that crosses 464, since later updates take the else
					// branch. The < -5 test means tysonFrame is changed only while it is still
					// below -5.
					if (Position.Y <= 464)//all have landed
					{
						for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
						{
							if (Game1.CurrentLevel.LevelObjects[i] is FinalSceneController && ((FinalSceneController)Game1.CurrentLevel.LevelObjects[i]).tysonFrame < -5)
							{
								((FinalSceneController)Game1.CurrentLevel.LevelObjects[i]).tysonFrame = -5;
								break;
							}
						}
					}
				}
				else//just landed
				{
					Frame = 0;//stop for just a short period and then do the dance
					Timer += gameTime.ElapsedGameTime.Milliseconds;
					// Only rows 1 and 2 reach frame 4; other non-zero rows stay on frame 0.
					if (row == 1)
					{
						if (Timer > 5600)
						{
							Frame = 4;
						}
					}
					if (row == 2)
					{
						if (Timer > 5000)
						{
							Frame = 4;
						}
					}
				}
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			if (row == 0)
			{
				// Row 0 picks its source strip by Game1.GENDER: y 0 when true, y 66 otherwise.
				// Other rows use row * 22.
				if (Game1.GENDER)
					spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 18, row * 22, 18, 22), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, Zdepth);
				else
					spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 18, 66, 18, 22), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, Zdepth);
			}
			else
				spriteBatch.Draw(Sprite, new Vector2((int)Position.X, (int)Position.Y), new Rectangle(Frame * 18, row * 22, 18, 22), Color.White, 0f, new Vector2(0), 4f, SpriteEffects.None, Zdepth);
		}
	}
}
