/*
 * Implements a collectible pickup in a level. While alive it animates and spawns rising light
 * particles, and it draws its icon from a grid sprite sheet cell chosen by GLOBALid. When the
 * player touches it, it applies the reward tied to that id. Collection runs once. onCollision
 * records the id in the shared global inventory and marks the object dead. It then shows ticker
 * text, grants weapons or abilities on the shared player object, opens LockDoor objects in the
 * current level for some ids, and last triggers achievement checks. The constructor never sets
 * GLOBALid, so whoever creates the item must assign it before it is drawn or collected; until then
 * it is 0.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace SYSAZA
{
    /// <summary>
    /// A level object whose behaviour, icon and reward all depend on the single GLOBALid value
    /// rather than on subclasses.
    /// </summary>
    public class InventoryItem : LevelObject
    {
        /// <summary>
        /// Animated texture drawn instead of the shared inventory sheet, but only when GLOBALid is
        /// 11.
        /// </summary>
        Texture2D teleportDevice;
        /// <summary>
        /// The key for everything about this item: the value stored in the global inventory, the
        /// lookup key for InventoryLibrary.ReturnItem, the branch selector in onCollision, and the
        /// cell index in the inventory sprite sheet.
        /// </summary>
        public int GLOBALid;

        public InventoryItem(Vector2 position)
        {
            this.Name = "inventoryItem";

            this.Position = position;
            // The collision box is 32x32, and Draw centres the icon on it by offsetting Position
            // by half of this size.
            this.Size = new Vector2( 32, 32 );
            this.Velocity = Vector2.Zero;

            // Next(1000) yields 0 to 999, so Zdepth falls in 70.000 to 70.999. This gives
            // overlapping pickups slightly different layer depths instead of one shared value.
            this.Zdepth = 70.0f + (Game1.RandomNumber.Next(1000) / 1000.0f);

            // Grid sheet of 22x22 icons, 10 columns wide, indexed by GLOBALid in Draw.
            this.Sprite = Game1.content.Load<Texture2D>("Sprites/Paused/inventory_22x22" );
            // Horizontal strip of 16x16 frames. Update cycles Frame through 0 to 6, so the strip
            // is read up to x = 96.
            teleportDevice = Game1.content.Load<Texture2D>("Sprites/LevelObjects/teleporterPickup-16x16-7");
        }

        /// <summary>
        /// Runs the whole reward once per item. The Alive check plus setting Alive to false stops
        /// repeat collisions in later frames from granting the reward again.
        /// </summary>
        public override void onCollision(string xy)
        {
            if (this.Alive)
            {
                // The inventory keeps one entry per id. Collecting a second item with the same
                // GLOBALid adds nothing, but every effect below still runs.
                if (!Game1.Globals.inventory.Contains(GLOBALid ))
                {
                    Game1.Globals.inventory.Add(GLOBALid);
                }

                // Cleared before any reward logic, so Update and Draw stop on the next frame and a
                // re-entrant collision is ignored.
                this.Alive = false;

                string newName;
                string newDesc;

                // Only the name output is used below, in the ticker messages for ids 20 to 24.
                InventoryLibrary.ReturnItem(GLOBALid, out newName, out newDesc);

                    Game1.soundBank.PlayCue("blank002");

                    // Ids 20 to 24 each announce the looked-up item name, one fixed colour per id.
                    // For example, id 22 shows "You acquired: " plus its name in RGB (184, 248,
                    // 24).
                    if (GLOBALid == 20)
                    {
                        Game1.gui.AddTickerMessage("You acquired: " + newName, new Microsoft.Xna.Framework.Color(255, 200, 30));
                    }
                    else if (GLOBALid == 21)
                    {
                        Game1.gui.AddTickerMessage("You acquired: " + newName, new Microsoft.Xna.Framework.Color(248, 88, 152));
                    }
                    else if (GLOBALid == 22)
                    {
                        Game1.gui.AddTickerMessage("You acquired: " + newName, new Microsoft.Xna.Framework.Color(184, 248, 24));
                    }
                    else if (GLOBALid == 23)
                    {
                        Game1.gui.AddTickerMessage("You acquired: " + newName, new Microsoft.Xna.Framework.Color(248, 120, 248));
                    }
                    else if (GLOBALid == 24)
                    {
                        Game1.gui.AddTickerMessage("You acquired: " + newName, new Microsoft.Xna.Framework.Color(60, 188, 252));
                    }

                    // Ids 40 to 57 inclusive form the record range and get only a generic message.
                    // Every other id, including the weapon and ability ids, sets the player's
                    // item-light timer and item id and calls KillSoundFX.
                    if (GLOBALid > 39 && GLOBALid < 58)
                    {
                        Game1.gui.AddTickerMessage("You found a missing record!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else
                    {
                        Game1.player.getItemLightTimer = 1.0f;
                        Game1.player.getItemID = GLOBALid;
                        Game1.player.KillSoundFX();
                    }
                // GUN!
                    if (GLOBALid == 0)
                    {
                        // Id 0 replaces the player's blaster field directly instead of adding to
                        // GunsHas, so it does not take a slot in the switchable gun list.
                        Game1.player.blasterWeapon = new Gun_Regular();
                        Game1.gui.AddTickerMessage("You acquired the UP7A Laser Blaster!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 1)
                    {
                        // The hint text follows the current input device. Keyboard hints show the
                        // currently bound key's display name from the pauser, so they track
                        // rebinding.
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Press Y to shoot secondary weapon.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.secondaryShootKey.ToString()) + " to shoot secondary weapon.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }

                        // GunsHas is appended without a duplicate check, so collecting the same
                        // gun id twice adds a second instance.
                        Game1.player.GunsHas.Add(new Gun_TriGun());
                        Game1.gui.AddTickerMessage("You found the Quadri-Bolt Shotgun!", new Microsoft.Xna.Framework.Color(255, 255, 255));

                        // A MaxAmmo below 4 serves as the sign of no ammo capacity yet. In that
                        // case the first gun in GunsHas becomes the main weapon and ammo is set to
                        // 4 of 4. If the list was empty before the Add above, that first gun is
                        // the one just added.
                        if (Game1.player.MaxAmmo < 4)
                        {
                            Game1.player.mainWeapon = Game1.player.GunsHas[0];
                            Game1.player.Ammo = 4;
                            Game1.player.MaxAmmo = 4;
                        }

                        // Opens every LockDoor whose Y position is at least 156 by setting
                        // direction 0 and ON false. Doors above that line are left as they are.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i].Position.Y >= 156)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                {
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = 0;
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                }
                            }
                        }
                    }
                    else if (GLOBALid == 2)
                    {
                        // Below 8 max ammo the player only gets a red warning. The launcher is
                        // still added below.
                        if (Game1.player.MaxAmmo < 8)
                        {
                            Game1.gui.AddTickerMessage("Need more ammo to use!", new Microsoft.Xna.Framework.Color(255, 0, 0));
                        }

                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }

                        Game1.player.GunsHas.Add(new Gun_RocketLauncher());
                        Game1.gui.AddTickerMessage("You found the Rocket Launcher!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 3)
                    {
                        // Opens every LockDoor at X of 1000 or more. Ids 3, 5 and 12 use this same
                        // rule, while id 11 opens the doors at X below 1000.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i].Position.X >= 1000)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                {
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = 0;
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                }
                            }
                        }

                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_Automatic());
                        Game1.gui.AddTickerMessage("You found the Auto Laser Blaster!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        // Same ammo bootstrap as id 1: first gun becomes main weapon and ammo
                        // becomes 4 of 4 when MaxAmmo is under 4.
                        if (Game1.player.MaxAmmo < 4)
                        {
                            Game1.player.mainWeapon = Game1.player.GunsHas[0];
                            Game1.player.Ammo = 4;
                            Game1.player.MaxAmmo = 4;
                        }
                    }
                    else if (GLOBALid == 4)
                    {
                        // Sets endLevelTimer to 1 on the first LiftSceneController found in the
                        // level. The break means any later controllers are left untouched.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i] is LiftSceneController)
                            {
                                ((LiftSceneController)Game1.CurrentLevel.LevelObjects[i]).endLevelTimer = 1;
                                break;
                            }
                        }

                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_Radial());
                        Game1.gui.AddTickerMessage("You found the Radial Blaster!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        // Same ammo bootstrap as ids 1 and 3.
                        if (Game1.player.MaxAmmo < 4)
                        {
                            Game1.player.mainWeapon = Game1.player.GunsHas[0];
                            Game1.player.Ammo = 4;
                            Game1.player.MaxAmmo = 4;
                        }
                    }
                    else if (GLOBALid == 5)
                    {
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_RailGun());
                        Game1.gui.AddTickerMessage("You found the Light-Rail Gun!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        
                        // Uses the same X of 1000 or more door rule as id 3, applied here after
                        // the gun is added.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i].Position.X >= 1000)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                {
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = 0;
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                }
                            }
                        }
                    }
                    else if (GLOBALid == 6)
                    {
                        // Same soft requirement as id 2: warn below 8 max ammo but still add the
                        // weapon.
                        if (Game1.player.MaxAmmo < 8)
                        {
                            Game1.gui.AddTickerMessage("Need more ammo to use!", new Microsoft.Xna.Framework.Color(255, 0, 0));
                        }

                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_GrenadeLauncher());
                        Game1.gui.AddTickerMessage("You found the Grenade Launcher!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 7)
                    {
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_Tracker());
                        Game1.gui.AddTickerMessage("You found the Missile Tracker!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 8)
                    {
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_Mortar());
                        Game1.gui.AddTickerMessage("You found the Mortar Gun!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 9)
                    {
                        // Same below-8 max ammo warning as ids 2 and 6; the weapon is still
                        // granted.
                        if (Game1.player.MaxAmmo < 8)
                        {
                            Game1.gui.AddTickerMessage("Need more ammo to use!", new Microsoft.Xna.Framework.Color(255, 0, 0));
                        }

                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_Boomerang());
                        Game1.gui.AddTickerMessage("You found the BOOMerang!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 10)
                    {
                        // Shows the dash hint, then sets hasDash on the player.
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Press LB to dash.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.dashKey.ToString()) + " to dash.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        // Unlocks dashing as a flag, not as a GunsHas entry, so repeat pickups
                        // have no extra effect here.
                        Game1.player.hasDash = true;
                        Game1.gui.AddTickerMessage("You found the AIR-TALARIAS!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 11)
                    {
                        // Two hints are shown, one for teleporting and one for placing a beacon,
                        // both on controller and on keyboard.
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Pull RT to Teleport.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                            Game1.gui.AddTickerMessage("Pull LT to Place Beacon.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.teleportKey.ToString()) + " to Teleport.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                            Game1.gui.AddTickerMessage("Press " + Game1.pauser.KeyName(Input.placeTeleportBeaconKey.ToString()) + " to Place Beacon.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        // Unlocks teleport as a flag on the player.
                        Game1.player.hasTeleport = true;
                        Game1.gui.AddTickerMessage("You found the TELEPORT DEVICE!", new Microsoft.Xna.Framework.Color(255, 255, 255));

                        // Opens the LockDoors at X below 1000, the complement of the rule used by
                        // ids 3, 5 and 12.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i].Position.X < 1000)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                {
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = 0;
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                }
                            }
                        }
                    }
                    else if (GLOBALid == 12)
                    {
                        // Charge shot is a flag and has no controller or keyboard variant of its
                        // hint text.
                        Game1.player.hasChargeShot = true;
                        Game1.gui.AddTickerMessage("Hold SHOOT down to charge.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        Game1.gui.AddTickerMessage("You acquired the CHARGE SHOT!", new Microsoft.Xna.Framework.Color(255, 255, 255));

                        // Uses the same X of 1000 or more door rule as ids 3 and 5.
                        for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                        {
                            if (Game1.CurrentLevel.LevelObjects[i].Position.X >= 1000)
                            {
                                if (Game1.CurrentLevel.LevelObjects[i] is LockDoor)
                                {
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).direction = 0;
                                    ((LockDoor)Game1.CurrentLevel.LevelObjects[i]).ON = false;
                                }
                            }
                        }
                    }
                    else if (GLOBALid == 13)
                    {
                        // Sets the jetpack to state 1 instead of a boolean flag.
                        Game1.player.jetpackState = 1;
                        Game1.gui.AddTickerMessage("Press JUMP again in the air to use.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        Game1.gui.AddTickerMessage("You acquired the JET PACK!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 14)
                    {
                        // Id 14 only announces itself. Its use is expected to come from the global
                        // inventory entry added above.
                        Game1.gui.AddTickerMessage("You acquired the LAUREN RESET KEY!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 15)
                    {
                        if (Input.UsingController)
                        {
                            Game1.gui.AddTickerMessage("Hold RB to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        else
                        {
                            Game1.gui.AddTickerMessage("Hold " + Game1.pauser.KeyName(Input.showGunSwitcherKey.ToString()) + " to equip.", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        }
                        Game1.player.GunsHas.Add(new Gun_LightRevolver());
                        Game1.gui.AddTickerMessage("You found the LIGHT REVOLVER!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 30)
                    {
                        Game1.gui.AddTickerMessage("A PRINCESS OF MARS", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        Game1.gui.AddTickerMessage("You found one of Tyler's missing books!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 31)
                    {
                        Game1.gui.AddTickerMessage("AROUND THE WORLD IN EIGHTY DAYS", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        Game1.gui.AddTickerMessage("You found one of Tyler's missing books!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }
                    else if (GLOBALid == 32)
                    {
                        Game1.gui.AddTickerMessage("THE PICTURE OF DORIAN GRAY", new Microsoft.Xna.Framework.Color(255, 255, 255));
                        Game1.gui.AddTickerMessage("You found one of Tyler's missing books!", new Microsoft.Xna.Framework.Color(255, 255, 255));
                    }

                    // Achievement checks run after all rewards, so their checks see the inventory
                    // and player state already updated. The range checks below are independent
                    // ifs, so one id can trigger several; for example, id 6 triggers both 21 and
                    // 22.
                    if (GLOBALid > 39 && GLOBALid < 58)
                    {
                        Game1.Achievementer.CheckAchievment(2);
                    }
                    if (GLOBALid == 30 || GLOBALid == 31 || GLOBALid == 32)
                    {
                        Game1.Achievementer.CheckAchievment(3);
                    }
                    // Covers ids 0 to 9 inclusive, the gun ids, which all report check 21.
                    if (GLOBALid > -1 && GLOBALid < 10)
                    {
                        Game1.Achievementer.CheckAchievment(21);
                    }
                    // At most one of these single-id checks fires. Id 19 has no reward branch
                    // above but still reports check 27.
                    if (GLOBALid == 6)
                    {
                        Game1.Achievementer.CheckAchievment(22);
                    }
                    else if (GLOBALid == 7)
                    {
                        Game1.Achievementer.CheckAchievment(23);
                    }
                    else if (GLOBALid == 9)
                    {
                        Game1.Achievementer.CheckAchievment(24);
                    }
                    else if (GLOBALid == 10)
                    {
                        Game1.Achievementer.CheckAchievment(25);
                    }
                    else if (GLOBALid == 13)
                    {
                        Game1.Achievementer.CheckAchievment(26);
                    }
                    else if (GLOBALid == 19)
                    {
                        Game1.Achievementer.CheckAchievment(27);
                    }
            }
        }
        /// <summary>
        /// Only while alive, advances the pickup's frame and spawns one light particle for each
        /// elapsed step.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (this.Alive)
            {
                // Adds the milliseconds part of the elapsed frame time. Once it passes 200 the
                // timer resets to 0 and discards any leftover, so steps come a little more than
                // 200 ms apart.
                this.Timer += gameTime.ElapsedGameTime.Milliseconds;
                if (this.Timer > 200)
                {
                    this.Timer = 0;
                    // Frame wraps from 6 back to 0, giving 7 frames. Only the id 11 texture reads
                    // Frame in Draw; other ids draw a static cell.
                    this.Frame += 1;
                    if (this.Frame > 6)
                    {
                        this.Frame = 0;
                    }

                    // The spawn X is Position.X plus a random offset from -12 up to Size.X + 11
                    // (Next excludes its upper bound). With Size 32 this means 12 pixels either
                    // side of the box. The spawn Y is the top edge and the velocity is (0, -1).
                    Game1.particles.Add(new Particle(Position + new Vector2(Game1.RandomNumber.Next(-12, (int)Size.X + 12), 0), new Vector2(0, -1), 1, 1, Game1.RandomNumber.Next(222, 255), new Microsoft.Xna.Framework.Color(255, 255, 255), 1, "whiteLight", 70.6456f, Game1.RandomNumber.Next(4, 10)));
                }
            }
        }
        /// <summary>
        /// Draws nothing once collected. The icon is centred on the 32x32 box by adding (16, 16) to
        /// Position and using the source cell's centre as origin, then scaled by 4.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (this.Alive)
            {
                if (GLOBALid == 11)
                {
                    // Uses the current animation frame: Frame 3 reads source x = 48 from the
                    // strip. The origin is (8, 8) and the scale is 4, so the frame covers 64x64
                    // pixels.
                    spriteBatch.Draw(teleportDevice, this.Position + new Vector2(16, 16), new Rectangle(Frame * 16, 0, 16, 16), Microsoft.Xna.Framework.Color.White, 0, new Vector2(16 / 2, 16 / 2), 4.0f, SpriteEffects.None, this.Zdepth);
                }
                else
                {
                    // Cell column is GLOBALid % 10 and row is GLOBALid / 10, each 22 pixels. For
                    // example, id 23 reads the source rectangle at (66, 44). The origin is (11,
                    // 11) and the drawn size is 88x88.
                    spriteBatch.Draw(Sprite, this.Position + new Vector2(16, 16), new Rectangle((GLOBALid % 10) * 22, (GLOBALid / 10) * 22, 22, 22), Microsoft.Xna.Framework.Color.White, 0, new Vector2(22 / 2, 22 / 2), 4.0f, SpriteEffects.None, this.Zdepth);
                }
            }
        }

        /// <summary>
        /// Draws at a position supplied by the caller instead of at Position, and ignores both
        /// Alive and GLOBALid.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Always uses cell (0, 0) of the inventory sheet, with the same (16, 16) offset,
            // centre origin and scale 4 as the main Draw.
            spriteBatch.Draw(Sprite, position + new Vector2(16, 16), new Rectangle(0, 0, 22, 22), Microsoft.Xna.Framework.Color.White, 0, new Vector2(22 / 2, 22 / 2), 4.0f, SpriteEffects.None, this.Zdepth);
        }
    }
}
