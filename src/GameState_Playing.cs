/*
 * Runs the in-game screen, one update and one draw per frame, with all shared state held in static
 * fields on Game1. customUpdate picks exactly one mode per frame from a priority chain: cutscene,
 * game-over screen, pause menu, map, hyper tube, free-camera blank pause, keypad, gun switcher,
 * info nodes, computer screen, or normal play. Normal play advances timers and the camera, handles
 * editor and debug hotkeys, updates every level entity list, the player and the UI controllers.
 * customDraw renders the world into mainTarget and the light mask into lightsTarget, blends them
 * through lightingEffect into finalTarget, adds overlays, then scales finalTarget onto the back
 * buffer. Draw relies on the camera position set during update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using SYSAZA;

namespace SYSAZA
{
    /// <summary>
    /// Game state used for the whole playing phase, including game over, pause, map and the level
    /// editors. It keeps only a few fields of its own; almost everything it reads and writes lives
    /// on Game1, so the order of calls inside customUpdate decides what other systems see within
    /// the same frame.
    /// </summary>
    public class GameState_Playing : GameState
    {
        /// <summary>
        /// The single shared instance, created on first request and then reused for the life of the
        /// program.
        /// </summary>
        static GameState_Playing instance;
        /// <summary>
        /// Lazily creates the instance on the first call. Later calls return the same object and
        /// ignore their game argument, so every caller shares one lighting object, one debugging
        /// flag and one remembered interact option.
        /// </summary>
        public static GameState_Playing GetInstance(Game1 game)
        {
            if (instance == null)
            {
                instance = new GameState_Playing(game);
            }
            return instance;
        }
        
        
        /// <summary>
        /// Renders the light mask into Game1.lightsTarget during customDraw. That draw is skipped
        /// on frames where the window is inactive or an overlay such as the gun switcher, an info
        /// node or the pause menu is up.
        /// </summary>
        public Lighting lighting = new Lighting();
        /// <summary>
        /// Toggled with Tab while editing is allowed. When it is true, the editor help overlay is
        /// drawn even if no editor is active, and the gameplay gui is hidden.
        /// </summary>
        public bool debugging = false;
        /// <summary>
        /// Holds the last interact option that was not none, copied from the player at the end of
        /// each normal-play update. It keeps its value after the player moves away, so the button
        /// prompt still picks its icon while pressAAlpha fades out.
        /// </summary>
        public Player.InteractOptions mainInteractOption;
        /// <summary>
        /// Private, so the only way to get an instance is through GetInstance.
        /// </summary>
        GameState_Playing(Game1 game) : base(game)
        {
        }
        Texture2D tempB;
        Texture2D tempD;

        /// <summary>
        /// Loads two GUI textures through the shared content manager. The asset paths carry the
        /// pixel size of each image in their names.
        /// </summary>
        public override void customLoadContent()
        {
            tempB = Game1.content.Load<Texture2D>("Sprites/GUI/temp/buttonHover-138x12");
            tempD = Game1.content.Load<Texture2D>("Sprites/GUI/temp/thanksForPlayingBubble-163x47");

        }
        /// <summary>
        /// Called once per frame. The Game1 flags and exit checks at the top always run; then the
        /// if/else-if chain starting with the cutscene check runs exactly one mode. Only the final
        /// else branch advances normal gameplay.
        /// </summary>
        public override void customUpdate(GameTime gameTime)
        {
            // Set on every frame, so other code can tell that this state is the one being updated.
            Game1.IN_GAMESTATE_PLAYING = true;
            // Play time only accrues while the pause menu is closed. Milliseconds is the
            // millisecond component of the frame's elapsed TimeSpan, about 16 at 60 frames per
            // second.
            if (!Game1.pauser.isPaused)
                Game1.Globals.TotalTimePlayed_Timer += gameTime.ElapsedGameTime.Milliseconds;
            // At most one second is carried per frame, and the remainder is kept. For example, a
            // timer of 1010 becomes 10 and Seconds goes up by one.
            if (Game1.Globals.TotalTimePlayed_Timer > 1000)
            {
                Game1.Globals.TotalTimePlayed_Timer -= 1000;
                Game1.Globals.TotalTimePlayed_Seconds++;
                // The carry cascades seconds to minutes to hours to days. For example, 23:59:59
                // plus one second becomes hours 0 with Days + 1.
                if (Game1.Globals.TotalTimePlayed_Seconds > 59)
                {
                    Game1.Globals.TotalTimePlayed_Seconds -= 60;
                    Game1.Globals.TotalTimePlayed_Minutes++;
                    if (Game1.Globals.TotalTimePlayed_Minutes > 59)
                    {
                        Game1.Globals.TotalTimePlayed_Minutes -= 60;
                        Game1.Globals.TotalTimePlayed_Hours++;
                        if (Game1.Globals.TotalTimePlayed_Hours > 23)
                        {
                            Game1.Globals.TotalTimePlayed_Hours -= 24;
                            Game1.Globals.TotalTimePlayed_Days++;
                        }
                    }
                }
                // A second clock that never rolls hours into days, so Hours2 keeps the total hours
                // played. After 25 hours, Hours is 1 and Days is 1, while Hours2 is 25.
                Game1.Globals.TotalTimePlayed_Seconds2++;
                if (Game1.Globals.TotalTimePlayed_Seconds2 > 59)
                {
                    Game1.Globals.TotalTimePlayed_Seconds2 -= 60;
                    Game1.Globals.TotalTimePlayed_Minutes2++;
                    if (Game1.Globals.TotalTimePlayed_Minutes2 > 59)
                    {
                        Game1.Globals.TotalTimePlayed_Minutes2 -= 60;
                        Game1.Globals.TotalTimePlayed_Hours2++;
                    }
                }
            }
            // Leaving for the menu resets the menu and switches state, then returns player
            // control. The sfx volume goes back to the master setting because pausing or opening
            // the map sets it to 0. The current music is then stopped and disposed. There is no
            // return, so the rest of this update still runs once.
            if (Game1.BackToMenu)
            {
                Game1.BackToMenu = false;
                GameState_Menu.GetInstance(game).Reset();
                game.ChangeGameState(GameState_Menu.GetInstance(game));
                Game1.player.RemoveControls = false;
                // The master setting is divided by 100, so a setting of 80 gives a category volume
                // of 0.8.
                Game1.SfxCategory.SetVolume(Game1.MASTER_SFXVolume / 100f);
                Game1.CurrentMusic.Stop(AudioStopOptions.Immediate);
                Game1.CurrentMusic.Dispose();
            }
            if (Game1.EXITGAME)
            {
                game.Exit();
            }
            
            Game1.RESETTIMER += gameTime.ElapsedGameTime.Milliseconds;
            if (Input.PressedAnyDownKey() || Input.PressedAnyLeftKey() || Input.PressedAnyRightKey() || Input.PressedAnyUpKey() || Input.PressedA() || Input.PressedDialogA() || Input.PressedShoot())
            {
                Game1.RESETTIMER = 0;
            }
            Game1.RESETTIMER = 0;
            Input.ResetGame();

            // Music is ducked to half the master level while dialogue, free dialogue outside game
            // over, the pause menu or the star timer is active. With a master level of 80, that is
            // 0.4 against 0.8 normally. Each branch acts only when MusicVolume is on the wrong
            // side, so the category volume is set once per change rather than every frame.
            if (Game1.dialoguer.DLines.Count > 0 || (Game1.dialoguerFree.DLines.Count > 0 && Game1.GameOver == 0) || Game1.pauser.isPaused || Game1.player.MarioStarTIME > 0)
            {
                if (Game1.MusicVolume > Game1.MASTER_MusicVolume/200f)
                {
                    Game1.MusicVolume = Game1.MASTER_MusicVolume/200f;
                    // In this one level the category volume is not lowered. MusicVolume is still
                    // recorded as halved, so the else branch later sets full volume again, which
                    // has no audible effect there.
                    if (Game1.CurrentLevel.name != "boss-room-lauren.tmx")
                        Game1.MusicCategory.SetVolume(Game1.MASTER_MusicVolume/200f);
                }
            }
            else
            {
                if (Game1.MusicVolume < Game1.MASTER_MusicVolume/100f)
                {
                    Game1.MusicVolume = Game1.MASTER_MusicVolume/100f;
                    Game1.MusicCategory.SetVolume(Game1.MASTER_MusicVolume/100f);
                }
            }
            // Order matters here. A running cutscene takes priority over everything, including
            // game over, so nothing else in the level updates while it plays.
            if (Game1.CutSceneController.PLAYING)
            {
                Game1.CutSceneController.customUpdate(gameTime);
            }
            else if (Game1.GameOver > 0)
            {
                // Game-over mode. Free dialogue keeps running, and GameOver acts as a frame
                // counter that drives this screen; play itself is frozen.
                Game1.dialoguerFree.update(gameTime);
                if (Game1.GameOver > 250)
                {
                    // After the counter passes 250, GameOverTimer counts down in milliseconds.
                    // Once it reaches 1 or below, BackToMenu is requested, but only if no fade is
                    // in progress. The request is handled at the top of the next update.
                    if (Game1.GameOverTimer > 1)
                        Game1.GameOverTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    else if (!Game1.BackToMenu && !Game1.fadeOut)
                    {
                        Game1.BackToMenu = true;
                    }
                }
                // Fires only while the timer is between 8000 and 9000 ms and the free dialoguer is
                // empty. Once run 680 has added its lines above the camera centre, the DLines
                // check keeps this from repeating on the following frames. The negative waitTimer
                // and the player's X reset are applied at the same moment.
                if (Game1.GameOverTimer > 8000 && Game1.GameOverTimer < 9000 && Game1.dialoguerFree.DLines.Count < 1)
                {
                    Game1.playSoundCue("gameOver_evilLaugh", Game1.Camera.Center);
                    Game1.player.position.X = 0;
                    Game1.dialoguerFree.waitTimer = -120;
                    DialogueLibrary.AddRun(680, Game1.Camera.Center + new Vector2(0, -170));
                }
                Game1.goLauren.Update(gameTime);
                // The counter rises by 2 per frame while it is below 255, then by 1 per frame, and
                // wraps from 311 back to 260. Tracing it: 253 becomes 255, then 256, and so on up
                // to 311, which is reset to 260. From then on it cycles through 260 to 310, and it
                // stays above 250, so the countdown above stays active.
                Game1.GameOver++;
                if (Game1.GameOver < 255)
                {
                    Game1.GameOver++;
                }
                if (Game1.GameOver > 310)
                {
                    Game1.GameOver = 260;
                }
                // Space or Enter, or a controller A that is pressed now but was released last
                // frame (an edge, not a hold), restarts the run. Ticker messages and giblets are
                // cleared, lives are set to 15 and game over is cleared. A fade then starts into
                // the respawn level with load type "regen" at (928, 448), and that level is
                // recorded as the last save, so a later restore returns there. Door -1 is passed
                // because the position comes from playerRegenPosition.
                if (Input.KeyPressed(Keys.Space) || (Input.KeyPressed(Keys.Enter) || (Input.gps.Buttons.A == ButtonState.Pressed && Input.pgps.Buttons.A == ButtonState.Released)))
                {
                    Game1.gui.tickerMessage.Clear();
                    Game1.giblets.Clear();
                    Game1.player.Lives = 15;
                    Game1.GameOver = 0;
                    Game1.GameOverTimer = 10999;
                    Game1.player.deathTimer = 0;
                    Game1.fadeOut = true;
                    Game1.fadeAlpha = 250;
                    Game1.fadeNewLevelName = "game-over-respawn.tmx";
                    Game1.Globals.loadType = "regen";
                    Game1.Globals.playerRegenPosition = new Vector2(928, 448);
                    Game1.Globals.lastSavedLevel = "game-over-respawn.tmx";
                    Game1.fadeNewDoorNumber = -1;
                }

            }
            else if (Game1.pauser.isPaused)
            {
                // While paused, exactly one of the map, the extras screen or the pause menu
                // receives updates, in that priority. The player's looping sounds are silenced
                // each frame.
                Game1.player.KillSoundFX();
                if (Game1.Mapper.isShowing)
                {
                    Game1.Mapper.update(gameTime);
                }
                else if (Game1.Extraser.isShowing)
                {
                    Game1.Extraser.Update(gameTime);
                }
                else
                {
                    Game1.pauser.update(gameTime);
                }
            }
            else if (Game1.Mapper.isShowing)
            {
                // The map can also be open without the pause menu, since pressing the map button
                // sets Mapper.isShowing directly. In that case only the map updates.
                Game1.player.KillSoundFX();
                Game1.Mapper.update(gameTime);
            }
            else if (Game1.HyperTuber.isShowing)
            {
                // While the hyper tube screen shows, only it updates and the player's sounds are
                // silenced.
                Game1.player.KillSoundFX();
                Game1.HyperTuber.update(gameTime);
            }
            else if (Game1.BLANKPAUSE)
            {
                // Free-camera blank pause. F8 here turns it off, and F8 in normal play turns it
                // on, so the same key toggles between the two branches on separate frames.
                if (Input.KeyPressed(Keys.F8))
                    Game1.BLANKPAUSE = false;
                // Re-applying the current centre keeps the camera in place while the keys below
                // move it with OverridePosition at rate 1.
                Game1.Camera.Update(Game1.Camera.Center);
                if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                {
                    // Shift with a WASD key pressed nudges the camera 4 pixels per key press.
                    if (Input.KeyPressed(Keys.A))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X - 4, Game1.Camera.Center.Y), 1f);
                    }
                    if (Input.KeyPressed(Keys.D))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X + 4, Game1.Camera.Center.Y), 1f);
                    }
                    if (Input.KeyPressed(Keys.W))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X, Game1.Camera.Center.Y - 4), 1f);
                    }
                    if (Input.KeyPressed(Keys.S))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X, Game1.Camera.Center.Y + 4), 1f);
                    }
                }
                else if (Input.IsKeyDown(Keys.Space))
                {
                    // Space with a WASD key pressed jumps one full screen: 1280 pixels sideways or
                    // 720 vertically, the same size as the finalTarget region drawn to the back
                    // buffer.
                    if (Input.KeyPressed(Keys.A))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X - 1280, Game1.Camera.Center.Y), 1f);
                    }
                    if (Input.KeyPressed(Keys.D))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X + 1280, Game1.Camera.Center.Y), 1f);
                    }
                    if (Input.KeyPressed(Keys.W))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X, Game1.Camera.Center.Y - 720), 1f);
                    }
                    if (Input.KeyPressed(Keys.S))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X, Game1.Camera.Center.Y + 720), 1f);
                    }
                }
                else
                {
                    // With no modifier, a held WASD key scrolls 16 pixels per frame, about 960
                    // pixels per second at 60 frames per second.
                    if (Input.IsKeyDown(Keys.A))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X - 16, Game1.Camera.Center.Y), 1f);
                    }
                    if (Input.IsKeyDown(Keys.D))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X + 16, Game1.Camera.Center.Y), 1f);
                    }
                    if (Input.IsKeyDown(Keys.W))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X, Game1.Camera.Center.Y - 16), 1f);
                    }
                    if (Input.IsKeyDown(Keys.S))
                    {
                        Game1.Camera.OverridePosition(new Vector2(Game1.Camera.Center.X, Game1.Camera.Center.Y + 16), 1f);
                    }
                }
            }
            else if (Game1.gui.showingKeypad)
            {
                // With the keypad open, the gui and only the keypads whose isUsing is set are
                // updated. Every other level object, the enemies and the player stay frozen.
                Game1.gui.Update(gameTime);
                foreach (LevelObject ob in Game1.CurrentLevel.LevelObjects)
                {
                    if (ob is Keypad)
                    {
                        if (((Keypad)ob).isUsing)
                        {
                            ob.Update(gameTime);
                        }
                    }
                }
            }
            else if (Game1.gunswitcher.showing == true && Game1.player.GunsHas.Count > 1)
            {
                // The gun switcher only takes over when the player owns more than one gun.
                // gunOutTimer is pinned at 250 every frame while the menu is open.
                Game1.player.KillSoundFX();
                Game1.player.gunOutTimer = 250;
                // The camera follows an active override, or else the player's sprite centre, found
                // by adding 32 on each axis to the top-left position, plus the facing offset.
                if (Game1.camOverrider.doit)
                {
                    Game1.Camera.Update(Game1.camOverrider.position);
                }
                else
                {
                    Game1.Camera.Update(new Vector2(Game1.player.position.X + 32, Game1.player.position.Y + 32) + Game1.player.FinalPlayerDirectionOffset);
                }
                Game1.gunswitcher.update(gameTime);
                // The menu stays open only while the show input is held. On release it plays the
                // close cue, resumes the star sound effect if it was paused, and hides the menu.
                // Its scale then shrinks during normal play.
                if (Input.ShowGunSwitcher() == true)
                {
                    Game1.gunswitcher.showing = true;
                }
                else
                {
                    if (Game1.gunswitcher.showing==true)
                    {
                        Game1.playSoundCue("gunMenuOut", Game1.Camera.Center);
                        if (Game1.sfx_MarioStar.IsPaused)
                        {
                            Game1.sfx_MarioStar.Resume();
                        }
                    }
                    Game1.gunswitcher.showing = false;
                }
            }
            else if (Game1.infoNoder.INodes.Count > 0)
            {
                // While info nodes are queued, only the info node viewer updates, which freezes
                // the level behind it.
                Game1.infoNoder.update(gameTime);
            }
            else if(Game1.gui.ShowKSComputer)
                {
                    // With the computer screen shown, the gui and the first level object of that
                    // computer type are updated. The break stops the loop, so any further objects
                    // of that type stay frozen.
                    Game1.gui.Update(gameTime);
                    foreach (LevelObject ob in Game1.CurrentLevel.LevelObjects)
                    {
                        if (ob is KickstarterComputer)
                        {
                            ob.Update(gameTime);
                            break;
                        }
                    }
                }
            else
            {
                // FiveSecINTimer opens a window, counted down in milliseconds, during which
                // Interact opens info node FiveSecINNumber and the pages after it. It only works
                // while no dialogue is showing. Pages 0 gives one node and 4 or more gives five.
                // For example, number 12 with pages 2 queues nodes 12, 13 and 14.
                if (Game1.FiveSecINTimer > 0)
                {
                    Game1.FiveSecINTimer -= gameTime.ElapsedGameTime.Milliseconds;
                    if (Game1.FiveSecINTimer > 0 && Input.PressedInteract() && Game1.dialoguer.DLines.Count < 1)
                    {
                        Game1.player.KillSoundFX();
                        Game1.playSoundCue("dialogConfirm", Game1.player.position);
                        Input.byPass = true;
                        Game1.FiveSecINTimer = 0;
                        // ReturnNode fills the name and text through out parameters. The same two
                        // variables are reused for every page.
                        string getName = "";
                        string getText = "";
                        InfoNodeLibrary.ReturnNode(Game1.FiveSecINNumber, out getName, out getText);
                        Game1.infoNoder.addNode(Game1.player.position, getName, getText);
                        if (Game1.FiveSecINPages > 0)
                        {
                            InfoNodeLibrary.ReturnNode(Game1.FiveSecINNumber + 1, out getName, out getText);
                            Game1.infoNoder.addNode(Game1.player.position, getName, getText);
                        }
                        if (Game1.FiveSecINPages > 1)
                        {
                            InfoNodeLibrary.ReturnNode(Game1.FiveSecINNumber + 2, out getName, out getText);
                            Game1.infoNoder.addNode(Game1.player.position, getName, getText);
                        }
                        if (Game1.FiveSecINPages > 2)
                        {
                            InfoNodeLibrary.ReturnNode(Game1.FiveSecINNumber + 3, out getName, out getText);
                            Game1.infoNoder.addNode(Game1.player.position, getName, getText);
                        }
                        if (Game1.FiveSecINPages > 3)
                        {
                            InfoNodeLibrary.ReturnNode(Game1.FiveSecINNumber + 4, out getName, out getText);
                            Game1.infoNoder.addNode(Game1.player.position, getName, getText);
                        }
                    }
                }
                // Screen flash values fade by 5 per frame, so 255 reaches 0 in 51 frames. A value
                // that is not a multiple of 5 ends just below zero, for example 7 then 2 then -3,
                // and then stops.
                if (Game1.white > 0)
                {
                    Game1.white -= 5;
                }
                if (Game1.red > 0)
                {
                    Game1.red -= 5;
                }
                if (Game1.green > 0)
                {
                    Game1.green -= 5;
                }
                // While ammo is below its maximum, elapsed milliseconds accumulate. Each time they
                // exceed AmmoRechangeWait, one round is added and the timer resets to 0, so any
                // overshoot is dropped. An automatic gun also has its secondammo refilled to 4.
                if (Game1.player.Ammo < Game1.player.MaxAmmo)
                {
                    Game1.AmmoRechargeTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Game1.AmmoRechargeTimer > Game1.AmmoRechangeWait)
                    {
                        Game1.AmmoRechargeTimer = 0;
                        Game1.player.Ammo += 1;
                        if(Game1.player.mainWeapon is Gun_Automatic)
                        {
                            ((Gun_Automatic)Game1.player.mainWeapon).secondammo = 4;
                        }
                    }
                }

                // Bombs recharge in three steps of just over 3000 ms each. The third step clears
                // the step counter and adds one bomb, so a missing bomb returns after a little
                // more than 9 seconds of normal play.
                if (Game1.player.Bombs < Game1.player.MaxBombs)
                {
                    Game1.BombRechargeTimer += gameTime.ElapsedGameTime.Milliseconds;
                    if (Game1.BombRechargeTimer > 3000)
                    {
                        Game1.BombRechargeStep += 1;
                        Game1.BombRechargeTimer = 0;
                        if (Game1.BombRechargeStep > 2)
                        {
                            Game1.BombRechargeStep = 0;
                            Game1.player.Bombs += 1;
                        }
                    }
                }

                if (Game1.gunswitcher.showing == true && Game1.player.GunsHas.Count > 1)
                {
                    if (Game1.camOverrider.doit)
                    {
                        Game1.Camera.Update(Game1.camOverrider.position);
                    }
                    else
                    {
                        Game1.Camera.Update(new Vector2(Game1.player.position.X + 32, Game1.player.position.Y + 32) + Game1.player.FinalPlayerDirectionOffset);
                    }
                    Game1.gunswitcher.update(gameTime);
                    if (Input.ShowGunSwitcher() == true)
                    {
                        Game1.gunswitcher.showing = true;
                    }
                    else
                    {
                        if (Game1.gunswitcher.showing == true)
                        {
                            Game1.playSoundCue("gunMenuOut", Game1.Camera.Center);
                            if (Game1.sfx_MarioStar.IsPaused)
                            {
                                Game1.sfx_MarioStar.Resume();
                            }
                        }
                        Game1.gunswitcher.showing = false;
                    }
                }
                // camOverrider.doit is cleared again below, every frame. An override therefore
                // lasts only while something sets it again on each frame; otherwise the camera
                // goes back to the player's centre.
                if (Game1.camOverrider.doit)
                {
                    Game1.Camera.Update(Game1.camOverrider.position);
                    // Position rate and zoom are applied in this order. When both apply, the zoom
                    // block's OverridePosition with roc runs last, so roc is the rate that sticks
                    // for position.
                    if (Game1.camOverrider.poc != Camera2D.DefaultRate)
                    {
                        Game1.Camera.OverridePosition(Game1.camOverrider.position, Game1.camOverrider.poc);
                    }
                    if (Game1.camOverrider.zoom != 1)
                    {
                        Game1.Camera.OverridePosition(Game1.camOverrider.position, Game1.camOverrider.roc);
                        Game1.Camera.OverrideZoom(Game1.camOverrider.zoom, Game1.camOverrider.roc);
                    }
                }
                else
                {
                    Game1.Camera.Update(new Vector2(Game1.player.position.X + 32, Game1.player.position.Y + 32) + Game1.player.FinalPlayerDirectionOffset);
                }
                Game1.camOverrider.doit = false;
                // LevelStartTimer only advances in normal play, so pauses and menus do not count
                // toward it.
                Game1.LevelStartTimer += gameTime.ElapsedGameTime.Milliseconds;
                // After the menu closes, its scale shrinks by 0.5 per frame. customDraw shows the
                // interact prompt only once the scale is below 1, so the prompt waits for the menu
                // to finish closing.
                if (!Game1.gunswitcher.showing && Game1.gunswitcher.scale > 0)
                {
                    Game1.gunswitcher.scale -= .5f;
                }
                // Pause and map work only when menu controls are enabled, no editor is active, and
                // the current level is not one of the two named scenes.
                if ((!Game1.RemoveMenuControls) && !Game1.tAEditor.debugging && !Game1.lightEditor.debugging && !Game1.objectEditor.debugging && !Game1.enemyEditor.debugging && Game1.CurrentLevel.name != "captains-quarters-final.tmx" && Game1.CurrentLevel.name != "teaserScene.tmx")
                {
                    // Pausing mutes the sfx category and pauses the star sound. It logs and counts
                    // the press, then centres the ship map between the current level and the
                    // current objective before opening the pause menu.
                    if (Input.PressedPause() || Input.KeyPressed(Keys.Escape))
                    {
                        Game1.SfxCategory.SetVolume(0);
                        if (Game1.sfx_MarioStar.IsPlaying)
                        {
                            Game1.sfx_MarioStar.Pause();
                        }
                        Game1.Analytiker.LogSomething("pressed PAUSE");
                        Game1.Analytiker.hitPause += 1;

                        Game1.playSoundCue("dialogConfirm", Game1.player.position);

                        Vector2 v1 = Vector2.Zero;
                        Vector2 v2 = Vector2.Zero;
                        // v1 becomes the centre of the section matching the current level, and v2
                        // the centre of the objective's section, with integer truncation. If the
                        // current section is found while v2 is still zero, v2 copies it. When no
                        // objective section matches, v2 equals v1, giving a distance of 0 and the
                        // closest zoom.
                        foreach (MapSection ms in Game1.ShipMap.MapSections)
                        {
                            if (ms.Name == Game1.CurrentLevel.name)
                            {
                                v1.X = (int)ms.Position.X + (int)(ms.Size.X / 2);
                                v1.Y = (int)ms.Position.Y + (int)(ms.Size.Y / 2);
                                if (v2 == Vector2.Zero)
                                {
                                    v2 = v1;
                                }
                            }
                            if (ms.Name == Game1.Globals.MainObjectiveLevels[(int)Game1.Globals.CurrentObjective])
                            {
                                v2.X = (int)ms.Position.X + (int)(ms.Size.X / 2);
                                v2.Y = (int)ms.Position.Y + (int)(ms.Size.Y / 2);
                            }
                        }
                        // Integer midpoint of the two centres, always computed from the smaller
                        // coordinate. For example, v1.X 300 and v2.X 100 give 100 + 200 / 2 = 200.
                        if (v1.X > v2.X)
                        {
                            Game1.ShipMap.DrawCenter.X = (int)v2.X + ((int)v1.X - (int)v2.X) / 2;
                        }
                        else
                        {
                            Game1.ShipMap.DrawCenter.X = (int)v1.X + ((int)v2.X - (int)v1.X) / 2;
                        }
                        if (v1.Y > v2.Y)
                        {
                            Game1.ShipMap.DrawCenter.Y = (int)v2.Y + ((int)v1.Y - (int)v2.Y) / 2;
                        }
                        else
                        {
                            Game1.ShipMap.DrawCenter.Y = (int)v1.Y + ((int)v2.Y - (int)v1.Y) / 2;
                        }

                        // Zoom is chosen by distance band: under 100 gives 3.8, under 200 gives
                        // 3.2, under 300 gives 2.6, under 400 gives 2, and anything further gives
                        // 1.4. A distance of 150 gives 3.2 and one of 450 gives 1.4.
                        float dist = Vector2.Distance(v1, v2);
                         Game1.Mapper.mapZoom = 3.8f;
                        if (dist < 100)
                        {
                            Game1.Mapper.mapZoom = 3.8f;
                        }
                        else if (dist < 200)
                        {
                            Game1.Mapper.mapZoom = 3.2f;
                        }
                        else if (dist < 300)
                        {
                            Game1.Mapper.mapZoom = 2.6f;
                        }
                        else if (dist < 400)
                        {
                            Game1.Mapper.mapZoom = 2f;
                        }
                        else
                        {
                            Game1.Mapper.mapZoom = 1.4f;
                        }

                        // Called last, after DrawCenter and mapZoom are set, so the pause menu
                        // opens with the map already framed.
                        Game1.pauser.PressedPause();
                    }
                    // The map button runs the same muting, logging and framing as pause, but sets
                    // Mapper.isShowing itself instead of pausing. The map branch higher in the
                    // chain takes over on the next frame.
                    if (Input.PressedMap())
                    {
                        Game1.SfxCategory.SetVolume(0);
                        if (Game1.sfx_MarioStar.IsPlaying)
                        {
                            Game1.sfx_MarioStar.Pause();
                        }

                        Game1.Analytiker.LogSomething("pressed MAP");
                        Game1.Analytiker.hitMap += 1;

                        Game1.playSoundCue("dialogConfirm", Game1.player.position);
                        Game1.Mapper.isShowing = true;

                        Vector2 v1 = Vector2.Zero;
                        Vector2 v2 = Vector2.Zero;
                        foreach (MapSection ms in Game1.ShipMap.MapSections)
                        {
                            if (ms.Name == Game1.CurrentLevel.name)
                            {
                                v1.X = (int)ms.Position.X + (int)(ms.Size.X / 2);
                                v1.Y = (int)ms.Position.Y + (int)(ms.Size.Y / 2);
                                if (v2 == Vector2.Zero)
                                {
                                    v2 = v1;
                                }
                            }
                            if (ms.Name == Game1.Globals.MainObjectiveLevels[(int)Game1.Globals.CurrentObjective])
                            {
                                v2.X = (int)ms.Position.X + (int)(ms.Size.X / 2);
                                v2.Y = (int)ms.Position.Y + (int)(ms.Size.Y / 2);
                            }
                        }
                        if (v1.X > v2.X)
                        {
                            Game1.ShipMap.DrawCenter.X = (int)v2.X + ((int)v1.X - (int)v2.X) / 2;
                        }
                        else
                        {
                            Game1.ShipMap.DrawCenter.X = (int)v1.X + ((int)v2.X - (int)v1.X) / 2;
                        }
                        if (v1.Y > v2.Y)
                        {
                            Game1.ShipMap.DrawCenter.Y = (int)v2.Y + ((int)v1.Y - (int)v2.Y) / 2;
                        }
                        else
                        {
                            Game1.ShipMap.DrawCenter.Y = (int)v1.Y + ((int)v2.Y - (int)v1.Y) / 2;
                        }

                        float dist = Vector2.Distance(v1, v2);
                        Game1.Mapper.mapZoom = 3.8f;
                        if (dist < 100)
                        {
                            Game1.Mapper.mapZoom = 3.8f;
                        }
                        else if (dist < 200)
                        {
                            Game1.Mapper.mapZoom = 3.2f;
                        }
                        else if (dist < 300)
                        {
                            Game1.Mapper.mapZoom = 2.6f;
                        }
                        else if (dist < 400)
                        {
                            Game1.Mapper.mapZoom = 2f;
                        }
                        else
                        {
                            Game1.Mapper.mapZoom = 1.4f;
                        }
                    }
                }

                // Editor and debug hotkeys, active only when NOEDITING is false. F1 to F4 each
                // toggle one editor, and at most one is left active.
                if (!Game1.NOEDITING)
                {
                    if (Input.KeyPressed(Keys.F1))
                    {
                        // Turning the tile editor off clears the selection. Turning it on clears
                        // the selection and every paste buffer, and moves a trail display set to 1
                        // on to 2. It then takes over the camera target, original position and
                        // zoom from whichever editor was active and switches that one off, so the
                        // view stays put. With no editor active, it starts at the current camera
                        // centre with zoom 1.
                        if (Game1.tAEditor.debugging)
                        {
                            Game1.tAEditor.debugging = false;
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                        }
                        else
                        {
                            if (Game1.player.showTrail == 1)
                            {
                                Game1.player.showTrail = 2;
                            }
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            Game1.pasteAnimTiles.Clear();
                            Game1.pasteLights.Clear();
                            Game1.pasteObjects.Clear();
                            Game1.pasteEnemies.Clear();
                            if (Game1.lightEditor.debugging == true)
                            {
                                Game1.lightEditor.debugging = false;
                                Game1.tAEditor.debugCameraTarget = Game1.lightEditor.debugCameraTarget;
                                Game1.tAEditor.originalCameraPosition = Game1.lightEditor.originalCameraPosition;
                                Game1.tAEditor.debugZoom = Game1.lightEditor.debugZoom;
                            }
                            else if (Game1.objectEditor.debugging == true)
                            {
                                Game1.objectEditor.debugging = false;
                                Game1.tAEditor.debugCameraTarget = Game1.objectEditor.debugCameraTarget;
                                Game1.tAEditor.originalCameraPosition = Game1.objectEditor.originalCameraPosition;
                                Game1.tAEditor.debugZoom = Game1.objectEditor.debugZoom;

                            }
                            else if (Game1.enemyEditor.debugging == true)
                            {
                                Game1.enemyEditor.debugging = false;
                                Game1.tAEditor.debugCameraTarget = Game1.enemyEditor.debugCameraTarget;
                                Game1.tAEditor.originalCameraPosition = Game1.enemyEditor.originalCameraPosition;
                                Game1.tAEditor.debugZoom = Game1.enemyEditor.debugZoom;
                            }
                            else
                            {
                                Game1.tAEditor.debugCameraTarget = Game1.Camera.Center;
                                Game1.tAEditor.originalCameraPosition = Game1.Camera.Center;
                                Game1.tAEditor.debugZoom = 1;
                            }
                            Game1.tAEditor.debugging = true;
                        }
                    }
                    if (Input.KeyPressed(Keys.F2))
                    {
                        // F2 does the same for the light editor: it clears selections and paste
                        // buffers, and inherits the camera target, original position and zoom from
                        // the tile, object or enemy editor, whichever was active.
                        if (Game1.lightEditor.debugging)
                        {
                            Game1.lightEditor.debugging = false;
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                        }
                        else
                        {
                            if (Game1.player.showTrail == 1)
                            {
                                Game1.player.showTrail = 2;
                            }
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            Game1.pasteAnimTiles.Clear();
                            Game1.pasteLights.Clear();
                            Game1.pasteObjects.Clear();
                            Game1.pasteEnemies.Clear();
                            if (Game1.tAEditor.debugging == true)
                            {
                                Game1.tAEditor.debugging = false;
                                Game1.lightEditor.debugCameraTarget = Game1.tAEditor.debugCameraTarget;
                                Game1.lightEditor.originalCameraPosition = Game1.tAEditor.originalCameraPosition;
                                Game1.lightEditor.debugZoom = Game1.tAEditor.debugZoom;

                            }
                            else if (Game1.objectEditor.debugging == true)
                            {
                                Game1.objectEditor.debugging = false;
                                Game1.lightEditor.debugCameraTarget = Game1.objectEditor.debugCameraTarget;
                                Game1.lightEditor.originalCameraPosition = Game1.objectEditor.originalCameraPosition;
                                Game1.lightEditor.debugZoom = Game1.objectEditor.debugZoom;

                            }
                            else if (Game1.enemyEditor.debugging == true)
                            {
                                Game1.enemyEditor.debugging = false;
                                Game1.lightEditor.debugCameraTarget = Game1.enemyEditor.debugCameraTarget;
                                Game1.lightEditor.originalCameraPosition = Game1.enemyEditor.originalCameraPosition;
                                Game1.lightEditor.debugZoom = Game1.enemyEditor.debugZoom;
                            }
                            else
                            {
                                Game1.lightEditor.debugCameraTarget = Game1.Camera.Center;
                                Game1.lightEditor.originalCameraPosition = Game1.Camera.Center;
                                Game1.lightEditor.debugZoom = 1;
                            }

                            Game1.lightEditor.debugging = true;
                        }
                    }
                    if (Input.KeyPressed(Keys.F3))
                    {
                        // F3 toggles the object editor by the same rules. Level objects stop
                        // updating while it is active, so objects can be placed without moving.
                        if (Game1.objectEditor.debugging)
                        {
                            Game1.objectEditor.debugging = false;
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                        }
                        else
                        {
                            if (Game1.player.showTrail == 1)
                            {
                                Game1.player.showTrail = 2;
                            }
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            Game1.pasteAnimTiles.Clear();
                            Game1.pasteLights.Clear();
                            Game1.pasteObjects.Clear();
                            Game1.pasteEnemies.Clear();
                            if (Game1.lightEditor.debugging == true)
                            {
                                Game1.lightEditor.debugging = false;
                                Game1.objectEditor.debugCameraTarget = Game1.lightEditor.debugCameraTarget;
                                Game1.objectEditor.originalCameraPosition = Game1.lightEditor.originalCameraPosition;
                                Game1.objectEditor.debugZoom = Game1.lightEditor.debugZoom;

                            }
                            else if (Game1.tAEditor.debugging == true)
                            {
                                Game1.tAEditor.debugging = false;
                                Game1.objectEditor.debugCameraTarget = Game1.tAEditor.debugCameraTarget;
                                Game1.objectEditor.originalCameraPosition = Game1.tAEditor.originalCameraPosition;
                                Game1.objectEditor.debugZoom = Game1.tAEditor.debugZoom;
                            }
                            else if (Game1.enemyEditor.debugging == true)
                            {
                                Game1.enemyEditor.debugging = false;
                                Game1.objectEditor.debugCameraTarget = Game1.enemyEditor.debugCameraTarget;
                                Game1.objectEditor.originalCameraPosition = Game1.enemyEditor.originalCameraPosition;
                                Game1.objectEditor.debugZoom = Game1.enemyEditor.debugZoom;
                            }
                            else
                            {
                                Game1.objectEditor.debugCameraTarget = Game1.Camera.Center;
                                Game1.objectEditor.originalCameraPosition = Game1.Camera.Center;
                                Game1.objectEditor.debugZoom = 1;
                            }
                            Game1.objectEditor.debugging = true;
                        }

                    }
                    if (Input.KeyPressed(Keys.F4))
                    {
                        // F4 toggles the enemy editor by the same rules. Any active editor stops
                        // enemies and the player from updating.
                        if (Game1.enemyEditor.debugging)
                        {
                            Game1.enemyEditor.debugging = false;
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                        }
                        else
                        {
                            if (Game1.player.showTrail == 1)
                            {
                                Game1.player.showTrail = 2;
                            }
                            Game1.selectedIndexes.Clear();
                            Game1.subSelectedIndex = -1;
                            Game1.pasteAnimTiles.Clear();
                            Game1.pasteLights.Clear();
                            Game1.pasteObjects.Clear();
                            Game1.pasteEnemies.Clear();
                            if (Game1.lightEditor.debugging == true)
                            {
                                Game1.lightEditor.debugging = false;
                                Game1.enemyEditor.debugCameraTarget = Game1.lightEditor.debugCameraTarget;
                                Game1.enemyEditor.originalCameraPosition = Game1.lightEditor.originalCameraPosition;
                                Game1.enemyEditor.debugZoom = Game1.lightEditor.debugZoom;
                            }
                            else if (Game1.tAEditor.debugging == true)
                            {
                                Game1.tAEditor.debugging = false;
                                Game1.enemyEditor.debugCameraTarget = Game1.tAEditor.debugCameraTarget;
                                Game1.enemyEditor.originalCameraPosition = Game1.tAEditor.originalCameraPosition;
                                Game1.enemyEditor.debugZoom = Game1.tAEditor.debugZoom;
                            }
                            else if (Game1.objectEditor.debugging == true)
                            {
                                Game1.objectEditor.debugging = false;
                                Game1.enemyEditor.debugCameraTarget = Game1.objectEditor.debugCameraTarget;
                                Game1.enemyEditor.originalCameraPosition = Game1.objectEditor.originalCameraPosition;
                                Game1.enemyEditor.debugZoom = Game1.objectEditor.debugZoom;
                            }
                            else
                            {
                                Game1.enemyEditor.debugCameraTarget = Game1.Camera.Center;
                                Game1.enemyEditor.originalCameraPosition = Game1.Camera.Center;
                                Game1.enemyEditor.debugZoom = 1;
                            }
                            Game1.enemyEditor.debugging = true;


                        }
                    }
                    // Tab flips this state's own debugging flag, which shows the editor overlay
                    // without entering an editor.
                    if (Input.KeyPressed(Keys.Tab))
                    {
                        if (debugging)
                        {
                            debugging = false;
                        }
                        else
                        {
                            debugging = true;
                        }
                    }
                }



                // Animated tiles and lights keep updating even while an editor is open, so their
                // animation stays visible during editing.
                foreach (AnimTile at in Game1.CurrentLevel.AnimatedTiles)
                {
                    at.Update(gameTime);
                }
                foreach (Light l in Game1.CurrentLevel.Lights)
                {
                    l.Update(gameTime);
                }
                // Objects whose Alive is false after their update are removed. The index steps
                // back so the element that moved into slot i is not skipped: removing index 3
                // shifts index 4 down to 3, and i-- makes the loop visit 3 again.
                if (!Game1.objectEditor.debugging)
                {
                    for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count; i++)
                    {
                        Game1.CurrentLevel.LevelObjects[i].Update(gameTime);
                        if (Game1.CurrentLevel.LevelObjects[i].Alive == false)
                        {
                            Game1.CurrentLevel.LevelObjects.RemoveAt(i);
                            i--;
                        }
                    }
                }
                // Enemies update only when no editor is active and no info node is queued. Each
                // enemy updates if its Position lies strictly inside the camera's view area, or it
                // has no health and is not a helper bot container, or it is one of the listed
                // types or states that must keep running off screen.
                if (!Game1.enemyEditor.debugging && !Game1.objectEditor.debugging && !Game1.lightEditor.debugging && !Game1.tAEditor.debugging && Game1.infoNoder.INodes.Count < 1)
                {
                    for (int i = 0; i < Game1.CurrentLevel.Enemies.Count; i++)
                    {
                        if ((Game1.CurrentLevel.Enemies[i].Position.X > Game1.Camera.ViewArea.X && Game1.CurrentLevel.Enemies[i].Position.X < Game1.Camera.ViewArea.Right
                        && Game1.CurrentLevel.Enemies[i].Position.Y > Game1.Camera.ViewArea.Y && Game1.CurrentLevel.Enemies[i].Position.Y < Game1.Camera.ViewArea.Bottom) ||
                        (Game1.CurrentLevel.Enemies[i].Health < 1 && (!(Game1.CurrentLevel.Enemies[i] is HelperBotContainer))
                        || (Game1.CurrentLevel.Enemies[i] is BasicSlime && ((BasicSlime)Game1.CurrentLevel.Enemies[i]).dropping)
                        || (Game1.CurrentLevel.Enemies[i] is BouncingSlime && !((BouncingSlime)Game1.CurrentLevel.Enemies[i]).onGround)
                        || (Game1.CurrentLevel.Enemies[i] is OctoBot && ((OctoBot)Game1.CurrentLevel.Enemies[i]).currentAttack != OctoBot.Attacks.hover)
                        || (Game1.CurrentLevel.Enemies[i] is LaserEye && ((LaserEye)Game1.CurrentLevel.Enemies[i]).Frame != 1)
                        || (Game1.CurrentLevel.Enemies[i] is WallCanon)
                        || (Game1.CurrentLevel.Enemies[i] is SlimeVatJumper)
                        || (Game1.CurrentLevel.Enemies[i] is Boss_Teleport)
                        || (Game1.CurrentLevel.Enemies[i] is OrbCircle)
                        || (Game1.CurrentLevel.Enemies[i] is OrbSquare)
                        || (Game1.CurrentLevel.Enemies[i] is Helicopter)
                        || (Game1.CurrentLevel.Enemies[i] is FireSnake)
                        || (Game1.CurrentLevel.Enemies[i] is Boss_Crusher)
                        || (Game1.CurrentLevel.Enemies[i] is Boss_Lauren)
                        || (Game1.CurrentLevel.Enemies[i] is Fake_Lauren)
                        || (Game1.CurrentLevel.Enemies[i] is Boss_Lifter)
                        || (Game1.CurrentLevel.Enemies[i] is Boss_Enforcer)))//if is near the camera OR is dead
                        {
                            // A dead enemy is removed after its final update and counted in the
                            // kill total. The index steps back as in the object loop.
                            Game1.CurrentLevel.Enemies[i].Update(gameTime);
                            if (Game1.CurrentLevel.Enemies[i].Alive == false)
                            {
                                Game1.Analytiker.totalKills += 1;
                                Game1.CurrentLevel.Enemies.RemoveAt(i);
                                i--;
                            }
                        }
                        else if (Game1.CurrentLevel.Enemies[i] is LaserEyeMiniTank && ((LaserEyeMiniTank)Game1.CurrentLevel.Enemies[i]).CurrentAnimation == LaserEyeMiniTank.Animations.shoot)
                        {
                            // An off-screen mini tank still updates while its shoot animation
                            // runs, but the shared laser sound is paused first.
                            if (Game1.Globals.laserRunningSFX.IsPlaying)
                            {
                                Game1.Globals.laserRunningSFX.Pause();
                            }
                            Game1.CurrentLevel.Enemies[i].Update(gameTime);
                        }
                    }
                }
                // Each transient list is updated and pruned in place with the same step-back
                // pattern. The removal tests differ: blank animations, explosions, collectibles,
                // projectiles and grenades use their alive flags.
                for (int i = 0; i < Game1.blankAnimations.Count; i++)
                {
                    Game1.blankAnimations[i].Update(gameTime);
                    if (Game1.blankAnimations[i].alive == false)
                    {
                        Game1.blankAnimations.RemoveAt(i);
                        i--;
                    }
                }
                // Particles are dropped once their alpha falls below 1.
                for (int i = 0; i < Game1.particles.Count; i++)
                {
                    Game1.particles[i].Update(gameTime);
                    if (Game1.particles[i].alpha < 1f)
                    {
                        Game1.particles.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < Game1.explosions.Count; i++)
                {
                    Game1.explosions[i].Update(gameTime);
                    if (Game1.explosions[i].Alive == false)
                    {
                        Game1.explosions.RemoveAt(i);
                        i--;
                    }
                }
                // Giblets are dropped at alpha below 90, well before they turn transparent. Slime
                // is dropped below 1.
                for (int i = 0; i < Game1.giblets.Count; i++)
                {
                    Game1.giblets[i].Update(gameTime);
                    if (Game1.giblets[i].alpha < 90)
                    {
                        Game1.giblets.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < Game1.collectibles.Count; i++)
                {
                    Game1.collectibles[i].Update(gameTime);
                    if (Game1.collectibles[i].alive == false)
                    {
                        Game1.collectibles.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < Game1.slime.Count; i++)
                {
                    Game1.slime[i].Update(gameTime);
                    if (Game1.slime[i].alpha < 1)
                    {
                        Game1.slime.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < Game1.allProjectiles.Count; i++)
                {
                    Game1.allProjectiles[i].Update(gameTime);
                    if (Game1.allProjectiles[i].Alive == false)
                    {
                        Game1.allProjectiles.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < Game1.allGrenades.Count; i++)
                {
                    Game1.allGrenades[i].Update(gameTime);
                    if (Game1.allGrenades[i].Alive == false)
                    {
                        Game1.allGrenades.RemoveAt(i);
                        i--;
                    }
                }

                // The player updates only when no fade is running (fadeOut false and fadeAlpha
                // below 1) and no editor is active. With pauseplayer set, the three muzzle frames
                // are set to -1 and the flash timer is cleared, so no muzzle flash stays on
                // screen.
                if (!Game1.fadeOut && Game1.fadeAlpha < 1 && !Game1.tAEditor.debugging && !Game1.lightEditor.debugging && !Game1.objectEditor.debugging && !Game1.enemyEditor.debugging)
                {
                    if (!Game1.player.pauseplayer)
                    {
                        Game1.player.CustomUpdate(gameTime);
                    }
                    else
                    {
                        Game1.player.blasterWeapon.muzzleFrame1 = -1;
                        Game1.player.blasterWeapon.muzzleFrame2 = -1;
                        Game1.player.blasterWeapon.muzzleFrame3 = -1;
                        Game1.player.muzzleFlashTimer = 0;
                    }
                }
                else if (!Game1.tAEditor.debugging && !Game1.lightEditor.debugging && !Game1.objectEditor.debugging && !Game1.enemyEditor.debugging)
                {
                    // During a fade the player does not move, but camera overriders are still
                    // checked against a 44 by 64 rectangle starting 10 pixels into the 64-wide
                    // sprite. That leaves a 10-pixel margin on each side. A hit calls onCollision
                    // with "y".
                    Rectangle playerPosition = new Rectangle((int)Game1.player.position.X + 10, (int)Game1.player.position.Y, 44, 64);
                    foreach (CameraOverrider c in Game1.CurrentLevel.CameraOverriders)
                    {
                        Rectangle other = new Rectangle((int)c.Position.X, (int)c.Position.Y, (int)c.Size.X, (int)c.Size.Y);
                        if (other.Intersects(playerPosition))
                            c.onCollision("y");
                    }
                }
                if (!Game1.NOEDITING)
                {
                    // Holding the plus key with 1 jumps to the captain's quarters level after
                    // hiding and rewinding the credits. Plus with 2 jumps to the teaser scene.
                    // Each jump goes through the fade at door 0.
                    if (Input.IsKeyDown(Keys.OemPlus))
                    {
                        if (Input.KeyPressed(Keys.D1))
                        {
                            Game1.Crediter.isShowing = false;
                            Game1.Crediter.whipeFrame = 0;
                            Game1.fadeOut = true;
                            Game1.fadeNewLevelName = "captains-quarters-final.tmx";
                            Game1.fadeNewDoorNumber = 0;
                        }
                        else
                            if (Input.KeyPressed(Keys.D2))
                            {
                                Game1.fadeOut = true;
                                Game1.fadeNewLevelName = "teaserScene.tmx";
                                Game1.fadeNewDoorNumber = 0;
                            }
                            else if (Input.KeyPressed(Keys.I))
                            {
                                String notetext = "";
                                String notename = "";
                                for (int j = 1; j < 105; j++)
                                {
                                    InfoNodeLibrary.ReturnNode(j, out notename, out notetext);
                                    Game1.infoNoder.addNode(Game1.player.position, notename, notetext);
                                }
                            }
                            else if (Input.KeyPressed(Keys.O))
                            {
                                // Plus with O replaces the recorded info node list with every
                                // number from 1 to 104.
                                Game1.Globals.infoNodes.Clear();
                                for (int j = 1; j < 105; j++)
                                {
                                    Game1.Globals.infoNodes.Add(j);
                                }
                            }
                    }
                    // Holding 1 with another digit key fades to a fixed level at door 0. Only the
                    // first matching digit in the chain is used each frame.
                    if (Input.IsKeyDown(Keys.D1))
                    {
                        if (Input.KeyPressed(Keys.D2))
                        {
                            Game1.fadeOut = true;
                            Game1.fadeNewLevelName = "boss-room-enforcer.tmx";
                            Game1.fadeNewDoorNumber = 0;
                        }
                        else
                            if (Input.KeyPressed(Keys.D3))
                            {
                                Game1.fadeOut = true;
                                Game1.fadeNewLevelName = "boss-room-electroBot.tmx";
                                Game1.fadeNewDoorNumber = 0;
                            }
                            else
                                if (Input.KeyPressed(Keys.D4))
                                {
                                    Game1.fadeOut = true;
                                    Game1.fadeNewLevelName = "liftScene-Top";
                                    Game1.fadeNewDoorNumber = 0;
                                }
                                else
                                    if (Input.KeyPressed(Keys.D5))
                                    {
                                        Game1.fadeOut = true;
                                        Game1.fadeNewLevelName = "boss-room-commando.tmx";
                                        Game1.fadeNewDoorNumber = 0;
                                    }
                                    else
                                        if (Input.KeyPressed(Keys.D6))
                                        {
                                            Game1.fadeOut = true;
                                            Game1.fadeNewLevelName = "boss-room-lifterBot.tmx";
                                            Game1.fadeNewDoorNumber = 0;
                                        }
                                        else
                                            if (Input.KeyPressed(Keys.D7))
                                            {
                                                Game1.fadeOut = true;
                                                Game1.fadeNewLevelName = "boss-room-teleporter.tmx";
                                                Game1.fadeNewDoorNumber = 0;
                                            }
                                            else
                                                if (Input.KeyPressed(Keys.D8))
                                                {
                                                    Game1.fadeOut = true;
                                                    Game1.fadeNewLevelName = "tram-start";
                                                    Game1.fadeNewDoorNumber = 0;
                                                }
                                                else
                                                    if (Input.KeyPressed(Keys.D9))
                                                    {
                                                        Game1.fadeOut = true;
                                                        Game1.fadeNewLevelName = "boss-room-lauren";
                                                        Game1.fadeNewDoorNumber = 0;
                                                    }

                    }
                    if (Input.KeyPressed(Keys.F6) || (Input.KeyPressed(Keys.R) && (Input.IsKeyDown(Keys.LeftControl) || Input.IsKeyDown(Keys.RightControl))))
                    {
                        // F6 or Ctrl+R builds the level again from its name (the file S writes),
                        // which drops all changes made at runtime and the editors' selection.
                        Game1.selectedIndexes.Clear();
                        Game1.CurrentLevel = new Level(Game1.CurrentLevel.name);
                    }
                    // L, in an editor, asks for a map name and enters that map at door 0.
                    if (Input.KeyPressed(Keys.L) && (Game1.tAEditor.debugging || Game1.lightEditor.debugging || Game1.objectEditor.debugging || Game1.enemyEditor.debugging))
                    {
                        string name = Game1.Save();
                        // The fade only starts if the returned name exists as a file, either as
                        // given or with ".tmx" added. Otherwise the key press has no effect.
                        if (System.IO.File.Exists(name) || System.IO.File.Exists(name + ".tmx"))
                        {
                            Game1.fadeOut = true;
                            Game1.fadeNewLevelName = name;
                            Game1.fadeNewDoorNumber = 0;
                        }
                    }
                    // Enters blank pause. From the next frame the free-camera branch higher in the
                    // chain runs instead of normal play.
                    if (Input.KeyPressed(Keys.F8))
                    {
                        Game1.BLANKPAUSE = true;
                    }
                    if (Input.KeyPressed(Keys.F10))
                    {
                        // F10 pauses the music when it is playing and not paused, and resumes it
                        // in every other case.
                        if (Game1.CurrentMusic.IsPlaying && !Game1.CurrentMusic.IsPaused)
                        {
                            Game1.CurrentMusic.Pause();
                        }
                        else
                        {
                            Game1.CurrentMusic.Resume();
                        }
                    }
                    if (Input.KeyPressed(Keys.F11))
                    {
                        // F11 toggles the HUD. customDraw uses ShowHud for both the editor overlay
                        // and the gameplay gui.
                        if (Game1.ShowHud)
                        {
                            Game1.ShowHud = false;
                        }
                        else
                        {
                            Game1.ShowHud = true;
                        }
                    }
                    if (Input.KeyPressed(Keys.F12))
                    {
                        // F12 cycles the trail mode 0, 1, 2 and back to 0. Returning to 0 clears
                        // the recorded trail. Entering an editor moves mode 1 on to 2.
                        if (Game1.player.showTrail == 0)
                        {
                            Game1.player.showTrail = 1;
                        }
                        else if (Game1.player.showTrail == 1)
                        {
                            Game1.player.showTrail = 2;
                        }
                        else if (Game1.player.showTrail == 2)
                        {
                            Game1.player.showTrail = 0;
                            Game1.player.rexTrail.Clear();
                        }
                    }
                    if (Input.KeyPressed(Keys.T))
                    {
                        // T refills ammo, health and bombs to their maximums.
                        Game1.player.Ammo = Game1.player.MaxAmmo;
                        Game1.player.Health = Game1.player.MaxHealth;
                        Game1.player.Bombs = Game1.player.MaxBombs;
                    }
                }

                // The dialogue, info node, star, editor, gui, level script and camera-take
                // controllers update after the world and player in normal play. The editors
                // receive Update calls here even while their debugging flag is off.
                Game1.dialoguer.update(gameTime);
                Game1.dialoguerFree.update(gameTime);
                Game1.infoNoder.update(gameTime);
                Game1.StarGenerator.Update(gameTime);
                Game1.tAEditor.Update(gameTime);
                Game1.lightEditor.Update(gameTime);
                Game1.objectEditor.Update(gameTime);
                Game1.enemyEditor.Update(gameTime);
                Game1.gui.Update(gameTime);
                Game1.scripterLevels.Update(gameTime);
                Game1.cameraTakeController.Update(gameTime);
                if (Game1.Crediter.isShowing)
                {
                    Game1.Crediter.update(gameTime);
                }
                // Remembers the latest real interact option for the prompt icon drawn in
                // customDraw.
                if (Game1.player.canInteract != Player.InteractOptions.none)
                {
                    mainInteractOption = Game1.player.canInteract;
                }
                // If info nodes were queued this frame, for example through the Interact window
                // above, the player's sounds are silenced right away.
                if (Game1.infoNoder.INodes.Count > 0)
                {
                    Game1.player.KillSoundFX();
                }
            }
        }

        /// <summary>
        /// Draws in five passes. The map goes to its own target when open; the world goes to
        /// mainTarget through the camera transform; the light mask goes to lightsTarget; both are
        /// combined by the lighting shader into finalTarget, with the editor overlay, gui, prompts
        /// and menus added on top; finally finalTarget is scaled onto the back buffer.
        /// </summary>
        public override void customDraw(SpriteBatch spriteBatch)
        {
            if (Game1.Mapper.isShowing)
            {
                // The ship map is rendered into mapTarget before the main pass, with no camera
                // transform.
                game.GraphicsDevice.SetRenderTarget(Game1.mapTarget);

                game.GraphicsDevice.Clear(Color.Black);
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp,
                                  DepthStencilState.Default, RasterizerState.CullCounterClockwise);
                Game1.ShipMap.DrawTiles(spriteBatch);
                spriteBatch.End();
            }
            game.GraphicsDevice.SetRenderTarget(Game1.mainTarget);

            game.GraphicsDevice.Clear(Color.Black);
            // World pass: sprites are sorted by their layer depth and drawn through the camera
            // transform, so every position below is in world coordinates.
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.PointClamp,
                              DepthStencilState.Default, RasterizerState.CullCounterClockwise, null, Game1.Camera.GetTransformation());
            
            Game1.CurrentLevel.DrawTiles(spriteBatch);
            foreach (Particle p in Game1.particles)
            {
                // Particles are culled to a 1280 by 680 box around the camera centre. With the
                // centre at (1000, 500), only X between 360 and 1640 and Y between 160 and 840 are
                // drawn.
                if (p.position.X > Game1.Camera.Center.X - 640 && p.position.X < Game1.Camera.Center.X + 640 && p.position.Y > Game1.Camera.Center.Y - 340 && p.position.Y < Game1.Camera.Center.Y + 340)
                    p.Draw(spriteBatch);
            }
            foreach (Explosion e in Game1.explosions)
            {
                e.Draw(spriteBatch);
            }
            foreach (Giblet g in Game1.giblets)
            {
                g.Draw(spriteBatch);
            }
            foreach (Collectible c in Game1.collectibles)
            {
                c.Draw(spriteBatch);
            }
            foreach (Slime s in Game1.slime)
            {
                s.Draw(spriteBatch);
            }
            foreach (Projectile p in Game1.allProjectiles)
            {
                p.Draw(spriteBatch);
            }
            foreach (Grenade g in Game1.allGrenades)
            {
                g.Draw(spriteBatch);
            }
            // The player is hidden during game over and while in the mech suit. In an editor, a
            // fixed 24 by 24 frame from the sprite sheet is drawn at 4x scale, 16 pixels higher,
            // instead of the animated player.
            if (Game1.GameOver == 0 && Game1.player.InMechSuit==false)
            {
                if (!Game1.tAEditor.debugging && !Game1.lightEditor.debugging && !Game1.objectEditor.debugging && !Game1.enemyEditor.debugging)
                    Game1.player.CustomDraw(spriteBatch);
                else
                {
                    spriteBatch.Draw(Game1.player.spritesheet, Game1.player.position + new Vector2(0, -16), new Rectangle(24, 24, 24, 24), Color.White, 0f, Vector2.Zero, 4.0f, SpriteEffects.None, 69.0f);
                }
                Game1.player.DrawTrail(spriteBatch);
            }
            // In the tile editor, each selected tile gets a 4-pixel outline made of four bars. Its
            // position is shifted by parallax: -(Center - (640, 360)) * scrollPercent. With the
            // centre at (1640, 860) and scrollPercent 0.5, the shift is (-500, -250). Sizes use
            // collWidth and collHeight times 4.
            for (int i = 0; i < Game1.CurrentLevel.AnimatedTiles.Count(); i++)
            {
                if (Game1.selectedIndexes.Count > 0 && Game1.tAEditor.debugging)
                {
                    for (int b = 0; b < Game1.selectedIndexes.Count; b++)
                    {
                        if (Game1.selectedIndexes[b] == i)
                        {
                            Color c = new Color(255, 0, 0, 150);
                            float f = 0;
                            // The sub-selected tile is outlined in white with 100 added to its
                            // depth, so it draws over the red outlines of the rest of the
                            // selection.
                            if (Game1.subSelectedIndex > -1 && Game1.subSelectedIndex == b)
                            {
                                c = new Color(255, 255, 255, 200);
                                f = 100;
                            }
                            spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent) + Game1.CurrentLevel.AnimatedTiles[i].position - new Vector2(4), new Rectangle(0, 0, Game1.CurrentLevel.AnimatedTiles[i].collWidth * 4 + 8, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.AnimatedTiles[i].zDepth - .001f + f);
                            spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent) + Game1.CurrentLevel.AnimatedTiles[i].position - new Vector2(4, 0), new Rectangle(0, 0, 4, Game1.CurrentLevel.AnimatedTiles[i].collHeight * 4 + 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.AnimatedTiles[i].zDepth - .001f + f);
                            spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent) + Game1.CurrentLevel.AnimatedTiles[i].position + new Vector2(0, Game1.CurrentLevel.AnimatedTiles[i].collHeight * 4), new Rectangle(0, 0, Game1.CurrentLevel.AnimatedTiles[i].collWidth * 4 + 4, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.AnimatedTiles[i].zDepth - .001f + f);
                            spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.AnimatedTiles[i].scrollPercent) + Game1.CurrentLevel.AnimatedTiles[i].position + new Vector2(Game1.CurrentLevel.AnimatedTiles[i].collWidth * 4, 0), new Rectangle(0, 0, 4, Game1.CurrentLevel.AnimatedTiles[i].collHeight * 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.AnimatedTiles[i].zDepth - .001f + f);
                        }
                    }
                }

                if (!Game1.enemyEditor.debugging && !Game1.objectEditor.debugging && !Game1.lightEditor.debugging && !Game1.tAEditor.debugging)
                    Game1.CurrentLevel.AnimatedTiles[i].Draw(spriteBatch);
                else
                    Game1.CurrentLevel.AnimatedTiles[i].Draw(spriteBatch);
            }
            // Light outlines use the same parallax shift and bars as tile outlines, but always at
            // depth 100.00456. They are only drawn while editing is allowed.
            if (!Game1.NOEDITING)
            {
                for (int i = 0; i < Game1.CurrentLevel.Lights.Count(); i++)
                {
                    if (Game1.selectedIndexes.Count > 0 && Game1.lightEditor.debugging)
                    {
                        for (int b = 0; b < Game1.selectedIndexes.Count; b++)
                        {
                            if (Game1.selectedIndexes[b] == i)
                            {
                                Color c = new Color(255, 0, 0, 150);
                                if (Game1.subSelectedIndex > -1 && Game1.subSelectedIndex == b)
                                {
                                    c = new Color(255, 255, 255, 200);
                                }
                                spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.Lights[i].scrollPercent) + Game1.CurrentLevel.Lights[i].position - new Vector2(4), new Rectangle(0, 0, Game1.CurrentLevel.Lights[i].width * 4 + 8, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.00456f);
                                spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.Lights[i].scrollPercent) + Game1.CurrentLevel.Lights[i].position - new Vector2(4, 0), new Rectangle(0, 0, 4, Game1.CurrentLevel.Lights[i].height * 4 + 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.00456f);
                                spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.Lights[i].scrollPercent) + Game1.CurrentLevel.Lights[i].position + new Vector2(0, Game1.CurrentLevel.Lights[i].height * 4), new Rectangle(0, 0, Game1.CurrentLevel.Lights[i].width * 4 + 4, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.00456f);
                                spriteBatch.Draw(Game1.square, -((Game1.Camera.Center - new Vector2(640, 360)) * Game1.CurrentLevel.Lights[i].scrollPercent) + Game1.CurrentLevel.Lights[i].position + new Vector2(Game1.CurrentLevel.Lights[i].width * 4, 0), new Rectangle(0, 0, 4, Game1.CurrentLevel.Lights[i].height * 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.00456f);
                            }
                        }
                    }
                }
            }

            // In the object editor, selected objects are outlined at their depth + 0.001. Doors
            // are shifted only horizontally by their X scroll percentage, truncated to whole
            // pixels; other objects use their plain position.
            for (int i = 0; i < Game1.CurrentLevel.LevelObjects.Count(); i++)
            {
                if (Game1.selectedIndexes.Count > 0 && Game1.objectEditor.debugging)
                {
                    for (int b = 0; b < Game1.selectedIndexes.Count; b++)
                    {
                        if (Game1.selectedIndexes[b] == i)
                        {
                            Color c = new Color(255,0,0,150);
                            float f = 0;
                            if (Game1.subSelectedIndex > -1 && Game1.subSelectedIndex == b)
                            {
                                c = new Color(255, 255,255, 200);
                                f = 100;
                            }
                            if (Game1.CurrentLevel.LevelObjects[i] is Door)
                            {
                                spriteBatch.Draw(Game1.square, new Vector2((int)(-((Game1.Camera.Center.X - 640) * ((Door)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.X)), 0) + Game1.CurrentLevel.LevelObjects[i].Position - new Vector2(4), new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X + 8, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f+f);
                                spriteBatch.Draw(Game1.square, new Vector2((int)(-((Game1.Camera.Center.X - 640) * ((Door)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.X)), 0) + Game1.CurrentLevel.LevelObjects[i].Position - new Vector2(4, 0), new Rectangle(0, 0, 4, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y + 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f + f);
                                spriteBatch.Draw(Game1.square, new Vector2((int)(-((Game1.Camera.Center.X - 640) * ((Door)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.X)), 0) + Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(0, Game1.CurrentLevel.LevelObjects[i].Size.Y), new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X + 4, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f + f);
                                spriteBatch.Draw(Game1.square, new Vector2((int)(-((Game1.Camera.Center.X - 640) * ((Door)Game1.CurrentLevel.LevelObjects[i]).scrollPercent.X)), 0) + Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(Game1.CurrentLevel.LevelObjects[i].Size.X, 0), new Rectangle(0, 0, 4, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f + f);
                            }
                            else
                            {
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.LevelObjects[i].Position - new Vector2(4), new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X + 8, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f+f);
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.LevelObjects[i].Position - new Vector2(4, 0), new Rectangle(0, 0, 4, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y + 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f + f);
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(0, Game1.CurrentLevel.LevelObjects[i].Size.Y), new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X + 4, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f + f);
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.LevelObjects[i].Position + new Vector2(Game1.CurrentLevel.LevelObjects[i].Size.X, 0), new Rectangle(0, 0, 4, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.LevelObjects[i].Zdepth + .001f + f);
                            }
                            // Path markers sit 0.12 below the object in depth. Moving platforms
                            // show the end in red and the start in green; elevators, NPCs and
                            // hover NPCs show three points in red, green and blue.
                            if (Game1.objectEditor.debugging && Game1.CurrentLevel.LevelObjects[i].Name == "movingPlatform")
                            {
                                spriteBatch.Draw(Game1.square, ((MovingPlatform)Game1.CurrentLevel.LevelObjects[i]).endPosition, new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((MovingPlatform)Game1.CurrentLevel.LevelObjects[i]).startPosition, new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                            }
                            if (Game1.objectEditor.debugging && Game1.CurrentLevel.LevelObjects[i].Name == "elevator")
                            {
                                spriteBatch.Draw(Game1.square, ((Elevator)Game1.CurrentLevel.LevelObjects[i]).positions[0], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((Elevator)Game1.CurrentLevel.LevelObjects[i]).positions[1], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((Elevator)Game1.CurrentLevel.LevelObjects[i]).positions[2], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 100, 255, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                            }
                            if (Game1.objectEditor.debugging && Game1.CurrentLevel.LevelObjects[i].Name == "npc")
                            {
                                spriteBatch.Draw(Game1.square, ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[0], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[1], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((NPC)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[2], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 100, 255, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                            }
                            if (Game1.objectEditor.debugging && Game1.CurrentLevel.LevelObjects[i].Name == "npcHover")
                            {
                                spriteBatch.Draw(Game1.square, ((NPCHover)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[0], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((NPCHover)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[1], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((NPCHover)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[2], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 100, 255, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                            }
                            if (Game1.objectEditor.debugging && Game1.CurrentLevel.LevelObjects[i].Name == "npcLaurenHover")
                            {
                                spriteBatch.Draw(Game1.square, ((NPCLaurenHover)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[0], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((NPCLaurenHover)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[1], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((NPCLaurenHover)Game1.CurrentLevel.LevelObjects[i]).wayPointPosition[2], new Rectangle(0, 0, (int)Game1.CurrentLevel.LevelObjects[i].Size.X, (int)Game1.CurrentLevel.LevelObjects[i].Size.Y), new Color(100, 100, 255, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                            }
                            // A camera overrider shows a 64 by 64 red square at its target and an
                            // 8 by 8 white dot centred on the camera.
                            if (Game1.objectEditor.debugging && Game1.CurrentLevel.LevelObjects[i].Name == "cameraOverrider")
                            {
                                spriteBatch.Draw(Game1.square, ((CameraOverrider)Game1.CurrentLevel.LevelObjects[i]).overridePosition, new Rectangle(0, 0, 64, 64), new Color(255, 0, 0, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, new Vector2(Game1.Camera.Center.X - 4, Game1.Camera.Center.Y - 4), new Rectangle(0, 0, 8, 8), new Color(255, 255, 255, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.LevelObjects[i].Zdepth - .12f));
                            }
                        }
                    }
                }
                if (!Game1.enemyEditor.debugging && !Game1.objectEditor.debugging && !Game1.lightEditor.debugging && !Game1.tAEditor.debugging)
                {
                    // Outside the editors, objects are culled with a 128-pixel margin around the
                    // view, using the object's full extent from Position to Position + Size.
                    // Four-way lasers are always drawn. Inside an editor every object is drawn.
                    if ((int)Game1.CurrentLevel.LevelObjects[i].Position.X + Game1.CurrentLevel.LevelObjects[i].Size.X > Game1.Camera.ViewArea.Left - 128 && (int)Game1.CurrentLevel.LevelObjects[i].Position.X < Game1.Camera.ViewArea.Right + 128 && (int)Game1.CurrentLevel.LevelObjects[i].Position.Y + Game1.CurrentLevel.LevelObjects[i].Size.Y > Game1.Camera.ViewArea.Top - 128 && (int)Game1.CurrentLevel.LevelObjects[i].Position.Y < Game1.Camera.ViewArea.Bottom + 128)
                    {
                        Game1.CurrentLevel.LevelObjects[i].Draw(spriteBatch);
                    }
                    else
                    {
                        if (Game1.CurrentLevel.LevelObjects[i] is FourWayLaser)
                        {
                            Game1.CurrentLevel.LevelObjects[i].Draw(spriteBatch);
                        }
                    }
                }
                else
                    Game1.CurrentLevel.LevelObjects[i].Draw(spriteBatch);
            }
            for (int i = 0; i < Game1.CurrentLevel.Enemies.Count(); i++)
            {
                if (Game1.selectedIndexes.Count > 0 && Game1.enemyEditor.debugging)
                {
                    for (int b = 0; b < Game1.selectedIndexes.Count; b++)
                    {
                        if (Game1.selectedIndexes[b] == i)
                        {
                            Color c = new Color(255, 0, 0, 150);
                            float f = 0;
                            if (Game1.subSelectedIndex > -1 && Game1.subSelectedIndex == b)
                            {
                                c = new Color(255, 255, 255, 200);
                                f = 100;
                            }
                            // Enemy outlines start at Position - Size / 2, so an enemy's Position
                            // is its centre. For example, Position (500, 300) with Size (64, 32)
                            // gives a box starting at (468, 284).
                            spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].Position - Game1.CurrentLevel.Enemies[i].Size / 2 - new Vector2(4), new Rectangle(0, 0, (int)Game1.CurrentLevel.Enemies[i].Size.X + 8, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth + .001f + f);
                            spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].Position - Game1.CurrentLevel.Enemies[i].Size / 2 - new Vector2(4, 0), new Rectangle(0, 0, 4, (int)Game1.CurrentLevel.Enemies[i].Size.Y + 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth + .001f + f);
                            spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].Position - Game1.CurrentLevel.Enemies[i].Size / 2 + new Vector2(0, Game1.CurrentLevel.Enemies[i].Size.Y), new Rectangle(0, 0, (int)Game1.CurrentLevel.Enemies[i].Size.X + 4, 4), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth + .001f + f);
                            spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].Position - Game1.CurrentLevel.Enemies[i].Size / 2 + new Vector2(Game1.CurrentLevel.Enemies[i].Size.X, 0), new Rectangle(0, 0, 4, (int)Game1.CurrentLevel.Enemies[i].Size.Y), c, 0f, Vector2.Zero, 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth + .001f + f);

                            // White 16 by 16 markers, centred by the (8, 8) origin, mark the
                            // patrol radius on either side of StartPosition. Slime bats get one
                            // more below at heightRadius, and bouncer bots get ones above and
                            // below at Radius.
                            spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].StartPosition + new Vector2(Game1.CurrentLevel.Enemies[i].Radius, 0), new Rectangle(0, 0, 16, 16), new Color(255, 255, 255, 200), 0f, new Vector2(8, 8), 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth - .12f);
                            spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].StartPosition - new Vector2(Game1.CurrentLevel.Enemies[i].Radius, 0), new Rectangle(0, 0, 16, 16), new Color(255, 255, 255, 200), 0f, new Vector2(8, 8), 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth - .12f);
                            if (Game1.CurrentLevel.Enemies[i] is SlimeBat)
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].StartPosition + new Vector2(0, ((SlimeBat)Game1.CurrentLevel.Enemies[i]).heightRadius), new Rectangle(0, 0, 16, 16), new Color(255, 255, 255, 200), 0f, new Vector2(8, 8), 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth - .12f);
                            if (Game1.CurrentLevel.Enemies[i] is BouncerBot)
                            {
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].StartPosition + new Vector2(0, Game1.CurrentLevel.Enemies[i].Radius), new Rectangle(0, 0, 16, 16), new Color(255, 255, 255, 200), 0f, new Vector2(8, 8), 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth - .12f);
                                spriteBatch.Draw(Game1.square, Game1.CurrentLevel.Enemies[i].StartPosition - new Vector2(0, Game1.CurrentLevel.Enemies[i].Radius), new Rectangle(0, 0, 16, 16), new Color(255, 255, 255, 200), 0f, new Vector2(8, 8), 1f, SpriteEffects.None, Game1.CurrentLevel.Enemies[i].Zdepth - .12f);
                            }
                            // Wall bots and hover bot platforms show their end point in red and
                            // their start in green, both centred with Size / 2 like the outline.
                            if (Game1.enemyEditor.debugging && Game1.CurrentLevel.Enemies[i].Name == "WallBot")
                            {
                                spriteBatch.Draw(Game1.square, ((WallBot)Game1.CurrentLevel.Enemies[i]).endPosition - Game1.CurrentLevel.Enemies[i].Size / 2, new Rectangle(0, 0, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.Enemies[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((WallBot)Game1.CurrentLevel.Enemies[i]).startPosition - Game1.CurrentLevel.Enemies[i].Size / 2, new Rectangle(0, 0, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.Enemies[i].Zdepth - .12f));
                            }
                            if (Game1.enemyEditor.debugging && Game1.CurrentLevel.Enemies[i].Name == "HoverBotPlatform")
                            {
                                spriteBatch.Draw(Game1.square, ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).endPosition  - Game1.CurrentLevel.Enemies[i].Size / 2, new Rectangle(0, 0, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y), new Color(255, 100, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.Enemies[i].Zdepth - .12f));
                                spriteBatch.Draw(Game1.square, ((HoverBotPlatform)Game1.CurrentLevel.Enemies[i]).StartPosition - Game1.CurrentLevel.Enemies[i].Size / 2, new Rectangle(0, 0, (int)Game1.CurrentLevel.Enemies[i].Size.X, (int)Game1.CurrentLevel.Enemies[i].Size.Y), new Color(100, 255, 100, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, (Game1.CurrentLevel.Enemies[i].Zdepth - .12f));
                            }
                        }
                    }
                }
                if (!Game1.enemyEditor.debugging && !Game1.objectEditor.debugging && !Game1.lightEditor.debugging && !Game1.tAEditor.debugging)
                {
                    // Enemies are culled with a 200-pixel margin, tested on Position alone.
                    // OctoBot, LaserEye and FireSnake are always drawn, in keeping with several of
                    // these types updating off screen.
                    if ((int)Game1.CurrentLevel.Enemies[i].Position.X > Game1.Camera.ViewArea.Left - 200 && (int)Game1.CurrentLevel.Enemies[i].Position.X < Game1.Camera.ViewArea.Right + 200 && (int)Game1.CurrentLevel.Enemies[i].Position.Y > Game1.Camera.ViewArea.Top - 200 && (int)Game1.CurrentLevel.Enemies[i].Position.Y < Game1.Camera.ViewArea.Bottom + 200 || (Game1.CurrentLevel.Enemies[i] is OctoBot || Game1.CurrentLevel.Enemies[i] is LaserEye || Game1.CurrentLevel.Enemies[i] is FireSnake))
                    {
                        Game1.CurrentLevel.Enemies[i].Draw(spriteBatch);
                    }
                }
                else
                    Game1.CurrentLevel.Enemies[i].Draw(spriteBatch);
            }
            foreach (BlankAnimation ba in Game1.blankAnimations)
            {
                ba.Draw(spriteBatch);
            }

            Game1.StarGenerator.Draw(spriteBatch);
            // Four opaque black bars, 150 pixels thick, frame the camera bounds, which are given
            // in 64-pixel tiles. A start column of 2 puts the left edge at 128, so the top bar
            // begins at X = -22. Depths from 100.11 to 100.14 put them above the world sprites.
            spriteBatch.Draw(Game1.square, new Vector2(Game1.CurrentLevel.cameraBoundsWidthStart * 64, Game1.CurrentLevel.cameraBoundsHeightStart * 64) + new Vector2(-150, -150), new Rectangle(0, 0, Game1.CurrentLevel.cameraBoundsWidth * 64 + 300, 150), new Color(0, 0, 0, 255), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.11f);
            spriteBatch.Draw(Game1.square, new Vector2(Game1.CurrentLevel.cameraBoundsWidthStart * 64, Game1.CurrentLevel.cameraBoundsHeightStart * 64) + new Vector2(-150, 0), new Rectangle(0, 0, 150, Game1.CurrentLevel.cameraBoundsHeight * 64), new Color(0, 0, 0, 255), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.12f);
            spriteBatch.Draw(Game1.square, new Vector2(Game1.CurrentLevel.cameraBoundsWidthStart * 64, Game1.CurrentLevel.cameraBoundsHeightStart * 64) + new Vector2(-150, Game1.CurrentLevel.cameraBoundsHeight * 64), new Rectangle(0, 0, Game1.CurrentLevel.cameraBoundsWidth * 64 + 200, 150), new Color(0, 0, 0, 255), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.13f);
            spriteBatch.Draw(Game1.square, new Vector2(Game1.CurrentLevel.cameraBoundsWidthStart * 64, Game1.CurrentLevel.cameraBoundsHeightStart * 64) + new Vector2(Game1.CurrentLevel.cameraBoundsWidth * 64, 0), new Rectangle(0, 0, 150, Game1.CurrentLevel.cameraBoundsHeight * 64), new Color(0, 0, 0, 255), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.14f);
            spriteBatch.End();

            // The light mask is redrawn only when the window is active and no gun switcher, info
            // node or pause menu is up. On other frames lighting.Draw is not called.
            if (game.IsActive && !Game1.gunswitcher.showing && Game1.infoNoder.INodes.Count<1 && !Game1.pauser.isPaused)
            {
                game.GraphicsDevice.SetRenderTarget(Game1.lightsTarget);
                game.GraphicsDevice.Clear(Color.Black);
                lighting.Draw(spriteBatch);
            }


            game.GraphicsDevice.SetRenderTarget(Game1.finalTarget);
            game.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
            // Immediate mode makes an effect pass applied after Begin affect the following Draw.
            // Levels whose names contain either substring skip the shader and are drawn unlit.
            // darkLevel 3 uses pass 2, levels 1 and 2 use pass 1, and any other value uses pass 0.
            if (!Game1.CurrentLevel.name.Contains("space-corridor") && !Game1.CurrentLevel.name.Contains("barracks-18"))
            {
                Game1.lightingEffect.Parameters["lightMask"].SetValue(Game1.lightsTarget);
                if (Game1.darkLevel == 3)
                {
                    Game1.lightingEffect.CurrentTechnique.Passes[2].Apply();
                }
                else if (Game1.darkLevel == 2 || Game1.darkLevel == 1)
                {
                    Game1.lightingEffect.CurrentTechnique.Passes[1].Apply();
                }
                else
                {
                    Game1.lightingEffect.CurrentTechnique.Passes[0].Apply();
                }
            }

            spriteBatch.Draw(Game1.mainTarget, Vector2.Zero, Color.White);
            spriteBatch.End();

            // Overlay pass through the camera transform again. Fixed-screen text is therefore
            // placed by offsets from the camera centre, such as Center - (640, 360) for the
            // top-left corner.
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.PointClamp,
                              DepthStencilState.Default, RasterizerState.CullCounterClockwise, null, Game1.Camera.GetTransformation());

            if (Game1.ShowHud)
            {
                Game1.tAEditor.Draw(spriteBatch);
                Game1.objectEditor.Draw(spriteBatch);
                Game1.enemyEditor.Draw(spriteBatch);
                if (Game1.tAEditor.debugging || Game1.lightEditor.debugging || Game1.objectEditor.debugging || Game1.enemyEditor.debugging || debugging)
                {
                    // The cursor's world position is the camera's top-left plus the mouse, snapped
                    // down to 4 pixels, and to 64 pixels with Shift held. A raw value of 1234
                    // becomes 1232, or 1216 with Shift, since 1232 / 64 truncates to 19.
                    Vector2 curpos = new Vector2((int)Game1.Camera.Center.X - 640, (int)Game1.Camera.Center.Y - 360) + Input.MousePosition;
                    curpos.X = (int)(curpos.X / 4) * 4;
                    curpos.Y = (int)(curpos.Y / 4) * 4;
                    int x = (int)curpos.X;
                    int y = (int)curpos.Y;
                    if (Input.IsKeyDown(Keys.LeftShift) || Input.IsKeyDown(Keys.RightShift))
                    {
                        x = x / 64 * 64;
                        y = (y / 64 * 64);
                        curpos.X = x;
                        curpos.Y = y;
                    }

                    spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X - 450, (int)Game1.Camera.Center.Y - 350), new Rectangle(0, 0, 700, 65), new Color(0, 0, 0, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.4f);
                    // Help banner listing the editor keys, placed near the top of the screen.
                    spriteBatch.DrawString(Game1.font, "Level: " + Game1.CurrentLevel.name + "\nS = Save | SHIFT+S = Save AS | L = Load | CTRL+R = Reload \nF1 - AnimatedTile Editor  |  F2 - Light Editor |  F3 - Object Editor |  F4 - Enemy Editor", new Vector2((int)Game1.Camera.Center.X - 445, (int)Game1.Camera.Center.Y - 345), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                    spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X - 630, (int)Game1.Camera.Center.Y - 350), new Rectangle(0, 0, 170, 600), new Color(0, 0, 0, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.4f);
                    // Left panel: update and draw frame rates, with the current objective and its
                    // level name near the bottom.
                    spriteBatch.DrawString(Game1.font, "FPS U: " + Game1.updatefps.ToString() + "\nFPS D: " + Game1.drawfps.ToString(), new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 345), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    spriteBatch.DrawString(Game1.font, Game1.Globals.CurrentObjective + " : " + Game1.Globals.MainObjectiveLevels[(int)Game1.Globals.CurrentObjective], new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 65), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                    // With nothing selected and nothing to paste in the light editor, the name of
                    // the light type under the cursor is drawn just above the cursor.
                    if (Game1.selectedIndexes.Count == 0 && Game1.pasteLights.Count == 0 && Game1.lightEditor.debugging)
                    {
                        spriteBatch.Draw(Game1.square, curpos - new Vector2(0, 30), new Rectangle(0, 0, 300, 20), new Color(0, 0, 0, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.4f);
                        if (Game1.pasteLights.Count == 0)
                        {
                            spriteBatch.DrawString(Game1.font, LightTypes.cursorTarget.name, curpos - new Vector2(0, 30), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                    }
                    spriteBatch.DrawString(Game1.font, "camP:" + (int)Game1.Camera.Center.X + " : " + (int)Game1.Camera.Center.Y, new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 305), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    // Grid values are the snapped cursor divided by 64, so 1216 shows gridX 19.
                    // Player coordinates are truncated down to a multiple of 4.
                    spriteBatch.DrawString(Game1.font, "gridX: " + ((float)curpos.X / 64).ToString() + "\ngridY: " + ((float)curpos.Y / 64).ToString() + "\nposX: " + ((float)curpos.X / 4 * 4).ToString() + "\nposY: " + ((float)curpos.Y / 4 * 4).ToString() + "\nplayerX: " + ((int)Game1.player.position.X / 4 * 4).ToString() + "\nplayerY: " + ((int)Game1.player.position.Y / 4 * 4).ToString(), new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 265), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    if (Game1.tAEditor.debugging)
                        spriteBatch.DrawString(Game1.font, "F1 - Animated Tile \n  Editing", new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 125), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    else if (Game1.lightEditor.debugging)
                        spriteBatch.DrawString(Game1.font, "F2 - Light Editing", new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 125), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    else if (Game1.objectEditor.debugging)
                        spriteBatch.DrawString(Game1.font, "F3 - Object Editing", new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 125), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    else if (Game1.enemyEditor.debugging)
                        spriteBatch.DrawString(Game1.font, "F4 - Enemy Editing", new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y - 125), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    // Lists the scroll percentages of the nine parallax layers for the object or
                    // tile editor. scrollPercent therefore needs at least nine entries.
                    if (Game1.objectEditor.debugging)
                        spriteBatch.DrawString(Game1.font, "KeyBrd # keys + \nup/down for \nscrolling: \nlayer 1: " + Game1.CurrentLevel.scrollPercent[0].ToString() + "\nlayer 2: " + Game1.CurrentLevel.scrollPercent[1].ToString() + "\nlayer 3: " + Game1.CurrentLevel.scrollPercent[2].ToString() +
                        "\nlayer 4: " + Game1.CurrentLevel.scrollPercent[3].ToString() + "\nlayer 5: " + Game1.CurrentLevel.scrollPercent[4].ToString() + "\nlayer 6: " + Game1.CurrentLevel.scrollPercent[5].ToString() +
                        "\nlayer 7: " + Game1.CurrentLevel.scrollPercent[6].ToString() + "\nlayer 8: " + Game1.CurrentLevel.scrollPercent[7].ToString() + "\nlayer 9: " + Game1.CurrentLevel.scrollPercent[8].ToString(), new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y + 85), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                    else if (Game1.tAEditor.debugging)
                        spriteBatch.DrawString(Game1.font, "Scrolling: \nlayer 1: " + Game1.CurrentLevel.scrollPercent[0].ToString() + "\nlayer 2: " + Game1.CurrentLevel.scrollPercent[1].ToString() + "\nlayer 3: " + Game1.CurrentLevel.scrollPercent[2].ToString() +
                        "\nlayer 4: " + Game1.CurrentLevel.scrollPercent[3].ToString() + "\nlayer 5: " + Game1.CurrentLevel.scrollPercent[4].ToString() + "\nlayer 6: " + Game1.CurrentLevel.scrollPercent[5].ToString() +
                        "\nlayer 7: " + Game1.CurrentLevel.scrollPercent[6].ToString() + "\nlayer 8: " + Game1.CurrentLevel.scrollPercent[7].ToString() + "\nlayer 9: " + Game1.CurrentLevel.scrollPercent[8].ToString(), new Vector2((int)Game1.Camera.Center.X - 610, (int)Game1.Camera.Center.Y + 85), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);

                    // Light editor property panel on the right. It shows a single selected light,
                    // the cursor template when nothing is selected, the sub-selected light of a
                    // multi-selection, or else the first light in the paste list. The properties
                    // are only listed when fewer than two lights are selected or one is
                    // sub-selected.
                    if (Game1.lightEditor.debugging)
                    {
                        int lightEditorOffset = 465;
                        spriteBatch.Draw(Game1.square, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset - 10, (int)Game1.Camera.Center.Y - 350), new Rectangle(0, 0, 180, 700), new Color(0, 0, 0, 200), 0f, Vector2.Zero, 1f, SpriteEffects.None, 100.4f);
                        Light light = new Light();
                        if (Game1.selectedIndexes.Count == 1)
                        {
                            light = Game1.CurrentLevel.Lights[Game1.selectedIndexes[0]];
                        }
                        else if (Game1.selectedIndexes.Count == 0)
                        {
                            light = LightTypes.cursorTarget;
                        }
                        else if (Game1.subSelectedIndex != -1)
                        {
                            light = Game1.CurrentLevel.Lights[Game1.selectedIndexes[Game1.subSelectedIndex]];
                        }
                        else if (Game1.pasteLights.Count > 0)
                        {
                            light = Game1.pasteLights[0];
                        }
                        if (Game1.selectedIndexes.Count < 2 || Game1.subSelectedIndex != -1)
                        {
                            spriteBatch.DrawString(Game1.font, "I = intensity: \n    " + light.intensity, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 345), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "E = doesRotate: \n    " + light.doesRotate, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 305), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "K = flickPercent: \n    " + light.flickerPercent, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 265), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "H = flipHor: \n    " + light.flipHorizontally, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 225), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "V = flipVer: \n    " + light.flipVertically, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 185), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "F = fps: \n    " + light.fps, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 145), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "T = startRandom: \n    " + light.startRandom, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 105), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "G = pingPong: \n    " + light.pingPong, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 65), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "R = rotation: \n    " + light.rotation, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y - 25), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "N = rotSpeed: \n    " + light.rotationSpeed, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 15), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Q W Y = color RGB: \nr:" + light.colour.R + " g:" + light.colour.G + " b:" + light.colour.B, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 55), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "M = opacity: \n    " + light.opacity, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 95), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "P = pause on/off: \n  " + light.pauseOn + " / " + light.pauseOff, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 135), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "O = opacity min/max: \n  " + light.minOpacity + " / " + light.maxOpacity, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 175), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "B = fade in/out: \n  " + light.fadeInSpeed + " / " + light.fadeOutSpeed, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 215), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "A: scroll%: \n" + light.scrollPercent, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 255), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Name: " + light.name, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 295), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                            spriteBatch.DrawString(Game1.font, "Position: \n x: " + light.position.X + "  y: " + light.position.Y, new Vector2((int)Game1.Camera.Center.X + lightEditorOffset, (int)Game1.Camera.Center.Y + 315), Color.White, 0f, Vector2.Zero, .5f, SpriteEffects.None, 100.5f);
                        }
                    }
                }
            }
            spriteBatch.End();
            // The gameplay gui is drawn between the two overlay batches, with no batch open. It is
            // skipped while any editor or the debug overlay is showing, and when the HUD is off.
            if (!Game1.tAEditor.debugging && !Game1.lightEditor.debugging && !Game1.objectEditor.debugging && !Game1.enemyEditor.debugging && !debugging && Game1.ShowHud)
            {
                Game1.gui.Draw(spriteBatch);
            }
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise, null, Game1.Camera.GetTransformation());
            // The interact prompt needs a visible alpha, and none of these may be active:
            // dialogue, facing backward, info nodes, the gun switcher still shrinking, the keypad,
            // an elevator or a hyper tube.
            if(Game1.player.pressAAlpha > 0 && Game1.dialoguer.DLines.Count<1 && !Game1.player.facingBack && Game1.infoNoder.INodes.Count < 1 && Game1.gunswitcher.scale<1 && !Game1.gui.showingKeypad && !Game1.player.elevating && !Game1.player.hyperTubing)
            {
                Vector2 playerCenter = new Vector2((int)Game1.player.position.X, (int)Game1.player.position.Y);
                // With a controller, each of the three option branches draws the same pair of
                // icons, chosen only by whether the thumbstick is in use, at 4x scale. Keyboard
                // play draws one fixed key icon at 3x scale.
                if (Input.UsingController)
                {
                    if(mainInteractOption == SYSAZA.Player.InteractOptions.infoNode)
                    {
                        if (!Input.UsingThumbstick)
                        spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -64), new Rectangle(48, 32, 15, 18), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 4f, SpriteEffects.None, 105.05f);
                    else
                        spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -48), new Rectangle(0, 16, 16, 16), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 4f, SpriteEffects.None, 105.05f);
                    }
                    else if(mainInteractOption == SYSAZA.Player.InteractOptions.dialog)
                    {
                        if (!Input.UsingThumbstick)
                            spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -64), new Rectangle(48, 32, 15, 18), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 4f, SpriteEffects.None, 105.05f);
                        else
                            spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -48), new Rectangle(0, 16, 16, 16), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 4f, SpriteEffects.None, 105.05f);
                    
                    }
                    else
                    {
                        if (!Input.UsingThumbstick)
                            spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -64), new Rectangle(48, 32, 15, 18), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 4f, SpriteEffects.None, 105.05f);
                        else
                            spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -48), new Rectangle(0, 16, 16, 16), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 4f, SpriteEffects.None, 105.05f);
                    }
                }
                else
                    spriteBatch.Draw(Game1.hudButtons, playerCenter + new Vector2(32, -48), new Rectangle(16, 0, 16, 16), new Color(255, 255, 255, Game1.player.pressAAlpha), 0f, new Vector2(8), 3f, SpriteEffects.None, 105.05f);
            }
            // Dialogue, gun switcher and info nodes draw on top of the world here. Each controller
            // decides for itself whether it has anything to show.
            Game1.dialoguerFree.draw(spriteBatch);
            Game1.dialoguer.draw(spriteBatch);
            Game1.gunswitcher.draw(spriteBatch);
            Game1.infoNoder.draw(spriteBatch);
            // The map takes priority over the pause screens, and within pause the extras screen
            // replaces the menu. Hyper tube and credits draw independently of both.
            if (Game1.Mapper.isShowing)
            {
                Game1.Mapper.draw(spriteBatch);
            }
            else if (Game1.pauser.isPaused)
            {
                if (Game1.Extraser.isShowing)
                {
                    Game1.Extraser.Draw(spriteBatch);
                }
                else
                {
                    Game1.pauser.draw(spriteBatch);
                }
            }
            if (Game1.HyperTuber.isShowing)
            {
                Game1.HyperTuber.draw(spriteBatch);
            }
            if (Game1.Crediter.isShowing)
            {
                Game1.Crediter.draw(spriteBatch);
            }
            spriteBatch.End();
            // The cutscene draws after the overlay batch has ended, while finalTarget is still the
            // render target.
            if (Game1.CutSceneController.PLAYING)
            {
                Game1.CutSceneController.customDraw(spriteBatch);
            }
            
            game.GraphicsDevice.SetRenderTarget(null);
            game.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, SamplerState.PointClamp, DepthStencilState.Default, RasterizerState.CullCounterClockwise);
            // finalTarget's 1280 by 720 region is drawn with its centre pinned to (640, 360) and
            // scaled by MASTER_DrawScale about that point. At scale 1.5 it spans from (-320, -180)
            // to (1600, 900).
            spriteBatch.Draw(Game1.finalTarget, new Vector2(640, 360), new Rectangle(0, 0, 1280, 720), Color.White, 0f, new Vector2(640, 360), Game1.MASTER_DrawScale, SpriteEffects.None, 1f);
            spriteBatch.End();
        }
        /// <summary>
        /// Draws text centred on a point. Half the measured size is subtracted and the result
        /// truncated to whole pixels. Text measuring 100 by 20 at (640, 360) is drawn from (590,
        /// 350).
        /// </summary>
        public void DrawStringCentered(SpriteBatch spriteBatch, SpriteFont drawFont, string text, Vector2 textPosition, Color color)
        {
            Vector2 halfSize = (drawFont.MeasureString(text)) * .5f;
            textPosition.X = (int)(textPosition.X - halfSize.X);
            textPosition.Y = (int)(textPosition.Y - halfSize.Y);
            spriteBatch.DrawString(drawFont, text, textPosition, color);
        }
    }
}
