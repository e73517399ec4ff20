/*
 * Maps an integer ID to a display name and a body text through one static method that fills two
 * out parameters. ReturnNode first reads Game1.GENDER and picks pronoun, nickname and first-name
 * strings. It then sets both outputs to initial values and runs through a chain of independent if
 * statements, each comparing the ID against one constant. A matching branch overwrites name and
 * text together, and only the entries that splice in the gender strings change wording with the
 * flag. The class keeps no state between calls, so each result depends only on the ID and on the
 * flag's value at the moment of the call.
 */
using System;
using System.Linq;

namespace SYSAZA
{
    // InfoNodeLibrary is used to return the name and text
    // of an InfoNode based off of its ID number supplied.
    public static class InfoNodeLibrary
    {
        // ReturnNode()
        // INPUT: an int number, and two strings to store name and text in
        // RETURN: nothing
        // PURPOSE: Returns name and text for an InfoNode based off of the
        // index number given. The method then returns the name and text
        // strings back to the InfoNode that called it.
        public static void ReturnNode(int number, out string name, out string text)
        {
            // Used to dynamically change the text depending on protag gender.
            string he = "he";
            // Possessive pronoun spliced into the texts of IDs 6, 8, 9, 21 and 52; it becomes
            // "her" when the flag is false.
            string his = "his";
            // Object pronoun, used as hi + "self" in ID 3 to build "himself" or "herself", and on
            // its own in ID 9 ("earning him the nickname").
            string hi = "him";

            // First name of the lead character; ID 3 uses it once in the name and twice in the
            // text.
            string rexi = "Rexford";
            // Noun inserted only into ID 3's text; the flag swaps it along with the pronouns.
            string dude = "dude";

            // The flag is read fresh on every call, and the strings built here are immutable, so a
            // text fetched before the flag changes keeps its old wording until it is fetched
            // again. True keeps the defaults declared above, including he, which IDs 3 and 21 use.
            if (!Game1.GENDER)
            {
                // Each of the five variables is reassigned in this block, so no gender-dependent
                // entry can mix the two forms.
                dude = "chick";
                // Changes the first name in both the name and the text of ID 3.
                rexi = "Rexanna";
                // Subject pronoun; it appears in ID 3 ("she saved", "she boarded") and ID 21
                // ("which she renamed").
                he = "she";
                // Both his and hi become "her" here, because feminine English uses one word for
                // the possessive and object forms; in the masculine default they differ as "his"
                // and "him".
                his = "her";
                // With hi set to "her", ID 3's hi + "self" gives "herself"; with the default it
                // gives "himself".
                hi = "her";
            }

            // Out parameters must be definitely assigned before the method returns, and every
            // branch below is conditional, so these two lines are what let the method compile.
            name = "";
            // These initial values are what the caller receives for any ID no branch tests, such
            // as 5, 33, 46, 48, 93, a negative number or anything above 105.
            text = "";

            // Node 0 doesn't exist! If you see this then it means
            // you either forgot to set an ID for an InfoNode or you
            // somehow found out the ID was 0 and caused a bug.
            if (number == 0)
            {
                // ID 0 gets its own entry instead of the initial values, so the caller can tell a
                // zero ID apart from an ID that no branch tests.
                name = "0 - Zero";
                // This branch does not return; control still walks through every following test,
                // none of which matches 0, so this pair is what the caller receives.
                text = "Left the InfoNode ID at 0, didn't you.";
            }

            // The name and text are stored in a series of 'if' statements.
            // Find the one needed by looking for the corresponding ID number.
            if (number == 1)
            {
                // A fixed name and text; nothing here depends on the gender variables, so both
                // settings of the flag give the same output.
                name = "ZZX1";
                // Embedded \n characters set the line breaks, so all wrapping lives in these
                // literals. In this text each line stays under about fifty characters, and an edit
                // has to rebalance the breaks by hand.
                text = "Formed by Rex Rocket in 2809 as a mercenary\ngroup offering protective services, ZZX1 became\nfamous across the galaxy when their aid helped\nthe UP7A turn the tide against the invading\nAnklian forces. At one point boasting over a\ndozen highly trained members of varying skills,\nRex's team is now much smaller and only serves\nas security for the Council of Science.";
            }

            // The tests are separate if statements, not else-if, so every comparison runs on every
            // call even after a match; no two branches share a constant, so at most one of them
            // assigns the outputs.
            if (number == 2)
            {
                name = "Council Guards";
                // A plain literal; the only way to change this entry is to edit the string itself.
                text = "After rigorous research and experimentation,\nthe Council's best minds have discovered how\nto use bio-augmentation to create soldiers\nwith enhanced strength and speed. They have\nyet to fail in keeping scientists safe on\nspace missions, though their odd sense of humor\nand uncontrollable need to boast gets pretty\nannoying after a while.";
            }

            // This is the entry that uses most of the gender variables: rexi, he, dude and hi.
            if (number == 3)
            {
                // With the flag true this yields "Rexford 'Rocket' Rexington"; with it false,
                // "Rexanna 'Rocket' Rexington".
                name = rexi + " 'Rocket' Rexington";
                // Trace with the flag false: the spliced pieces read "Rexanna Rexington", "she
                // saved", "baddest chick", "she boarded", "herself" and "Rexanna serves". With the
                // flag true the same places read Rexford, he, dude, he, himself and Rexford.
                text = "The leader of a small mercenary group known as\nZZX1, " + rexi + " Rexington achieved intergalactic fame\nten years ago when " + he + " saved Earth from an\nAnklian attack. Known as 'the baddest " + dude + " within\n12 parsecs of Earth', it's said that " + he + " boarded\nEmperor Gork's warship and took out the Anklian\nleader " + hi + "self, bringing an end to the war. Today,\n" + rexi + " serves the Council by providing \ntransportation and security.";
            }

            // ID 95 sits between 3 and 4. Because the tests are independent, the order of branches
            // has no effect on the result, and a new entry can be placed anywhere in the chain.
            if (number == 95)
            {
                name = "Quadri-Bolt Shotgun";
                // A fixed text; the weapon entries (95, 4, 6, 96 to 99, 105) are spread through
                // the chain rather than grouped by ID.
                text = "This weapon compresses several Gigajoules of\nenergy into energy bolts and shoots them in\ndifferent directions. It was initially invented \nby weapons engineers on Tolantis to carve\nice tunnels on frozen planets before the UP7A\ndecided to weaponize it.";
            }

            // No branch tests 5, so ID 5 falls through to the initial values set before the chain.
            if (number == 4)
            {
                name = "Auto-Laser Blaster";
                // The single quotes and exclamation mark inside this literal need no escaping in a
                // double-quoted C# string.
                text = "Shoot and scoot at its finest! Hold the trigger\nto blast your target into space dust with a\nrapid succession of heated bolts. It also\nprovides a floating effect when shot downward\nwhile in midair.";
            }

            // ID 6 is one of the entries whose text changes with the flag.
            if (number == 6)
            {
                name = "M.E.G.A. Missile Launcher";
                // his fills the possessive before "adventures", so the flag false gives "during
                // her adventures".
                text = "Acquired by Rex during " + his + " adventures in the\nGiliathe system, this powerful weapon shoots\nionized gas missiles that explode into a barrage\nof concentrated plasma. Skilled fighters can use\nthe launcher's strong kickback to bounce across\nlong distances like a destructive (and very fun)\npogo stick.";
            }

            // A fixed text with no variables, so the flag has no effect on this entry.
            if (number == 7)
            {
                name = "Bubbles The Fish";
                text = "A birthday gift to Rex from Ada after winning\nhim in a game of Saturn Ring Toss at a galactic\ncounty fair. Bubbles has lived well past the\naverage lifespan of a goldfish thanks to \ngenerous helpings of Terra-Essence and love.";
            }

            if (number == 8)
            {
                name = "Rex Rocket Poster";
                // his is spliced after "from", giving "from his glory days" or "from her glory
                // days".
                text = "Glamour shots of Rex from " + his + " glory days of\nbeing the poster child of the UP7A Military.\nThese special edition prints used to pull\nthousands of space bucks on eSpaceBay but\ntoday they're worth little more than asteroid\ndirt.";
            }

            // ID 9 uses two of the gender variables, both in its text.
            if (number == 9)
            {
                name = "UP7 Medals";
                // his fills "for his/her courageous deeds" and hi fills "earning him/her the
                // nickname". Both are "her" when the flag is false.
                text = "These medals were awarded to Rex for " + his + "\ncourageous deeds during the Anklian Wars. It\nwas at the famous battle of Talakan Prime that\nRex rode an enemy rocket deep into the heart\nof Emperor Gork's warship and defeated their\nleader, earning " + hi + " the nickname Rex Rocket.";
            }

            if (number == 10)
            {
                // IDs 10 to 19 are all fixed strings; none of them concatenates a variable.
                name = "Ahnarip Plant";
                text = "A beautiful but deadly space plant collected\nfrom the forest world of Endork. They're a\ngreat way to liven up a rather dull room.";
            }

            if (number == 11)
            {
                // The number after "#" is part of the displayed name and is unrelated to the ID
                // being matched. Council's Wisdom entries sit at IDs 11, 17, 18, 24 to 29 and 68.
                name = "Council's Wisdom # 351";
                text = "Science... science always changes! A continual\nflight of wonder and excitement awaits!";
            }

            if (number == 12)
            {
                name = "The Milky Way";
                // This text uses the hyphen-then-\n split ("light-" on one line, "years" on the
                // next), which keeps the hyphen visible at the break.
                text = "This computer graphic displays the entire Milky\nWay galaxy, which spans several thousand light-\nyears across. To conserve resources and\nprevent the crew from going insane, the S.S.\nMontana is equipped with more cryotubes than\nany other ship currently in service.";
            }

            if (number == 13)
            {
                name = "Crystal Brontobyte Drive";
                // The single-quoted inscription sits inside the double-quoted literal without
                // escapes.
                text = "These massive Crystal Brontobyte drives\nweigh in at an impressive 2 tons each. An\ninscription on the side reads 'To our hero\nRex Rocket. We are forever in your debt'.";
            }

            if (number == 14)
            {
                name = "Tyler's Personal Laptop";
                // The embedded speech uses single quotes, so the literal needs no escape
                // characters.
                text = "You boot up the laptop and a female's voice emits\nfrom the speakers: 'Oh Tyler, you're the hottest\nTech Lt. in all the galaxy'. The HelperB0t nearby \npretends it didn't hear that.";
            }

            if (number == 15)
            {
                name = "Rebuildatron 5000";
                // A long text of seven \n-separated lines; like every text here, it is returned in
                // one piece rather than paged.
                text = "Matter constructors that use nano bots to\nrestore crew members killed in lab accidents.\nSome speculate that their inability to construct\nmultiple identical individuals is proof of the soul,\nbut scientists merely consider it a flaw in their\ndesign. More importantly, reconstructed food\nstill tastes awful for some reason.";
            }

            if (number == 16)
            {
                name = "Star Poisoning";
                // A fixed text; an entry like this gives the same output whatever the flag is set
                // to.
                text = "A common yet fascinating illness that is still\na mystery as to what causes it in humans. Star\nPoisoning will make an infected host's eyes\nsparkle, tummy ache, and give them wild \nhallucinations of cute moon princesses.";
            }

            // This entry's name literal ends with a colon, and it is returned exactly as written.
            if (number == 17)
            {
                name = "Council's Wisdom # 245:";
                text = "Space was once seen as the final frontier, but for\ntoday's scientist it is only the beginning!";
            }

            if (number == 18)
            {
                name = "Council's Wisdom # 758";
                // Another Council's Wisdom entry; its "#" number differs from its ID of 18.
                text = "Those outside of science judge us by our methods\nand not by what we seek to accomplish. Unlike us,\nthey fail to realize that scientific progress\nmay, on occasion, come with a cost.";
            }

            if (number == 19)
            {
                name = "Space Bed";
                // A fixed text with no spliced values.
                text = "Made of fine feathers from giant-winged beasts\ninhabiting the planet Aves IV. The advanced\nmattress design provides more support where\na spaceman needs it most! At least that's what\nthe ship-to-ship salesman said.";
            }

            if (number == 20)
            {
                // The Anklian War story is split across IDs 20 and 21 by name alone. Each part is
                // a separate lookup, so showing both takes two calls.
                name = "The Anklian War: Part 1";
                // Part 1 is a fixed text; only Part 2 changes with the flag.
                text = "In 2810 the Anklians requested permission to\ncolonize 10 planets from 3 neighboring systems.\nWith 4 of the requested planets containing\nClass 0 and 2 civilizations, the UP7A denied the\npetition. Furious, the Anklians declared war\nagainst the UP7A by launching an attack on\nEarth. The UP7A was eventually overwhelmed\nby their advanced technology and desperately\nsought aid from anyone willing to assist.";
            }

            // ID 21 uses both his and he.
            if (number == 21)
            {
                name = "The Anklian War: Part 2";
                // With the flag false this reads "Rex Rocket and her team" and "which she
                // renamed"; with it true, "his team" and "which he renamed".
                text = "Several mercenary and pirate groups from\nacross the galaxy joined forces with the UP7A\narmy, most notably ZZX1. Knowing full well that\nvictory was less likely the longer the war went\non, Rex Rocket and " + his + " team agreed to strike\nat the heart of the Anklians. Against all odds,\nZZX1 was able to infiltrate the Emperor's ship\nand defeat him, forcing the rest to retreat.\nRex was allowed to keep the ship, which " + he + "\nrenamed as the S.S. Montana.";
            }

            if (number == 22)
            {
                name = "The S.S. Montana";
                // This text concatenates none of the variables, so its wording is the same for
                // both flag values.
                text = "Completed in the year 2811, the Montana is a\ntechnological marvel and testament to the\ngenius of the Anklian people. Rex assumed\ncommand over the ship after defeating Emperor\nGork and saving his home world from certain\ndoom. Deciding not to go with his initial plan\nof turning the ship into a giant mobile theme\npark, Rex instead outfitted it to run research\nmissions conducted by the Council of Science.";
            }

            if (number == 23)
            {
                name = "HelperB0ts";
                // A nine-line text; its line breaks, like every other, are fixed in the literal.
                text = "7th Generation Anklian droids that the Council\nof Science has successfully reverse-engineered\nand now produce in factories, including one\nwithin the S.S. Montana. HelperB0ts perform\nmany functions, including but not limited to\nsystem maintenance, structure repair, medical\nassistance and low-level defense. They also\nmake great poker buddies and best friends,\nthough they're terrible at keeping secrets.";
            }

            if (number == 24)
            {
                // IDs 24 to 29 form a consecutive run of Council's Wisdom entries, each a fixed
                // string.
                name = "Council's Wisdom # 493";
                text = "From space travel among the stars to the first\ndiet pill that actually works, science is only\nlimited by your imagination...so keep dreaming!";
            }

            if (number == 25)
            {
                name = "Council's Wisdom # 125";
                text = "Without science we would still be on Earth\ntwiddling our thumbs about how gravity\nworks or why frozen burritos never heat\nproperly. Scientists make a difference!";
            }

            if (number == 26)
            {
                name = "Council's Wisdom # 002";
                // The "#" number in this name is written with leading zeros and is kept as text,
                // so no parsing is involved.
                text = "The right scientist in the wrong lab can make all\nthe difference in the world, unless you blow up\nyour planet. Don't do that.";
            }

            if (number == 27)
            {
                name = "Council's Wisdom # 240";
                text = "Remember! Proper presentation is just as\nimportant as good data! Learn how to use\nbleach and toner products for stunningly\nsnow-white scientist hair!";
            }

            if (number == 28)
            {
                name = "Council's Wisdom # 241";
                // A fixed text; the question inside it is plain text and is not interpreted.
                text = "Science can only ascertain what is, not what\nshould be. Before you finish your latest\nexperiment, ask yourself: does the world really\nneed indestructible spiders?";
            }

            if (number == 29)
            {
                name = "Council's Wisdom # 242";
                text = "When a distinguished but elderly scientist states\nthat something is possible, they are almost\ncertainly right. When they state that something\nis impossible, they are probably witnessing\nthe power of love.";
            }

            // The Space Piracy parts are IDs 30, 52 and 53, which are not adjacent. Callers must
            // know each ID separately.
            if (number == 30)
            {
                name = "Space Piracy Part 1: Crime Takes Over";
                // This text uses none of the gender variables; only Part 2, at ID 52, splices his.
                text = "With most law enforcement groups aiding the\nUP7A during the Anklian invasion, many space\ncrime organizations grew in power to the point\nwhere hundred of ships had been raided of\nfor their cargo by the end of the war. With\ntravel among planets and stations becoming a\nrisky venture, it was decided that Rex\nwas the only bad enough dude capable of\nleading a galactic crime sweep.";
            }

            if (number == 31)
            {
                // The Space Burger parts sit at IDs 31, 32, 34 and 35; no branch tests 33, so that
                // ID returns the initial values.
                name = "History of the Space Burger: Part 1";
                // This text opens with its own subtitle line ended by \n before the body starts.
                text = "Part 1: Our Favorite Meal\nUnless you've been living under a moon rock,\nchances are you've already eaten (and greatly\nenjoyed) many space burgers in your lifetime.\nThe most popular meal in the universe, space\nburgers are served on almost every planet,\nspace station and major vessel-- but have you\never wondered about their origin? Hopefully\nyou'll find the history of our beloved space\nburger as satisfying as actually eating one!";
            }

            if (number == 32)
            {
                name = "History of the Space Burger: Part 2";
                text = "Not long after our Earthly ancestors acquired\nthe technological ability to explore space, they\ndiscovered an amazing new race on a planet\nfar outside the Milky Way galaxy. Given the\nname Amplus Bovinae for their large size and\nresemblance to Earth's cows, these hefty yet\nintelligent beings welcomed us into their peaceful\nsociety. However, the days of harmony failed to\nlast as a strange illness suddenly afflicted them.";
            }

            // Part 3 is stored under ID 34 and not 33; a lookup by part number plus 30 would miss
            // it.
            if (number == 34)
            {
                name = "History of the Space Burger: Part 3";
                text = "Turning from tranquil beings into vicious beasts,\nthey began attacking our human colonies with a\nmindless rage. When the army sent to subdue\nthem was overwhelmed by their great size and\nstrength, a special chemical developed by the\nCouncil of Science was introduced to the planet's\nwater system, making the Amplus Bovinae as\ndocile and unintelligent as Earth's cattle. For\nsome reason they also became even more plump\nand meaty.";
            }

            if (number == 35)
            {
                name = "History of the Space Burger: Part 4";
                // The last Space Burger part; the story continues only through IDs the caller
                // supplies, since nothing here links one entry to the next.
                text = "Coincidentally, humanity was in desperate need\nof a new food source at the time and so they\ndecided to farm these once-brilliant beings\nand not let their bovine buns go to waste. So\nnext time you're eating a delicious space burger,\nbe sure to thank the military for their bravery\nand the Council of Science for their genius!";
            }

            // The Terra-Oozling series uses IDs 36, 37, 41 and 42, with unrelated entries between
            // them.
            if (number == 36)
            {
                name = "Terra-Oozling: Origin";
                text = "Half living, half mechanical creatures that can\nboth mimic and control any organic life form or \nmachine. The greatest breakthrough of modern\nscience, they were engineered by the Council\nof Science as a way of dealing with the over-\npopulation of Earth and surrounding planets. ";
            }

            if (number == 37)
            {
                name = "Terra-Oozling: Terraforming";
                // A fixed text; it names the lead character as Rex regardless of the flag.
                text = "The plan is to make inhospitable planets into\nworlds suitable for human habitation by\nintroducing Terra-Oozlings that have copied the\nDNA structure of plants and animals from Earth.\nTerra-Oozlings have the ability to terraform an\nentire planet in a small time frame. The first\ntrial run will be on the desolate planet of New\nDetroit with the help of Rex Rocket..";
            }

            if (number == 38)
            {
                name = "Oozling Bats";
                // Only literal text; nothing here reads rexi or the pronoun variables.
                text = "Early Terra-Oozling experiments were performed\non the bat species found on the planet\nTransylvonius. Although vulnerable to even the\nweakest of firearms, corrupted bats become\nextremely aggressive and are very dangerous\nin groups.";
            }

            if (number == 39)
            {
                name = "Terra-Globs";
                // A fixed text whose wording is the same for both flag values.
                text = "A strange glob-like form of Terra-Oozling that\nhad never before been seen by scientists. It's\ndifficult to say without study and analysis why\nthey take this shape, but one thing's for\ncertain: they're very slimy and quite dangerous\nin large numbers. Do not touch!";
            }

            if (number == 40)
            {
                name = "Blaxo Tanks";
                // The numeric values inside this text are part of the string and are not computed.
                text = "These thousand-gallon tanks were a special\norder from the Blaxo Corporation of Pirmanta\nBrokkle 5 and are filled with a special coolant\ndesigned to sustain Terra-Oozlings during\nspace voyages. Blaxo is a family-owned and\noperated company with 532 years of experience,\nmaking them the finest containment tank makers\nin the galaxy!";
            }

            if (number == 41)
            {
                name = "Terra-Oozling: Reproduction";
                // The longest Terra-Oozling entry, with nine \n-separated lines.
                text = "Little is known about their mating habits since\nthey're easy to artificially clone in labs. Radical\nenviro-bot Jane Goodbot has studied them\non their home planet of Ock Onna for years\nbut has never witnessed their secretive mating\nritual. Reproduction has also yet to be observed in\nlabs despite scientists' best efforts of mixing\nEthanol with the containment fluid and blasting\nsmooth jazz over the ship's speakers.";
            }

            if (number == 42)
            {
                name = "Terra-Oozling: Danger";
                // The temperature in this text is literal wording and is not tied to any value
                // elsewhere in the method.
                text = "Although they could be the breakthrough we\nneed for solving our overpopulation problem,\nTerra-Oozlings are nonetheless incredibly\ndangerous creatures that become agitated \nwhen exposed to high temperatures. This is\nwhy the only safe means of containing them\nare in cold tanks at no more than 38 degrees\nFahrenheit.";
            }

            // The Science News Archives entries are IDs 43, 44, 45, 47, 49, 50 and 67; no branch
            // tests 46 or 48.
            if (number == 43)
            {
                name = "Science News Archives: Overpopulation";
                // Most archive texts start with a heading line ended by \n, and ID 50 has none.
                // Each text is returned as written.
                text = "July 13, 2820\nGalactic population data spanning the last one\nhundred years has enabled a research team from\nthe Council of Science to predict that the number\nof people in our galaxy shows no signs of\nstabilizing. The results place more pressure on\nscientists as they figure out a way to prevent\nhumanity from overpopulating all current\nhabitable planets and space stations.";
            }

            if (number == 44)
            {
                name = "Science News Archives: The Answer";
                // The quoted speech uses single quotes inside the literal, so no escaping is
                // needed.
                text = "December 3, 2820\nAn amazing new organism was accidentally\ndiscovered today by Dr. Thomas, the leading\nresearcher at the renowned Council of Science.\n'We can't share any details at this point', Dr.\nThomas said, 'but these fascinating creatures\nmight help us create new homes for humanity,\nand I don't mean more crowded space stations'.";
            }

            if (number == 45)
            {
                name = "Science News Archives: Terra-Oozlings";
                text = "May 21, 2820\nThe Council of Science has begun releasing\ninformation to the public on the new organisms\ndiscovered late last year, sending the galactic\nscientific community into a huge celebration.\nGiven the name 'Terra-Oozlings', these unique\nnon-sentient creatures are composed of both\norganic and nano-canical material. In other words,\nthey are half organic, half machine and can\nphysically mimic organic life.";
            }

            if (number == 47)
            {
                name = "Science News Archives: Replicators";
                // A fixed text; its embedded quotes are single quotes like the other archive
                // entries.
                text = "June 1st, 2820\n'The Terra-Oozling is the answer we have\nawaited' announced Dr. Brown today before\nrevealing more details on their latest research.\n'Although their ability to take control of\nmechanical devices is not being explored, the\nfact that they can replicate any organic being\nmakes them the key to terraforming planets'.";
            }

            if (number == 49)
            {
                name = "Science News Archives: Terraforming";
                // The nested single quotes around the class letter are plain characters within the
                // double-quoted literal.
                text = "November 9, 2820\nThe Council of Science has announced plans for\nthe first terraforming trial run involving the\nTerra-Oozling experiment. 'We have chosen New\nDetroit, an 'M' class world perfect for our\nfirst tests' said a leading scientist working on\nthe project. 'ZZX1 will assist in transporting\nthe Terra-Oozlings when we begin in 6 months.'";
            }

            if (number == 50)
            {
                name = "Science News Archives: ZZX1";
                // This archive entry has no heading line; its text starts directly with the body.
                text = "ZZX1, the famous mercenary group led by none\nother than Rex Rocket, was an obvious\nchoice for such a vital mission. Their ship is\nthe most advanced vessel known to man and\nwill offer everything the Council needs during\ntheir most paramount mission yet.";
            }

            if (number == 51)
            {
                // The name is returned exactly as written, including its trailing period.
                name = "Logic Analysis User Reactive Entity Network.";
                text = "Developed by the Mekka Droids of A8, LAUREN\nwas designed from the ground up to be the\nbrains of the S.S. Montana. Able to assist in any\nquery and navigate the ship through any galaxy,\nLAUREN keeps the safety of the ship's crew in\nmind at all times and has proven irreplaceable to\nRex Rocket. She is represented visually by a\nblue-haired female hologram.";
            }

            // Part 2 of the Space Piracy series, and the only part that splices a gender variable.
            if (number == 52)
            {
                name = "Space Piracy Part 2: Cleaning House";
                // his appears once, giving "Amassing his military forces" or "Amassing her
                // military forces".
                text = "Rex Rocket decided that the only way to return\npeace to the galaxy was by doing exactly what\nthe pirates had done to others: instill fear in\ntheir hearts until they wet themselves. Amassing\n" + his + " military forces and striking without warning,\nRex swiftly took out the strongest space crime\nbosses at the time, including the notorious Oswin\nPebbletop, Harvard Kent, and Ronald Zionos. It\nwas then only a matter of sweeping up the\nsmaller pirate groups that now hid in terror.";
            }

            if (number == 53)
            {
                name = "Space Piracy Part 3: Aftermath";
                // A fixed closing part for the Space Piracy series.
                text = "Today, only eSpaceBay and aMARZon transport\nships are hijacked on very rare occasions.\nHowever, rumors suggest that new pirate\nbosses are planning in secret for their\nnext big opportunity.";
            }

            // IDs 54 to 62 describe machines and weapons, each a fixed string.
            if (number == 54)
            {
                name = "Blue Tank";
                text = "Designed to launch explosive shells that send\nscorching energy in almost every direction. Rex\nbrings them along on missions in case of alien\ninvasions, space pirate attacks, or when they\nrun into a bumper tank tournament.";
            }

            if (number == 55)
            {
                name = "Bunker Turret";
                // This text ends with a signature after a dash, which is part of the literal.
                text = "Attention! The playing of Grenade Chicken is\nstrictly prohibited! No one cares who can stay\nin a bunker turret with a live grenade the\nlongest. As usual, it ruins the turret and\nleaves a gooey mess. -Safety Manager";
            }

            if (number == 56)
            {
                name = "Drone-Bot";
                text = "Rapidly assembles small repair drones capable of\nnavigating through tight spaces and fixing\notherwise unreachable damages. In case of a\nmalfunction, destroy the main bot to prevent\nany more smaller drones from being created.";
            }

            if (number == 57)
            {
                name = "Crusher-Bot";
                // The double hyphen in the text is literal punctuation, not an escape.
                text = "Boasting plenty of armor and firepower, the\nCrusher-Bot was clearly designed by someone\ncompensating for something. Rocket boosters\nallow it to fly and pursue fleeing targets-- a\nrecommended strategy if you enjoy living.";
            }

            if (number == 58)
            {
                name = "Energy-Bots";
                // A fixed text; the quoted phrase uses single quotes inside the literal.
                text = "Cutting-edge machines made completely out of\nenergy and thus resistant to most weaponry.\nThere are still kinks to iron out so movement is\nlimited to either a perimeter pattern or what\nengineers call 'the pinball behavior'.";
            }

            if (number == 59)
            {
                name = "Grenade";
                text = "Standard UP7A-issued explosive that can be\nbounced off surfaces in order to reach the\ntarget you'd like to see blown to smithereens.";
            }

            if (number == 60)
            {
                name = "Teleport-Bot";
                // This text names LAUREN and the Portal Device, whose own entries are IDs 51 and
                // 101.
                text = "Integrated with advanced teleporting technology,\nthis small but very deadly machine was hastily\ncreated by LAUREN to eliminate Rex Rocket with\nspeed instead of firepower. Rex might be able\nto use the Portal Device if it remains intact\nafter defeating the Teleport-Bot.";
            }

            if (number == 61)
            {
                name = "Waste-Bot";
                // The parenthetical line is part of the returned text.
                text = "All dreadnaught-class ships are required by\nregulation to have at minimum one Waste-Bot.\nThese robust machines draw energy from the\nship's power core to unleash scorching lasers\ncapable of disintegrating most known matter.\nWarning: They are grumpier than most bots. (Yes,\nmachines can have personalities too)";
            }

            if (number == 62)
            {
                name = "Commando-Bot";
                // A fixed text with no variables.
                text = "An armored fighting machine designed to be\nportable enough for most ships while still\npacking the firepower capable of leveling a city.\nBoasting state-of-the-art missile-launching\ntechnology, worries of space pirate attacks are\na thing of the past with one of these on your\nside! (unless they have one too...)";
            }

            if (number == 63)
            {
                name = "New Detroit";
                // The hyphen at the end of a line before \n keeps "newly-engineered" split across
                // two display lines.
                text = "A desolate planet despite sharing many of the\nsame attributes as Earth, including size,\ntemperature, and mineral-rich soil. These\nsimilarities have led the Council of Science to\nelect it as the perfect world for testing their\nnew terraforming experiment that could solve\nhumanity's dire overpopulation problem. Plans\nfor a mission to transport their newly-\nengineered Terra-Oozlings is already underway.";
            }

            if (number == 64)
            {
                name = "Electro-Bot";
                // A nine-line fixed text; its wording does not depend on the flag.
                text = "Nicknamed the 'mobile power plant', these\nelectrical production machines were originally\ninvented by a scientist studying the electric\ndischarge of a large rodent-like species\ninhabiting the Aichuz-U planet. Engineered to\ncreate and provide immense amounts of energy\nfor very long periods of time, they are often \nbrought on long space trips to keep systems\npowered during cryo-sleeps lasting many years.";
            }

            if (number == 65)
            {
                name = "Enforcer-Bot";
                // A fixed text; its Charge Shot reference matches the upgrade entry at ID 102.
                text = "Tough machines used by law enforcement\ngroups to assist with the prevention and\ndetection of crime. The standard Enforcer-Bot\nis equipped with only a Charge Shot cannon and\nstrong armored plates, allowing it to use\nits heavy body as a weapon. Older models are\ncommonly used as space club bouncers.";
            }

            if (number == 66)
            {
                name = "SpaceBook Status";
                // The whole text is wrapped in single quotes as part of the literal, including the
                // emoticon near the end.
                text = "'You know what really grinds my space gears?\nThe captain and a few others get a nice VIP\ncryoroom while the rest of us have to go into\nthe crowded ones below! Oh well, at least we'll\nbe at New Detroit soon. - :( feeling annoyed.'";
            }

            if (number == 67)
            {
                name = "Science News Archives: Hope";
                // Another archive entry with a heading line; it belongs to the series listed at ID
                // 43.
                text = "February 11th, 2821\nAs costs for more space stations skyrockets due\nto resource limitations, humanity eagerly awaits\nfor the Council of Science's most vital mission yet\nto launch. If successful, we will be able to reduce\nthe populations of crowded stations and an\nexhausted Earth by transporting people to a\nhabitable New Detroit.";
            }

            if (number == 68)
            {
                name = "Council's Wisdom # 247";
                // The last Council's Wisdom entry, at ID 68, well apart from the run at 24 to 29.
                text = "According to Council of Science building codes,\nany indestructible machine should have at least\none small and virtually inaccessible weak spot.";
            }

            if (number == 69)
            {
                name = "Mech Suit";
                // A fixed text; nothing here changes with the flag.
                text = "Agreeing that an advanced universe full of space\nships and lasers would still be incomplete without\nmech suits, the Council assigned their best and\nbrightest with the project. Offering enhanced\nspeed and firepower, the Mech Suit makes even\nthe most lackluster of fighters into a threat.";
            }

            if (number == 70)
            {
                name = "Cannon-Bot";
                // A fixed four-line text.
                text = "Shoots heavy spherical projectiles at a target\nin an arc path. Used by smaller ships to break\napart space debris blocking routes and for\nplaying games of asteroid bowling.";
            }

            if (number == 71)
            {
                name = "Fireball-Oozling";
                // A fixed text describing the entry named in the preceding assignment.
                text = "Introducing Terra-Oozlings to high temperature\nliquids causes them to inherit a very volatile\nbehavior and form. Upon reaching a specific\nheat level it releases energy to launch itself\nout of the boiling liquid in hopes of cooling down.";
            }

            if (number == 72)
            {
                name = "Guard-Bot";
                // The text is returned unchanged; none of the variables appear.
                text = "Armed with a blaster and laser-blocking shield,\nthese humanoid robots were specifically created\nto combat other offense-capable machines. The\nkinetic-absorbing material on their shield is too\ncostly to apply over their entire frame, leaving\nthem vulnerable only to attacks from behind.";
            }

            if (number == 73)
            {
                name = "ZappyBuddy-bot";
                // The number of seconds in this text is wording only and is not a value used
                // anywhere else in the method.
                text = "Combat support bot programmed to protect\nsoldiers by shooting a powerful laser at\nany target deemed a threat. Due to the compact\ndesign, small fuel cells allow for only 30 seconds\nof use at a time.";
            }

            if (number == 74)
            {
                name = "Scientist Note #42";
                // The note is enclosed in single quotes inside the literal and mentions the
                // Auto-Laser Blaster from ID 4.
                text = "'One of those corrupted HelperB0ts carried\nan Auto-Laser Blaster up to that ledge and\njust left it there! Why are they leaving\nweapons in hard-to-reach places? If only I\nhad a UP7A Blaster with a Charge Shot mod...'";
            }

            if (number == 75)
            {
                name = "HelperB0t Factory";
                // The parenthetical remark is part of the returned text.
                text = "As if advanced Anklian technology and all-\ninclusive spa programs (for VIP crew only)\nweren't enough, the S.S. Montana also boasts\nthe only mobile HelperB0t factory in the galaxy.\nRex Rocket has found success selling and\ndelivering hundreds of units, mostly to groups\nthat take care of cleaning up planets destroyed\nby nuclear war.";
            }

            if (number == 76)
            {
                name = "Engines Zone";
                // Hyphens before \n split "cutting-edge" and "out-of-shape" across display lines.
                text = "The largest physical compartment aboard the\nS.S. Montana, the Engines Zone houses the\nship's main components and is frequently visited\nby scientists hoping to marvel at the cutting-\nedge technology. A tram is required to traverse\nthe expansive area that even a healthy person\nwould tire from walking across, let alone out-\nof-shape scientists.";
            }

            if (number == 77)
            {
                name = "Barracks Zone";
                // A fixed text; it names Rex directly rather than through rexi.
                text = "Knowing full well that another foreign invasion\ncan happen at any moment, Rex Rocket decided\nto keep the Barracks area active after taking\nthe ship from Anklian control. Scientists test\nand program war machines here while Council\nGuards take full advantage of the combat\nsimulation rooms and manly smoothie bars.";
            }

            if (number == 78)
            {
                name = "Lower Decks";
                // IDs 76 to 79 describe ship areas and are all fixed strings.
                text = "A decent-sized compartment just below the\nUpper Decks that Rex normally uses for\nstorage space and theme parties. It\nnow serves as living-quarters for regular\npersonnel due to the large crew size required\nfor the latest mission to New Detroit.";
            }

            if (number == 79)
            {
                name = "Upper Deck";
                // The name says "Upper Deck" while ID 78's text says "Upper Decks"; each literal
                // is returned as written.
                text = "The Upper Deck is available only to top crew\nmembers and contains several important rooms,\nincluding the medical bay, main bridge, holo room,\ncryoroom, tech room and captain's quarter's.\nRex has met the Council's request of outfitting\nseveral rooms with Blaxo containment tanks\nfor their Terra-Oozling specimens, and that a\ngourmet space burger chef be hired for the\nmess hall.";
            }

            if (number == 80)
            {
                name = "Bolt-Bot";
                // A fixed text with no spliced values.
                text = "A valuable machine designed to make repairs\non a ship. Unlike its Spider-Bot counterpart,\nthis version is mostly used for taking care\nof internal problems such as damaged walls\nand floors. Mad scientists that tend to blow\nup their labs never leave home without one.";
            }

           if (number == 81)
            {
                name = "Spider-Bot";
                // This branch line is indented one space less than its neighbours, which has no
                // effect on how it runs.
                text = "These handy machines are made to repair\nexternal damage to a ship caused by space\ndebris and enemy fire. Their spider-like legs\nallow them to fasten onto a ship's surface\nand reduce the chance of getting knocked off\nby space debris, asteroids, and enemy fire.";
            }

            if (number == 82)
            {
                name = "Cleaner-Bot";
                // The single-quoted word inside the text needs no escaping.
                text = "A unique machine able to float via several\nrotor-like sections that provide the necessary\naerodynamic lift force. Its jaw-like front\nsearches for and crushes metallic waste and\nthen a laser on the rear disintegrates what is\nleft. Caution: Cleaner-Bots have been known to\n'process' HelperB0ts sitting still for too long.";
            }

            if (number == 83)
            {
                name = "Swarm-Bot";
                // The final quotation uses \" escapes, the only double quotes embedded in any text
                // here, so they are needed to keep the literal from ending early.
                text = "Invented by Dr. Zinger after studying the\nhoney-producing insects inhabiting planet\nEarth. One Swarm-Bot can produce hundreds\nof small drones that then deliver oil to robots\nand equipment in need of lubrication. When\nasked why he decided to also add a sharp\nstinger to each drone, his response was\n\"Because science\".";
            }

            if (number == 84)
            {
                name = "Heli-Bot";
                // The quoted question is in single quotes and needs no escaping.
                text = "Transport robots used to carry heavy objects\nand other machines throughout the ship.\nHelperB0ts were originally modified with claws\nto perform these tasks but had the habit of\nasking 'Do you even lift?' to every other\nmachine they came across, which was deemed\ntoo annoying to bear with.";
            }

            if (number == 85)
            {
                name = "Head-Smasher";
                // The hyphen before \n splits "passer-byes" over two display lines.
                text = "These machines hide in secret compartments\nand then drop rapidly on unsuspecting passer-\nbyes before launching a small bomb at said\ntarget. Rex had them installed as traps in\ncase pirates ever raided the S.S. Montana and\nthus are programmed to only attack humanoids\nnot carrying a verified ID chip.";
            }

            if (number == 86)
            {
                name = "Jelly-Bots";
                // A fixed text; its wording is the same for both flag values.
                text = "Another defense machine brought on-board by\nRex that is only used if the ship has been\ninfiltrated by outsiders. Its protective dome\nrepels laser damage coming from every\ndirection except below, which is where a small\nlaser beam cannon is located.";
            }

            if (number == 87)
            {
                name = "Dr. Bell";
                // IDs 87 to 90 describe crew members; each is a fixed string.
                text = "The most brilliant engineer the UP7A ever had,\nBell joined ZZX1 after his enlistment expired just\nbefore the Anklian invasion. He is now Chief\nEngineer aboard the S.S. Montana and leads a\nlarge crew in charge of making sure the ship's\nengines runs properly. Bell has sworn never to\nabandon the ship even if disaster is eminent,\nwhich is big talk coming from a guy that's\nafraid of the dark.";
            }

            if (number == 88)
            {
                name = "Ada Lovelace";
                // A fixed text with no variables.
                text = "Ada was born on the war-torn planet of Gero\nwhere she quickly climbed the ranks of the\nmilitary. One day a covert Anklian bomber left\nher clinging to life, forcing medics to heavily\naugment her with cybernetic implants to keep her\nalive. Having no desire to stay on her violent\nhome world, she left to join ZZX1 where she\ncan still help others as Rex Rocket's right-hand\ncyborg and close friend.";
            }

            if (number == 89)
            {
                name = "Tech Lt. Tyler";
                // A ten-line fixed text, among the longest returned here.
                text = "Much like his close friend Rex Rocket, little is\nknown about Tyler's past before joining the\nmercenary group ZZX1. Rumors suggest he was\npart of a secret Earth program designed to\ncreate mentally superior humans by infusing\ntheir brains with preserved DNA samples from\ngeniuses like Albert Einstein and Matt Groening.\nWhatever the case, his unrivaled tech smarts\nhave proven vital for the success of every\nmission aboard the S.S. Montana.";
            }

            if (number == 90)
            {
                name = "Dr. Brown";
                // A fixed text; the hyphen before \n splits "diarrhea causing" across display
                // lines.
                text = "An original ZZX1 member hired by Rex before\nthe Anklian invasion to provide medical care\nfor his team. Dr. Brown was already well-known\nbefore joining the mercenary team as he is\nresponsible for several medical breakthroughs,\nincluding a vaccine for the explosive-diarrhea\ncausing Milky Way virus. He now leads an entire\nmedical staff as Chief Physician aboard the S.S.\nMontana.";
            }

            if (number == 91)
            {
                name = "Modded Loader Mech";
                // A fixed text with no variables.
                text = "Loader Mechs are heavy equipment machines\nused to carry large objects that Heli-Bots\naren't strong enough to lift. The latest models\nfeature customizable arms that can be\nreplaced with laser blasters for combat and\nconfetti cannons for space party rentals.";
            }

            if (number == 92)
            {
                name = "Jetpack";
                // The text is returned exactly as written, capital letters included.
                text = "Why is there an info node for this?!?!\nSERIOUSLY, WHAT IDIOT DOESN'T KNOW WHAT\nA JETPACK IS!!!";
            }

            // No branch tests 93, so the chain jumps from 92 to 94 and ID 93 returns the initial
            // values.
            if (number == 94)
            {
                name = "Emperor Gork";
                // A fixed text; it names Rex directly, so it does not follow the flag.
                text = "Supreme leader of the Anklians and original\ncaptain of the warship now known as the S.S.\nMontana. He led an attack on Earth when the\nUP7A denied him permission to colonize several\nplanets that contained Class 0 and 2\ncivilizations. He met his demise at the hands\nof Rex Rocket, who managed to infiltrate the\nship and catch the Emperor off-guard while\nenjoying a scented bubble bath.";
            }

            // ID 105 is the highest constant tested, and it sits before 96. Placement does not
            // matter, and any ID above 105 returns the initial values.
            if (number == 105)
            {
                name = "Radial Gun";
                text = "Designed to make the cyclops people of the\nplanet Turan into competent marksmen,\nthis weapon fires 5 projectiles in one shot\nand is great for making short work of a large\ngroup of targets.";
            }

            if (number == 96)
            {
                name = "Rail Gun";
                // A fixed text with no variables.
                text = "An engineering tool designed to break apart\nhard materials such as meteors in order to\nextract valuable minerals. It also comes with\na combat setting that increases the kinetic\nenergy released to make it a formidable\noffensive weapon.";
            }

            if (number == 97)
            {
                name = "Tracking Missiles";
                // A fixed four-line text.
                text = "Rockets that hone in on the nearest target\nto the user. The perfect weapon for solo\nwarriors as these missiles will probably\nvaporize any comrades standing next to you.";
            }

            if (number == 98)
            {
                name = "Grenade Launcher";
                // A fixed text with no spliced values.
                text = "Discharges a grenade to greater distances\nthan your average soldier can throw it by\nhand. Council Guards love this weapon as most\nof them throw like babies for some reason.";
            }

            if (number == 99)
            {
                name = "BOOMerang";
                // A fixed text with no variables.
                text = "A deadly plasma weapon inspired by an old\nhunting tool used in ancient times on Earth. It\ncan cut through almost any matter and only a\nhighly-trained user can wield it without injuring\nthemselves.";
            }

            if (number == 100)
            {
                name = "Air-Talarias";
                // The quoted slogan uses single quotes inside the literal.
                text = "The hottest selling item during last year's\nholiday season, these neat footwear allow you\nto run at faster than normal speeds. Or as the\ncommercials put it, 'Dash with the speed of\na graceful steed!'";
            }

            if (number == 101)
            {
                name = "Portal Device";
                // A fixed text; the device named here is the one ID 60's text refers to.
                text = "A radically new device developed by Tech Lt.\nTyler himself which allows the user to leave a\nportal from which they can instantly teleport\nto. The best part is that unlike earlier\nversions, you now reappear with all your toes.";
            }

            if (number == 102)
            {
                name = "Charge Shot Upgrade";
                // A fixed text; it matches the Charge Shot mentions in IDs 65 and 74.
                text = "Every UP7A Standard-Issue Blaster is capable\nof being modified to charge a single shot and\nrelease a much more powerful blast. Release\na charged shot at the ground mid-jump to get\nan extra boost!";
            }

            if (number == 103)
            {
                name = "The Anklians";
                // The numbers inside this text are wording only and are not computed.
                text = "A highly advanced cyborg race categorized as\na Class 10 civilization in their 10,025th planetary\nyear. Due to their reserved nature, not much\nis known about their origin or society. After\ntheir invasion attempt was thwarted, they\nreturned to their home worlds where they\nrefuse communication with all outside beings.";
            }

            // This is the last test. After it the method ends, leaving the outputs as the matching
            // branch or the initial assignment set them.
            if (number == 104)
            {
                name = "Engineer Note: Passages";
                // The semicolon inside this text is literal punctuation; the text ends the last
                // entry in the chain.
                text = "There appears to be many secret passages all\nthroughout the S.S. Montana kept hidden by\nfake, hologram walls. They may have been used\nby the Anklians to conceal vital equipment\nor perhaps for hiding in case of an invasion.\nOne thing's for sure; they're great for playing\nspace poker without Dr. Bell's knowledge!";
            }
        }
    }
}
