/*
 * NPCInvisible is an invisible trigger that starts dialogue runs through DialogueLibrary.AddRun,
 * placed at dialoguePosition. A player pressing interact while touching it from the side,
 * standing, with no dialogue or info node open, gets the next entry of linePointers in turn. If
 * proxInt is non-zero, coming within proxRadius starts that run once. isTalking blocks new runs
 * until both dialoguers are empty, and after a proximity run justTalked blocks interaction for
 * 1000 ms. The trigger is drawn only in debug mode.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class NPCInvisible : LevelObject
    {
        /// <summary>
        /// Run ids used in turn by AddDialogue; only the first totalTalkPointers are read, so that
        /// count must not exceed 5.
        /// </summary>
        public int[] linePointers = new int[5];
        private bool isTalking;
        private bool saidProximity;
        /// <summary>
        /// Run id for the proximity run; 0 turns it off.
        /// </summary>
        public int proxInt;
        private int proxResetTimer;
        public int timesTalked;
        public int proxRadius = 200;
        public int totalTalkPointers;
        public Vector2 dialoguePosition;
        private float justTalked;
        public NPCInvisible(Vector2 pos)
        {
            this.Name = "npcInvisible";
            this.Position = pos;
            this.dialoguePosition = pos;
            this.Velocity = Vector2.Zero;
            this.Size = new Vector2(64, 64);
            this.Zdepth = 65 + (float)Game1.RandomNumber.Next(100) / 100;
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/square");
        }

        public override void onCollision(string xy)
        {
            // Interaction needs the cooldown expired, side contact, a grounded player, and no open
            // info node or dialogue line.
            if (this.justTalked < 1 && xy == "x" && Game1.player.onGround && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
            {
                if (!this.isTalking && this.totalTalkPointers > 0)
                {
                    Game1.player.canInteract = Player.InteractOptions.dialog;
                }
                if (!this.isTalking && Input.PressedInteract() && this.totalTalkPointers > 0)
                {
                    this.AddDialogue();
                }
            }
        }

        /// <summary>
        /// Each talk checks achievement 5, plays linePointers[timesTalked] and advances the index,
        /// wrapping at totalTalkPointers; with 3 entries the order is 0, 1, 2, 0.
        /// </summary>
        public void AddDialogue()
        {
            Game1.Achievementer.CheckAchievment(5);
            Game1.player.KillSoundFX();
            this.isTalking = true;
            DialogueLibrary.AddRun(this.linePointers[this.timesTalked], this.dialoguePosition);
            this.timesTalked++;
            if (this.timesTalked > this.totalTalkPointers-1)
            {
                this.timesTalked = 0;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // The cooldown counts down in milliseconds, and onCollision waits until it is below 1.
            if (this.justTalked > 0)
            {
                this.justTalked -= gameTime.ElapsedGameTime.Milliseconds;
            }
            if (this.saidProximity && this.proxInt != 60)
            {
                this.proxResetTimer++;
                if (this.proxResetTimer > 1800)
                {
                    this.proxResetTimer = 0;
                }
            }
            if (this.isTalking)
            {
                // The talk ends only when both the normal and the free dialoguer have no lines
                // left.
                if (Game1.dialoguer.DLines.Count < 1 && Game1.dialoguerFree.DLines.Count < 1)
                {
                    this.isTalking = false;
                }
            }
            else
            {
                if(this.proxInt != 0 && !this.saidProximity)
                {
                    // The trigger area is a square of side 2*proxRadius centred on Position
                    // (400x400 for radius 200), tested against a 10x10 box at the player's
                    // position.
                    Rectangle npcRect = new Rectangle((int)this.Position.X-this.proxRadius, (int)this.Position.Y-this.proxRadius, this.proxRadius*2, this.proxRadius*2);
                    Rectangle playerRect = new Rectangle((int)Game1.player.position.X, (int)Game1.player.position.Y, 10, 10);
                    if (npcRect.Intersects(playerRect) && Game1.dialoguerFree.DLines.Count < 1 && Game1.infoNoder.INodes.Count < 1 && Game1.dialoguer.DLines.Count < 1)
                    {
                        Game1.player.KillSoundFX();
                        this.isTalking = true;
                        this.saidProximity = true;
                        DialogueLibrary.AddRun(this.proxInt, this.dialoguePosition);
                        this.justTalked = 1000;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Game1.objectEditor.debugging == true)
            {
                // In debug mode the trigger is drawn as a white 64x64 square, with a violet square
                // at dialoguePosition.
                spriteBatch.Draw(this.Sprite, this.Position + new Vector2(0, 0), new Rectangle(0, 0, 64, 64),
                      Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, this.Zdepth);
                spriteBatch.Draw(this.Sprite, this.dialoguePosition + new Vector2(0, 0), new Rectangle(0, 0, 64, 64),
                    Color.Violet, 0f, new Vector2(0, 0), 1, SpriteEffects.None, this.Zdepth);
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            // Unlike Draw(spriteBatch), this draws the square at the given position whether or not
            // debugging is on.
            spriteBatch.Draw(this.Sprite, pos + new Vector2(0, 0), new Rectangle(0, 0, 64, 64),
                  Color.White, 0f, new Vector2(0, 0), 1, SpriteEffects.None, this.Zdepth);
        }
    }
}
