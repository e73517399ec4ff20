/*
 * Maps a numeric inventory id to a display name and a description. The ids are grouped in ranges:
 * weapons 0 to 9, items 10 to 15, outfits 16 and 17, grenades 19, key cards 20 to 24, books 30 to
 * 32 and soundtrack tracks 40 to 57. Both outputs start empty, so an id outside these cases, or -1
 * for an empty slot, yields two empty strings. Line breaks are built into the strings with \n, so
 * text is wrapped by hand here.
 */
using System.Linq;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace SYSAZA
{
    /// <summary>
    /// Stateless lookup with no fields, so it can be called from anywhere without setup.
    /// </summary>
    public static class InventoryLibrary
    {
        /// <summary>
        /// Each id is tested by its own if with no else, so all branches are checked. Because the
        /// ids are distinct, at most one of them assigns the outputs.
        /// </summary>
        public static void ReturnItem(int number, out string name, out string text)
        {
            // Gives the out parameters their values up front, as C# requires before returning.
            // These empty strings are the result for unlisted ids such as 18, 25 to 29, 33 to 39,
            // and anything above 57.
            name = "";
            text = "";

            #region Empty
            // -1 marks an empty slot and gives the same empty result as the defaults.
            if (number == -1)
            {
                name = "";
                text = "";
            }
            #endregion

            #region Weapons
            // Weapon, item, upgrade and outfit descriptions start with a category word followed by
            // a blank line. Key cards, grenades, books and tracks do not.
            if (number == 0)
            {
                name = "UP7A Blaster";
                text = "Weapon\n\nThe standard issue\nweapon for cadets\nenrolled in the\nUP7A military.";
            }
            if (number == 1)
            {
                name = "Tri-Bolt Shotgun";
                text = "Weapon\n\nFires three high\nenergy bolts.\n";
            }
            if (number == 2)
            {
                name = "Missile Launcher";
                text = "Weapon\n\nShoots powerful\nmissiles in rapid\nsuccessions.\n";
            }
            if (number == 3)
            {
                name = "Auto Blaster";
                text = "Weapon\n\nFully automatic\nlaser blaster.";
            }
            if (number == 4)
            {
                name = "Radial Gun";
                text = "Weapon\n\nShoots projectiles in\nfive directions.";
            }
			if (number == 5)
			{
				name = "Rail Gun";
				text = "Weapon\n\nEmits a beam that\npenetrates walls\nand enemies.";
			}
			if (number == 6)
			{
				name = "Grenade Launcher";
				text = "Weapon\n\nLaunches grenades.(duh)";
			}
			if (number == 7)
			{
				name = "Tracking Missiles";
				text = "Weapon\n\nShoots missiles that\nhone in on an enemy\nnearby.";
			}
			if (number == 8)
			{
				name = "Mortar Canon";
				text = "Weapon\n\nInaccurate but\neffective.\n";
			}
			if (number == 9)
			{
				name = "BOOMerang";
				text = "Weapon\n\nSimilar to a normal\nboomerang, but much\ncooler.";
			}

			#endregion

			#region Items
			// This range mixes kinds: 12 is labelled Upgrade, and 15 is labelled Weapon even
			// though it sits among items.
			if (number == 10)
			{
				name = "Air-Talarias";
                text = "Item\n\nShoes that give you\na boost of speed.";
			}
			if (number == 11)
			{
				name = "Teleport Device";
				text = "Item\n\nAllows you to leave\na point where you\ncan teleport to from\nanother location.";
			}
			if (number == 12)
			{
                name = "UP7A Charge Upgrade";
                text = "Upgrade\n\nLets you charge a\nshot to release a\nmuch more powerful\nlaser blast.";
			}
            if (number == 13)
            {
                name = "Jet Pack";
                text = "Item\n\nAllows you to do a\nsecond jump via a\nbrief rocket burst.";
            }
            if (number == 14)
            {
                name = "LAUREN Reset Key";
                text = "Item\n\nShut down an over-\nload if inserted in\nmain computer.";
            }
            if (number == 15)
            {
                name = "Light Revolver";
                text = "Weapon\n\nAn extremely rare\nweapon that fires\nmodified UP7A\ncharges.";
            }
            #endregion

			#region Outfits
			// Both outfits share the same description text; only their names differ.
			if (number == 16)
            {
                name = "Regular Outfit";
                text = "Outfit\n\nHighly advanced inter-\nweaved nano fabric. X11\nmodified technology.\n";
            }
			if (number == 17)
			{
				// This name ends with a newline character, unlike the other names.
				name = "Kickstarter\n";
				text = "Outfit\n\nHighly advanced inter-\nweaved nano fabric. X11\nmodified technology.\n";
			}
			#endregion

			#region Collectibles

			// Id 18 has no entry, so it falls through to the empty defaults.
			if (number == 19)
            {
                name = "Grenades";
                text = "Throwable explosives\nthat destroy almost\nanything but mostly\nnothing.";
            }
            #endregion

            #region Keys
            // Key card ids 20 to 24 each name one barrier colour.
            if (number == 20)
            {
                name = "Key Card - ORANGE";
                text = "This key card will \nautomatically release \nall orange barriers.";
            }
            if (number == 21)
            {
                name = "Key Card - RED";
                text = "This key card will \nautomatically release \nall red barriers.";
            }
            if (number == 22)
            {
                name = "Key Card - GREEN";
                text = "This key card will \nautomatically release \nall green barriers.";
            }
            if (number == 23)
            {
                name = "Key Card - PURPLE";
                text = "This key card will \nautomatically release \nall purple barriers.";
            }
            if (number == 24)
            {
                name = "Key Card - BLUE";
                text = "This key card will \nautomatically release \nall blue barriers.";
            }
            

            #endregion

            #region Books
            if (number == 30)
            {
                name = "A Princess Of Mars";
                text = "By: Edgar Rice\nBurroughs\n\nJohn Carter fights on\nMars for the future\nof the galaxy.";
            }
            if (number == 31)
            {
                // Long book titles are split over two lines with \n inside the name itself.
                name = "Around The World\nIn Eighty Days";
                text = "By: Jules Verne\n\nA man traverses the\nglobe on a wager with\nhis trusted valet.";
            }
            if (number == 32)
            {
                name = "The Picture Of\nDorian Gray";
                text = "By: Oscar Wilde\n\nA life of sin captured\nin every brush stroke\nof a portrait.";
            }
			#endregion 


            #region Soundtrack
            // Track numbers follow from the id as id minus 39, so 45 gives Track 6 of 18. The last
            // line of text is the same for every track.
            if (number == 40)
			{
				name = "Or Was It";
				text = "Track 1 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 41)
			{
				name = "No Problem Here";
				text = "Track 2 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 42)
			{
				name = "Commander's Theme";
				text = "Track 3 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 43)
			{
				name = "Don't Go in There";
				text = "Track 4 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 44)
			{
				name = "Got A Plan";
				text = "Track 5 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 45)
			{
				name = "No Stopping Me";
				text = "Track 6 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 46)
			{
				name = "Where And When";
				text = "Track 7 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 47)
			{
				name = "Still Going Strong";
				text = "Track 8 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 48)
			{
				name = "It's Getting Warm";
				text = "Track 9 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 49)
			{
				name = "Catch Your Breath";
				text = "Track 10 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 50)
			{
				name = "Appetite Suppressant";
				text = "Track 11 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 51)
			{
				name = "Enforce This";
				text = "Track 12 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 52)
			{
				name = "Gigawhaaaat";
				text = "Track 13 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 53)
			{
				name = "A Tad Overkill";
				text = "Track 14 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 54)
			{
				name = "Smash Irregular";
				text = "Track 15 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 55)
			{
				name = "Tension Headaches";
				text = "Track 16 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 56)
			{
				name = "STAND STILL";
				text = "Track 17 of 18\n\nRex Rocket OST\nTunewright";
			}
			if (number == 57)
			{
				// Id 57 is the highest one handled; larger ids return the empty defaults.
				name = "Opposing Platforms";
				text = "Track 18 of 18\n\nRex Rocket OST\nTunewright";
			}
			#endregion

		}
	}
}
