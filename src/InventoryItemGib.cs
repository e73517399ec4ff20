/*
 * A collectible inventory item that falls under gravity against the level's collision grid until
 * it lands, emits light particles while uncollected, and grants its item when the player touches
 * it. GLOBALid decides which sprite cell is drawn, what goes into the global inventory and which
 * effect onCollision applies. Those effects include adding a gun, enabling an ability, opening
 * LockDoor objects in part of the level, or setting a LiftSceneController's end timer. onCollision
 * clears Alive first, so the grant happens once. Update keeps running the fall physics until a
 * landing sets stop.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    public class InventoryItemGib : LevelObject
    {
        /// <summary>
        /// Item id: it indexes the 22x22 sprite sheet, is stored in Globals.inventory, and selects
        /// the pickup effect and achievement check in onCollision.
        /// </summary>
        public int GLOBALid;
        /// <summary>
        /// Set once the item lands on top of a solid tile; from then on Update skips all movement
        /// and collision.
        /// </summary>
        public bool stop;
        public InventoryItemGib(Vector2 position)
        {
            Name = "InventoryItemGib";
            Position = position;
            Size = new Vector2(32, 32);
            Velocity = new Vector2(0, 0);
            Zdepth = 70 + (Game1.RandomNumber.Next(1000)/1000f);
            Sprite = Game1.content.Load<Texture2D>("Sprites/Paused/inventory_22x22");
        }

        public override void onCollision(string xy)
        {
            // Alive guards the whole pickup, so repeated collisions in later frames grant nothing;
            // it is cleared just below, before any effects run.
            if (Alive)
            {
                Game1.player.KillSoundFX();
                // The Contains check keeps the inventory free of duplicate ids if the same id is
                // collected again.
                if (!Game1.Globals.inventory.Contains(GLOBALid))
                { Game1.Globals.inventory.Add(GLOBALid); }
                Alive = false;
                string ItemName = "";
                string Description = "";
                // ReturnItem fills ItemName from the id; the name appears only in the coloured
                // messages for ids 20 to 24.
                InventoryLibrary.ReturnItem(GLOBALid, out ItemName, out Description);

                Game1.soundBank.PlayCue("blank002");

                // Passes the collected id and a light timer value of 1 to the player object.
                Game1.player.getItemLightTimer = 1;
                Game1.player.getItemID = GLOBALid;

                // First chain: ids 20 to 24 announce the item name in their own colour, and id 24
                // also opens LockDoors left of x 1000. It is independent of the chain below, which
                // handles the other ids.
                if (GLOBALid == 20){Game1.gui.AddTickerMessage("You acquired: " + ItemName, new Color(255,200,30));}
                else if (GLOBALid == 21){Game1.gui.AddTickerMessage("You acquired: " + ItemName, new Color(248,88,152));}
                else if (GLOBALid == 22){Game1.gui.AddTickerMessage("You acquired: " + ItemName, new Color(184,248,24));}
                else if (GLOBALid == 23){Game1.gui.AddTickerMessage("You acquired: " + ItemName, new Color(248,120,248));}
                else if (GLOBALid == 24)
                {
                    Game1.gui.AddTickerMessage("You acquired: " + ItemName, new Color(60, 188, 252));
                    // Opening a door here means setting direction to 0 and ON to false; every
                    // door-opening branch below uses the same two assignments.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i].Position.X < 1000)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                            {
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).direction = 0;
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).ON = false;
                            }
                        }
                    }
                }


                // Second chain: each listed id shows its control hint, grants its reward and
                // announces it. An id in neither chain gets only the inventory entry, the sound
                // and the player light values.
                if (GLOBALid == 1){ // quad shot;

                    // Keyboard players see the bound key's name from pauser.KeyName; controller
                    // players see a fixed button name. The same pattern repeats in the branches
                    // below.
                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.secondaryShootKey.ToString()) + " to shoot secondary weapon.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Press Y to shoot secondary weapon.", new Color(255, 255, 255));

                    Game1.player.GunsHas.Add(new Gun_TriGun());
                    Game1.gui.AddTickerMessage("You found the Quadri-Bolt Shotgun!", new Color(255, 255, 255));

                    // If MaxAmmo is under 4, the main weapon becomes the first gun in GunsHas,
                    // which need not be the one just added, and Ammo and MaxAmmo both become 4. A
                    // player already at 4 or more keeps their current ammo.
                    if (Game1.player.MaxAmmo < 4)
                    {
                        Game1.player.mainWeapon = Game1.player.GunsHas[0];
                        Game1.player.Ammo = 4;
                        Game1.player.MaxAmmo = 4;
                    }

                    // Let them go into the next level

                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            // Only doors with Y of 156 or more are opened here, unlike the x-based
                            // filters of the other branches.
                            if (Game1.CurrentLevel.LevelObjects[i].Position.Y >= 156)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                {
                                    (Game1.CurrentLevel.LevelObjects[i] as LockDoor).direction = 0;
                                    (Game1.CurrentLevel.LevelObjects[i] as LockDoor).ON = false;
                                }
                            }
                        }
                }
                else if (GLOBALid == 3) // leyser
                {
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        // Opens only doors right of x 1000, the other side from the id 24 filter.
                        if (Game1.CurrentLevel.LevelObjects[i].Position.X > 1000)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                            {
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).direction = 0;
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).ON = false;
                            }
                        }
                    }

                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Hold RB to equip.", new Color(255, 255, 255));

                   
                    Game1.player.GunsHas.Add(new Gun_Automatic());
                    Game1.gui.AddTickerMessage("You found the Auto Laser Blaster!", new Color(255, 255, 255));

                    if (Game1.player.MaxAmmo < 4)
                    {
                        Game1.player.mainWeapon = Game1.player.GunsHas[0];
                        Game1.player.Ammo = 4;
                        Game1.player.MaxAmmo = 4;
                    }
                }
                else if (GLOBALid == 4)//radial
                {
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        // Only the first LiftSceneController found gets endLevelTimer set to 1;
                        // the break leaves any later ones alone.
                        if (Game1.CurrentLevel.LevelObjects[i] is LiftSceneController)
                        {
                            (Game1.CurrentLevel.LevelObjects[i] as LiftSceneController).endLevelTimer = 1;
                            break;
                        }
                    }

                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Hold RB to equip.", new Color(255, 255, 255));


                    Game1.player.GunsHas.Add(new Gun_Radial());
                    Game1.gui.AddTickerMessage("You found the Radial Blaster!", new Color(255, 255, 255));
                    
                    if (Game1.player.MaxAmmo < 4)
                    {
                        Game1.player.mainWeapon = Game1.player.GunsHas[0];
                        Game1.player.Ammo = 4;
                        Game1.player.MaxAmmo = 4;
                    }
                }
                else if (GLOBALid == 5)
                {
                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Hold RB to equip.", new Color(255, 255, 255));

                    Game1.player.GunsHas.Add(new Gun_RailGun());
                    Game1.gui.AddTickerMessage("You found the Light-Rail Gun!", new Color(255, 255, 255));

                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i].Position.X > 1000)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                            {
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).direction = 0;
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).ON = false;
                            }
                        }
                    }
                }
                else if (GLOBALid == 6)
                {

                    // Id 6 opens every LockDoor in the level, with no position filter.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                   
                            if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                            {
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).direction = 0;
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).ON = false;
                            }
                        
                    }

                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Hold RB to equip.", new Color(255, 255, 255));

                    Game1.player.GunsHas.Add(new Gun_GrenadeLauncher());
                    Game1.gui.AddTickerMessage("You found the Grenade Launcher!", new Color(255, 255, 255));
                }
                else if (GLOBALid == 7)
                {
                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Hold RB to equip.", new Color(255, 255, 255));

                    // Ids 7 and 8 only add a gun and show messages; they open no doors and leave
                    // ammo unchanged.
                    Game1.player.GunsHas.Add(new Gun_Tracker());
                    Game1.gui.AddTickerMessage("You found the Missile Tracker!", new Color(255, 255, 255));
                }
                else if (GLOBALid == 8)
                {
                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Hold RB to equip.", new Color(255, 255, 255));

                    Game1.player.GunsHas.Add(new Gun_Mortar());
                    Game1.gui.AddTickerMessage("You found the Mortar Gun!", new Color(255, 255, 255));
                }
                else if (GLOBALid == 11)
                {
                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.placeTeleportBeaconKey.ToString()) + " to place teleport beacon.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Press LEFT TRIGGER to place teleport beacon.", new Color(255, 255, 255));

                    // The teleport is a flag rather than a gun, so GunsHas is unchanged.
                    Game1.player.hasTeleport = true;
                    Game1.gui.AddTickerMessage("You found the TELEPORT DEVICE!", new Color(255, 255, 255));
                }
                else if (GLOBALid == 12)
                {
                    Game1.player.hasChargeShot = true;
                    Game1.gui.AddTickerMessage("Hold SHOOT down to charge.", new Color(255, 255, 255));
                    Game1.gui.AddTickerMessage("You acquired the CHARGE SHOT!", new Color(255, 255, 255));

                    // Same x > 1000 door filter as ids 3 and 5.
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        if (Game1.CurrentLevel.LevelObjects[i].Position.X > 1000)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                            {
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).direction = 0;
                                (Game1.CurrentLevel.LevelObjects[i] as LockDoor).ON = false;
                            }
                        }
                    }
                }
                else if (GLOBALid == 19)
                {
                    // Hands control back to the player and fills grenades to the new maximum of 3.
                    Game1.player.RemoveControls = false;
                    Game1.player.hasGrenades = true;
                    Game1.player.MaxBombs = 3;
                    Game1.player.Bombs = 3;

                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Press DOWN + " + Game1.pauser.KeyName(Input.grenadeKey.ToString()) + " to drop.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Press DOWN + B to drop.", new Color(255, 255, 255));

                    if (!Input.UsingController)
                        Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.grenadeKey.ToString()) + " to throw.", new Color(255, 255, 255));
                    else
                        Game1.gui.AddTickerMessage("Press B to throw.", new Color(255, 255, 255));

                    Game1.gui.AddTickerMessage("You have acquired: GRENADES!", new Color(255, 255, 255));
                }

                // Any id from 0 to 9 triggers achievement check 21 and id 19 triggers check 27;
                // other ids trigger no check.
                if (GLOBALid > -1 && GLOBALid < 10) { Game1.Achievementer.CheckAchievment(21); }
                else if (GLOBALid == 19) { Game1.Achievementer.CheckAchievment(27); }

            }
        }
        public override void Update(GameTime gameTime)
        {
            // While uncollected, a rising white particle spawns every 200 ms of game time. Its x
            // is random, from 12 px left of Position to 43 px right of it with Size.X 32. Timer
            // resets to 0, so any overshoot past 200 is dropped.
            if (Alive)
            {
                Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (Timer > 200)
                {
                    Timer = 0;
                    Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-12, (int)Size.X + 12), 0), new Vector2(0, -1), 1, 1, Game1.RandomNumber.Next(222, 255), new Color(255, 255, 255), 1, "whiteLight", 70.6456f, Game1.RandomNumber.Next(4,10)));
                }

            }
            // Physics runs whether or not the item is Alive, until stop is set.
            if (!stop)
            {
                // Grid_Collision is indexed [row, column]; r and c clamp the tile scan window.
                int r = Game1.CurrentLevel.Grid_Collision.GetLength(0);
                int c = Game1.CurrentLevel.Grid_Collision.GetLength(1);

                Position.X += Velocity.X;
                // Only leftward motion is slowed, by 0.01 per frame toward zero.
                if (Velocity.X < 0) { Velocity.X += .01F; }
                // The scan covers one tile column left of the tile holding Position through one to
                // its right, since right is exclusive, and likewise for rows, clamped to the grid.
                // It is computed once, after the X move, and reused for the vertical pass.
                int left = ((int)Position.X / Game1.TileSize) - 1;
                int right = ((int)Position.X / Game1.TileSize) + 2;
                int top = ((int)Position.Y / Game1.TileSize) - 1;
                int bottom = ((int)Position.Y / Game1.TileSize) + 2;

                if (left < 0) { left = 0; }
                if (right > c) { right = c; }
                if (top < 0) { top = 0; }
                if (bottom > r) { bottom = r; }

                // The hit box is 64x64 and centred on Position, so each resolved position below
                // keeps Position 32 px from the tile's edge.
                Rectangle playerBounds = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
                //*** WALL COLLISION CHECK ***
                for (int y = top; y < bottom; y++)
                {
                    for (int x = left; x < right; x++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            Rectangle levelBounds = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (playerBounds.Intersects(levelBounds))
                            {
                                // If the centre is right of the tile's left edge, the item is
                                // pushed out past the tile's right edge; otherwise its box is
                                // placed against the tile's left edge. Either way horizontal speed
                                // becomes zero.
                                if (Position.X > x * Game1.TileSize)
                                {
                                    Position.X = x * Game1.TileSize + Game1.TileSize + 32;
                                    Velocity.X = 0;
                                }
                                else
                                {
                                    Position.X = x * Game1.TileSize - 32;
                                    Velocity.X = 0;
                                }
                            }

                        }
                    }
                }
                //*** VERTICAL COLLISION CHECK ***
                if (Velocity.Y < 8) { Velocity.Y += .1F; } //GRAVITY
                // Y moves only after X has been resolved, so each axis is corrected on its own,
                // and the box is rebuilt from the new position. Gravity above adds 0.1 per frame
                // only while speed is under 8.
                Position.Y += Velocity.Y;
                playerBounds = new Rectangle((int)Position.X - 32, (int)Position.Y - 32, 64, 64);
                for (int y = top; y < bottom; y++)
                {
                    for (int x = left; x < right; x++)
                    {
                        if (Game1.CurrentLevel.Grid_Collision[y, x] == 1)
                        {
                            Rectangle levelBounds = new Rectangle(x * Game1.TileSize, y * Game1.TileSize, Game1.TileSize, Game1.TileSize);
                            if (playerBounds.Intersects(levelBounds))
                            {
                                // A tile hit from below leaves the item just under it with zero
                                // vertical speed. Landing on top places it 32 px above the tile,
                                // zeroes both speeds and sets stop, which ends all further
                                // physics.
                                if (Position.Y > y * Game1.TileSize)
                                {
                                    Position.Y = y * Game1.TileSize + Game1.TileSize + 32;
                                    Velocity.Y = 0;
                                }
                                else
                                {
                                    Position.Y = y * Game1.TileSize - 32;
                                    Velocity.Y = 0;
                                    Velocity.X = 0;
                                    stop = true;
                                }
                            }

                        }
                    }
                }

            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Alive)
            {
                // The sheet holds 10 cells of 22 px per row, so id 24 reads column 4, row 2, the
                // cell at (88, 44). The (11, 15) origin at scale 4 and the (16, 16) offset place
                // the enlarged icon on the item.
                spriteBatch.Draw(Sprite, Position + new Vector2(16, 16), new Rectangle((GLOBALid % 10) * 22, (GLOBALid / 10) * 22, 22, 22), Color.White, 0, new Vector2(11, 15), 4, SpriteEffects.None, Zdepth);
            }
        }
        /// <summary>
        /// This overload always draws the cell at (0, 0), whatever GLOBALid is.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        { spriteBatch.Draw(Sprite, position + new Vector2(16, 16), new Rectangle(0, 0, 22, 22), Color.White, 0, new Vector2(11, 15), 4, SpriteEffects.None, Zdepth); }
    }
}
