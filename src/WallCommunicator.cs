/*
 * Runs a broken wall communicator that loops an 11-frame animation and starts dialogue runs from
 * DialogueLibrary. A nonzero actualProxInt fires on its own when the player enters a zone around
 * it, and proxInt fires on interact. The shared saidProximity flag lets only one run happen in
 * total. isTalking shows a crew overlay until both dialogue queues are empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class WallCommunicator : LevelObject
    {

        private Texture2D Crew;
        /// <summary>
        /// Selects the overlay row: n draws the 8-pixel row n-1, and 0 draws nothing.
        /// </summary>
        public int crewInt;

        private bool isTalking;
        /// <summary>
        /// Either path sets this flag, so after any run neither path starts another.
        /// </summary>
        private bool saidProximity;

        public int actualProxInt;

        public int proxInt;

        public WallCommunicator(Vector2 position)
        {
            Name = "wallCommunicator";
            Position = position;
            Size = new Vector2(96, 64);
            Zdepth = 55 + (Game1.RandomNumber.Next(1000) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallCommunicator/broken-comm-24x24-11");
            Crew = Game1.content.Load<Texture2D>("Sprites/LevelObjects/WallCommunicator/crew-overlays-14x8");
        }

        public override void onCollision(string xy)
        {
            // Requires the player on the ground and proxInt zero or above.
            if(Game1.player.onGround && proxInt > -1 && !saidProximity)
            {
                Game1.player.canInteract = Player.InteractOptions.dialog;
                if (Input.PressedInteract())
                {
                    isTalking = true;
                    saidProximity = true;
                    Game1.player.KillSoundFX();

                    // A proxInt of 0 is sent as run 9999, and other values are passed as they are.
                    if(proxInt == 0)
                    {
                        DialogueLibrary.AddRun(9999, Position);
                    } else
                    {
                        DialogueLibrary.AddRun(proxInt, Position);
                    }
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // The frame advances after more than 80 ms, cycling 0 to 10.
            if (Timer > 80f)
            {
                Timer = 0;
                Frame = Frame + 1;
                if (Frame > 10)
                {
                    Frame = 0;
                }
            }

            // Talking ends once both the dialoguer and dialoguerFree queues are empty.
            if(isTalking && Game1.dialoguer.DLines.Count < 1 && Game1.dialoguerFree.DLines.Count < 1)
            {
                isTalking = false;
            }

            //this is for triggering an xmit as soon as you reach it
            if(actualProxInt > 0 && !saidProximity)
            {
                // A 200-wide zone centred on Position.X + 48, the middle of the 96-wide object. It
                // runs from 368 above Position.Y to 132 below it and is tested against a 64x64 box
                // at the player's position.
                Rectangle rectX1 = new Rectangle((int)(Position.X + 48) - 100, (int)Position.Y + 32 - 400, 200, 500);
                Rectangle rectPlayer = new Rectangle((int)(Game1.player.position.X), (int)Game1.player.position.Y, 64, 64);

                // Fires only when no dialogue lines or info nodes are queued, so it never overlaps
                // other conversations.
                if (rectX1.Intersects(rectPlayer) && Game1.dialoguerFree.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1
                    && Game1.dialoguer.DLines.Count < 1)
                {
                    Game1.player.KillSoundFX();
                    isTalking = true;
                    saidProximity = true;
                    DialogueLibrary.AddRun(actualProxInt, Position);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Drawn 32 above Position at scale 4, so the 24x24 frame covers 96x96.
            spriteBatch.Draw(Sprite, Position-new Vector2(0,32), new Rectangle(Frame * 24, 0, 24, 24), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);

            if(crewInt > 0 && isTalking)
            {
                // The overlay sits at offset (20, 12) and slightly in front, only while talking.
                spriteBatch.Draw(Crew, Position+new Vector2(20,12), new Rectangle(0, (crewInt-1) * 8, 14, 8), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth + 0.1f);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // This overload draws only the panel, never the crew overlay.
            spriteBatch.Draw(Sprite, position-new Vector2(0,32), new Rectangle(Frame * 24, 0, 24, 24), Color.White, 0, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }

}
