/*
 * A switch with no sprite. While the grounded player overlaps it and onCollision is called with
 * "x", it offers the general interact prompt. The first interact press plays a sound, turns the
 * player around, stops their sound effects and adds a hologram NPC to the current level.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
	public class BlankSwitch : LevelObject
	{
		public bool USED = false;

		public BlankSwitch(Vector2 position)
		{
			Name = "BlankSwitch";
			Position = position;
			Size = new Vector2(64);
			Zdepth = 55.526f;
		}

		public override void onCollision(string xy)
		{
			if(xy=="x")
				if (Game1.player.onGround)
				{
					Game1.player.canInteract = Player.InteractOptions.general;
					if (Input.PressedInteract() && !USED)
					{
						// Latched before spawning, so later presses add no second NPC.
						USED = true;
						Game1.playSoundCue("beamDoorUp", Position);
						Game1.player.facingBack = true;
						Game1.player.KillSoundFX();
						NPC_LaurenHologram npc = new NPC_LaurenHologram(new Vector2(1820, 1116));
						npc.proxRadius = 400;
						npc.proxInt = 1008;
						Game1.CurrentLevel.LevelObjects.Add(npc);
					}
				}
		}

		public override void Update(GameTime gameTime)
		{
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
		}

		public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
		{
		}
	}
}
