/*
 * Keeps in-memory text logs of gameplay events and player deaths, each line prefixed with the
 * wall-clock time of day and the total play time read from Game1.Globals. LogSomething appends to
 * log. LogDeath also stamps the player's lives, health and ammo, appends to deathRooms and raises
 * one per-boss death counter chosen by matching the room text. Whichever of the two methods runs
 * first fixes TimeStarted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace SYSAZA
{
    public class Analytics
    {
        /// <summary>
        /// Each entry is the timestamp prefix plus the caller's text, kept in call order; nothing
        /// in this class removes entries, so the list grows for the whole session.
        /// </summary>
        public List<string> log = new List<string>();
        public List<string> deathRooms = new List<string>();

        public int hitPause;
        public int hitMap;
        
        public int totalDeaths = 0;
        public int totalChargeJumps = 0;
        public int totalKills = 0;

        /// <summary>
        /// LogDeath raises one of these when its text contains that counter's room name, and at
        /// most one of them per call.
        /// </summary>
        public int Boss1Deaths = 0;
        public int Boss2Deaths = 0;
        public int Boss3Deaths = 0;
        public int Boss4Deaths = 0;
        public int Boss5Deaths = 0;
        public int Boss6Deaths = 0;
        public int Boss7Deaths = 0;
        public int Boss8Deaths = 0;
        public int Boss9Deaths = 0;

        public int DeathsBySlimeVat = 0;
        public int DeathsByDisintegration = 0;
        public int DeathsByLowHealth = 0;


        public string TimeStarted = "";

        public Analytics()
        {
        }
        /// <summary>
        /// Pads each play-time field to at least two digits, so 7 becomes "07" while 123 stays
        /// "123". TimeSpan.ToString starts with "hh:mm:ss", so the first 8 characters keep whole
        /// seconds: "14:05:09.1234567" becomes "14:05:09".
        /// </summary>
        public void LogSomething(string line)
        {
            string _hr = Game1.Globals.TotalTimePlayed_Hours.ToString();
            if (_hr.Length < 2)
                _hr = "0" + _hr;

            string _min = Game1.Globals.TotalTimePlayed_Minutes.ToString();
            if (_min.Length < 2)
                _min = "0" + _min;

            string _sec = Game1.Globals.TotalTimePlayed_Seconds.ToString();
            if (_sec.Length < 2)
                _sec = "0" + _sec;

            DateTime t = DateTime.Now;

            // Set only on the first call to either logging method, so it marks when logging began
            // rather than any earlier moment.
            if (TimeStarted == "")
                TimeStarted = t.TimeOfDay.ToString().Substring(0, 8);

            string prefix = t.TimeOfDay.ToString().Substring(0, 8) + " >> " + _hr + ":" + _min + ":" + _sec + " >> ";

            log.Add(prefix + line);
        }
        /// <summary>
        /// Builds the same kind of prefix as LogSomething, with wider separators, plus a snapshot
        /// of the player such as "L: 3 H: 0/10 A: 5/20 ", then checks the text against the boss
        /// room names.
        /// </summary>
        public void LogDeath(string line)
        {
            string _hr = Game1.Globals.TotalTimePlayed_Hours.ToString();
            if (_hr.Length < 2)
                _hr = "0" + _hr;

            string _min = Game1.Globals.TotalTimePlayed_Minutes.ToString();
            if (_min.Length < 2)
                _min = "0" + _min;

            string _sec = Game1.Globals.TotalTimePlayed_Seconds.ToString();
            if (_sec.Length < 2)
                _sec = "0" + _sec;

            DateTime t = DateTime.Now;

            if (TimeStarted == "")
                TimeStarted = t.TimeOfDay.ToString().Substring(0, 8);

            string prefix = t.TimeOfDay.ToString().Substring(0, 8) + "  >>  " + _hr + ":" + _min + ":" + _sec + "  >>  " + 
                "L: " + Game1.player.Lives + " H: " + Game1.player.Health.ToString() + "/" + Game1.player.MaxHealth.ToString() + " A: " + Game1.player.Ammo.ToString() + "/" + Game1.player.MaxAmmo.ToString() + " ";

            deathRooms.Add(prefix + line);

            // In this else-if chain the first matching substring wins, so text naming two rooms is
            // counted once. Text matching none still goes into deathRooms but leaves every counter
            // unchanged.
            if (line.Contains("boss-room-slime"))
                Boss1Deaths++;
            else if (line.Contains("boss-room-enforcer"))
                Boss2Deaths++;
            else if (line.Contains("boss-room-electroBot"))
                Boss3Deaths++;
            else if (line.Contains("liftScene-MechFight"))
                Boss4Deaths++;
            else if (line.Contains("boss-room-commando"))
                Boss5Deaths++;
            else if (line.Contains("boss-room-lifterBot"))
                Boss6Deaths++;
            else if (line.Contains("boss-room-teleporter"))
                Boss7Deaths++;
            else if (line.Contains("tram-room"))
                Boss8Deaths++;
            else if (line.Contains("boss-room-lauren"))
                Boss9Deaths++;
        }
        public void Update(GameTime gameTime)
        {
        }
        public void Draw(SpriteBatch spriteBatch)
        {
        }
    }
}
