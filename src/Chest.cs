/*
 * Runs a treasure chest that the player opens once with the interact input, animates it open and
 * then scatters collectible pickups around it. onCollision only reacts while Frame is 0 or 1;
 * pressing interact sets Frame to 2 and records the chest in the global status list. From then on,
 * Update steps the opening animation on its own. On the tick the animation reaches frame 10,
 * Update spawns the pickups. Update does nothing after that, because its whole body needs Frame
 * below 10.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SYSAZA
{
    public class Chest : LevelObject
    {
        public Chest(Vector2 position)
        {
            //Frame == 0, 1         idle
            //Frame == 2 - 9        opening
            //Frame == 10           opened, ready to drop goodies
            Name = "chest";
            Position = position;

            Size = new Vector2(64, 64);

            Zdepth = 55f;
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/spaceChest-16x22-11");
        }
        
        public override void onCollision(string xy)
        {            
            // Frames 0 and 1 are the closed idle loop, so once Frame reaches 2 the player can no
            // longer interact with the chest.
            if (Frame < 2)
            {
                Game1.player.canInteract = Player.InteractOptions.general;
                if (Input.PressedInteract())
                {
                    Game1.player.velocity = Vector2.Zero;
                    Game1.player.interactAnimTimer = 1;
                    Frame = 2;
                    Game1.playSoundCue("openChest", Position);
                    // The chest is recorded by current level name, Name and Position at the moment
                    // it is opened.
                    Input.byPass = true;
                    Game1.Globals.Objects_Status.Add(new ObjectListItem(Game1.CurrentLevel.name, Name, Position));
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (Frame < 10)
            {
                // Idle time runs at half speed through integer division: a 16 ms tick adds 8, so
                // the idle toggle happens about every 166 ms of game time instead of every 83 ms.
                if (Frame < 2)
                    Timer += gameTime.ElapsedGameTime.Milliseconds / 2;
                else
                    Timer += gameTime.ElapsedGameTime.Milliseconds;

                if (Timer > 83)
                {
                    Timer = 0;

                    if (Frame == 0)
                        Frame = 1;
                    else if (Frame == 1)
                        Frame = 0;
                    else
                        Frame += 1;
                }

                // Checked right after the step, so it is true on only one tick; on the next Update
                // the Frame < 10 test skips everything.
                if (Frame == 10)
                {
                    // Next's upper bound is exclusive, so this spawns 8 to 15 pickups of kind 1,
                    // then 9 to 14 of kind 2, each with X speed -9..8 and Y speed -10 or -9.
                    int numTimes = Game1.RandomNumber.Next(8, 16);
                    for (int i = 0; i < numTimes; i++)
                    {
                        Game1.collectibles.Add(new Collectible(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-10, -8)), 1, 4, Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f));
                    }
                    numTimes = Game1.RandomNumber.Next(9, 15);
                    for (int i = 0; i < numTimes; i++)
                    {
                        Game1.collectibles.Add(new Collectible(Position + new Vector2(0), new Vector2(Game1.RandomNumber.Next(-9, 9), Game1.RandomNumber.Next(-10, -8)), 2, 4, Game1.RandomNumber.Next(52, 70) + Game1.RandomNumber.Next(100) / 100f));
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The 16x22 cell at scale 4 is 64x88; shifting it up 24 puts its bottom edge 64 below
            // Position, matching the 64-tall Size.
            spriteBatch.Draw(this.Sprite, this.Position + new Vector2(0f, -24), new Rectangle(Frame * 16, 0,16, 22),
                Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position + new Vector2(0f, -24), new Rectangle(Frame * 16, 0, 16, 22),
                Color.White, 0f, Vector2.Zero, 4f, SpriteEffects.None, Zdepth);
        }
    }
}
