/*
 * Three level objects: a slime vat, a wall marker drawn only in the editor, and a hyper-tube
 * station. SlimeVat checks on collision that the player is horizontally inside it, then starts the
 * player's vat sequence through player fields, while its Update streams rising green particles.
 * InvisibleWall lowers its alpha on collisions and raises it on updates. HyperTube opens
 * Game1.HyperTuber on interaction with a location preselected from the level name, and in two
 * levels unlocks a menu location once the camera comes near.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;

namespace SYSAZA
{
    public class SlimeVat : LevelObject
    {
        public SlimeVat(Vector2 position)
        {
            Name = "slimeVat";
            Position = position;
            Size = new Vector2(192, 192);
            // The random hundredths, 0 to 0.99, give each vat a slightly different depth.
            Zdepth = 88f + (float)(Game1.RandomNumber.Next(100) / 100f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/square");
        }
        public override void onCollision(string xy)
        {
            // Skipped in the mech suit, in invincibility mode, or while slimeVatTimer is 1 or
            // more. The horizontal test needs position.X > X - 12 and position.X + 48 < X +
            // Size.X; a vat at X 100 with width 192 accepts X above 88 and below 244.
            if (!Game1.player.InMechSuit && !Game1.INVICIBILITYMODE && Game1.player.position.X > Position.X-12 && Game1.player.position.X + 64 - 16 < Position.X + Size.X && Game1.player.slimeVatTimer < 1)
            {
                Game1.Achievementer.CheckAchievment(12);
                Game1.playSoundCue("hero_dieInVat", Game1.player.position);
                // Setting 1000 stops the check above from firing again until the timer drops below
                // 1.
                Game1.player.slimeVatTimer = 1000;
                Game1.player.position.Y = Position.Y - 64;
                Game1.player.damageTimer = 0;
                Game1.player.muzzleFlashTimer = 0;
                Game1.player.KillSoundFX();
                // Moves the player 2 px away from a side wall they are touching.
                if (Game1.player.onLeftWall) {
                    Game1.player.position.X += 2;
                }
                if (Game1.player.onRightWall) {
                    Game1.player.position.X -= 2;
                }
            }
        }
        public override void Update(GameTime gameTime)
        {
            // Next(3) gives sizes 0 to 2, so some particles have zero size.
            int size = Game1.RandomNumber.Next(3);
            // One particle per update, 4 px above the vat top at a random X across its width, with
            // Y velocity from -0.5 to -1.5.
            Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(0, (int)Size.X), -4), new Vector2(0f, -.5f - (float)(Game1.RandomNumber.NextDouble())), size, size, Game1.RandomNumber.Next(222,300), new Color(0, 255, 0), 1, "square", 70.6456f, Game1.RandomNumber.Next(4, 10)));
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game1.whiteSquare, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), new Color(50, 255, 50), 0f, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            spriteBatch.Draw(Sprite, position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), Color.GreenYellow, 0, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
        }

    }

    public class InvisibleWall : LevelObject
    {
        public int alpha = 255;
        public InvisibleWall(Vector2 position)
        {
            Name = "invisibleWall";
            Position = position;
            Size = new Vector2(128, 128);
            Zdepth = 90f + (float)(Game1.RandomNumber.Next(100) / 100f);
        }
        public override void onCollision(string xy)
        {
            // Each collision call lowers alpha by 10 and each Update raises it by 5, so it falls
            // only while collisions outpace updates; the checks come before each step, so 5 can
            // become -5 and 254 can become 259.
            if (alpha > 0) alpha -= 10;
        }
        public override void Update(GameTime gameTime)
        {
            if (alpha < 255) alpha += 5;
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Visible only in the editor's debug view, as a translucent green square.
            if (Game1.objectEditor.debugging)
            {
                spriteBatch.Draw(Game1.square, Position, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), new Color(0,255,0, 200), 0f, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
            }
        }
        public override void Draw(SpriteBatch spriteBatch, Vector2 pos)
        {
            
                spriteBatch.Draw(Game1.square, pos, new Rectangle(0, 0, (int)Size.X, (int)Size.Y), new Color(0, 255, 0, 200), 0f, Vector2.Zero, 1, SpriteEffects.None, Zdepth);
            
        }

    }

	public class HyperTube : LevelObject
    {
        Texture2D backLayer, middleLayer, fans;
        public HyperTube(Vector2 position)
        {
            Name = "hyperTube";
            Position = position;
            Size = new Vector2(64, 64);
            Zdepth = 65f + (Game1.RandomNumber.Next(1000)/1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HyperTube/top-48x55-2");
            backLayer = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HyperTube/backlayer-70x50");
            middleLayer = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HyperTube/middle-layer-70x50");
            fans = Game1.content.Load<Texture2D>("Sprites/LevelObjects/HyperTube/small-fan-18x18-4");
        }
		
		public override void onCollision(string xy)
        {
			// The tube does nothing in elevator.tmx.
			if (Game1.CurrentLevel.name != "elevator.tmx")
            {
                if (Game1.player.onGround)
                {
                    // Flags a general interaction while the player stands on the ground; pressing
                    // interact opens the hyper-tube menu.
                    Game1.player.canInteract = Player.InteractOptions.general;
                    if (Input.PressedInteract())
                    {
                        Game1.HyperTuber.isShowing = true;

                        Game1.playSoundCue("dialogConfirm", Position);

                        // Preselects the entry for the current level, indexes 0 to 7 in this
                        // order; any other level leaves SelectedLocation as it was.
                        if (Game1.CurrentLevel.name == "bad-elevator.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 0;
                        }
                        else if (Game1.CurrentLevel.name == "lower-deck-1-7.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 1;
                        }
                        else if (Game1.CurrentLevel.name == "lower-deck-1-23.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 2;
                        }
                        else if (Game1.CurrentLevel.name == "barracks-0.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 3;
                        }
                        else if (Game1.CurrentLevel.name == "barracks-19.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 4;
                        }
                        else if (Game1.CurrentLevel.name == "final-0.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 5;
                        }
                        else if (Game1.CurrentLevel.name == "final-28-hyperTube.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 6;
                        }
                        else if (Game1.CurrentLevel.name == "final-26-cutscene.tmx")
                        {
                            Game1.HyperTuber.SelectedLocation = 7;
                        }
                        // Target X is the tube's X and target Y is -64.
                        Game1.player.hyperTubeDesiredPosition = new Vector2(Position.X, -64);
                        // Comparing truncated X values, a player already on the target X is moved
                        // 1 px left, so position and target differ when the tube opens.
                        if ((int)Game1.player.position.X == (int)Game1.player.hyperTubeDesiredPosition.X)
                        {
                            Game1.player.position.X = Game1.player.hyperTubeDesiredPosition.X - 1;
                        }
                    }
                }
            }
		}

        public override void Update(GameTime gameTime)
        {
            Timer += gameTime.ElapsedGameTime.Milliseconds;
            // Toggles Frame between 0 and 1 every 120+ ms; the top sprite and both fans share it.
            if (Timer > 120)
            {
                Timer = 0;
                Frame++;
                if (Frame > 1)
                    Frame = 0;
            }

            // Location 1 unlocks once, on the first update in which the tube's vertical centre
            // (Position.Y + 32) lies within 300 px of the camera centre; camera Y 1000 accepts
            // Position.Y above 668 and below 1268.
            if (Game1.CurrentLevel.name == "lower-deck-1-7.tmx")
            {
                if (!Game1.HyperTuber.locationUnlocked[1])
                {
                    if (Position.Y + 32 > Game1.Camera.Center.Y - 300 && Position.Y + 32 < Game1.Camera.Center.Y + 300)
                    {
                        Game1.HyperTuber.locationUnlocked[1] = true;
                        Game1.playSoundCue("blank039", Game1.Camera.Center);
                        Game1.gui.AddTickerMessage("A new Hyper-Tube location has been added!", new Color(255, 255, 255));
                    }
                }
            }
            else if (Game1.CurrentLevel.name == "final-26-cutscene.tmx")
            {
                // Location 7 uses the horizontal centre instead, with a 600 px window.
                if (!Game1.HyperTuber.locationUnlocked[7])
                {
                    if (Position.X + 32 > Game1.Camera.Center.X - 600 && Position.X + 32 < Game1.Camera.Center.X + 600)
                    {
                        Game1.HyperTuber.locationUnlocked[7] = true;
                        Game1.playSoundCue("blank039", Game1.Camera.Center);
                        Game1.gui.AddTickerMessage("A new Hyper-Tube location has been added!", new Color(255, 255, 255));
                    }
                }
            }
        }
		
		public override void Draw(SpriteBatch spriteBatch)
        {
            // Layers are ordered by depth, top at Zdepth and back layer 0.3 lower, all at 4x
            // scale; the fans sit 104 px left of and 96 px right of Position.
            spriteBatch.Draw(Sprite, Position - new Vector2(64, 140), new Rectangle(Frame * 48, 0, 48, 55), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
            spriteBatch.Draw(backLayer, Position - new Vector2(108, 120), null, Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth - .3f);
            spriteBatch.Draw(middleLayer, Position - new Vector2(108, 120), null, Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth - .2f);
            spriteBatch.Draw(fans, Position - new Vector2(104, 68), new Rectangle(Frame * 18, 0, 18, 18), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth - .1f);
            spriteBatch.Draw(fans, Position - new Vector2(-96, 68), new Rectangle(Frame * 18, 0, 18, 18), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth - .1f);
        }
		public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Draws only the first top frame, at the given position.
            spriteBatch.Draw(Sprite, position - new Vector2(64, 140), new Rectangle(0, 0, 48, 55), Color.White, 0f, Vector2.Zero, 4, SpriteEffects.None, Zdepth);
		}
	}

}
