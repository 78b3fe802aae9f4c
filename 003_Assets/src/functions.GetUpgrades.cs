/*
 * Decodes a per-car upgrade string into numeric part settings stored in the shared
 * Globals.upgrades table. Each key is built from "c", the car number and a part suffix such as
 * "_grill". Each character position that is read packs several options together: the character is
 * matched against fixed lookup sets, and the set that contains it fixes each option's level,
 * usually after a default has been written. Positions 0 to 3 give per-corner flags and, for car 1,
 * the four Globals pump values; positions 8 to 15 give body, interior, light and suspension
 * choices. For car 2, unless the login data's challenge entry is "1", many decoded values are then
 * overwritten by random draws.
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using UnityEngine;
using Array = UnityScript.Lang.Array;

    public partial class functions :  MonoBehaviour
    {
        /// <summary>
        /// Fills Globals.upgrades for one car from the characters of upgrades and returns nothing.
        /// number is only joined into keys or compared with 1 and 2, so car 1 also sets the pump
        /// globals and car 2 may be randomized. The string is indexed up to position 15, so it
        /// needs at least 16 characters or indexing throws, and a null string throws on first use.
        /// Positions 4 to 7 are never read. The loops count with the member i rather than a local,
        /// so i holds a changed value after the call.
        /// </summary>
        public virtual void getupgrades(object number, string upgrades)
        {
            // The six top sets are matched against character 8. Each holds eight entries, so a
            // single loop over top1.length can index all six, and no character appears in two of
            // them. For example, 'C' is top1[5], so it decodes as top level 1. A character in none
            // of the sets, such as '7', leaves the default of 0.
            Array top1 = new Array(new object[] { "1", "b", "h", "n", "t", "C", "I", "O" });
            Array top2 = new Array(new object[] { "2", "c", "i", "o", "u", "D", "J", "P" });
            Array top3 = new Array(new object[] { "3", "d", "j", "p", "v", "E", "K", "Q" });
            Array top4 = new Array(new object[] { "4", "e", "k", "q", "w", "F", "L", "R" });
            Array top5 = new Array(new object[] { "5", "f", "l", "r", "x", "G", "M", "S" });
            Array top6 = new Array(new object[] { "6", "g", "m", "s", "y", "H", "N", "T" });
            // shavedjams is also matched against character 8, but independently of the top sets.
            // Any character in it sets the flag to 1, so one character carries a top level and the
            // shaved jams flag together: 'C' gives top 1 and shaved jams 1, while '1' gives top 1
            // and shaved jams 0.
            Array shavedjams = new Array(new object[] { "7", "b", "c", "d", "e", "f", "g", "z", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T" });
            // The three whitewall sets share character 8 as well and do not overlap one another,
            // so at most one of vougue, thickwhites and fatwhites decodes as 1. 'C' lands in
            // vougue, 'I' in thickwhites and 'O' in fatwhites. A character such as '1' is in none
            // of them and leaves all three at 0.
            Array vougue = new Array(new object[] { "8", "h", "i", "j", "k", "l", "m", "z", "C", "D", "E", "F", "G", "H" });
            Array thickwhites = new Array(new object[] { "9", "n", "o", "p", "q", "r", "s", "A", "I", "J", "K", "L", "M", "N" });
            Array fatwhites = new Array(new object[] { "a", "t", "u", "v", "w", "x", "y", "B", "O", "P", "Q", "R", "S", "T" });
            // Character 9 carries four options at once: moulding from these two sets, and bumper
            // kit, skirts and exhaust from the sets below. moulding2 and moulding3 have 18 entries
            // each and are disjoint. A character therefore picks moulding 2, moulding 3 or, if it
            // is in neither, the default of 1.
            Array moulding2 = new Array(new object[] { "1", "8", "9", "a", "b", "c", "q", "r", "s", "t", "y", "z", "A", "B", "K", "L", "M", "N" });
            Array moulding3 = new Array(new object[] { "2", "d", "e", "f", "g", "h", "u", "v", "w", "x", "C", "D", "E", "F", "O", "P", "Q", "R" });
            // Bumper kit levels 1 and 2 for character 9. Both sets are 18 entries long, so one
            // loop indexes both, and a character in neither gives 0. For example, '9' is in
            // moulding2 and in bumperkit1, so it decodes as moulding 2 with bumper kit 1.
            Array bumperkit1 = new Array(new object[] { "4", "9", "e", "i", "m", "n", "q", "u", "y", "z", "C", "D", "G", "H", "K", "L", "O", "P" });
            Array bumperkit2 = new Array(new object[] { "5", "a", "f", "j", "o", "p", "r", "v", "A", "B", "E", "F", "I", "J", "M", "N", "Q", "R" });
            // exhaust2 is the only exhaust set: membership raises the exhaust level from its
            // default of 1 to 2. With 27 entries it is longer than the other character-9 sets, so
            // it gets its own loop bounded by its own length.
            Array exhaust2 = new Array(new object[] { "3", "8", "d", "i", "j", "k", "l", "q", "r", "s", "t", "u", "v", "w", "x", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R" });
            // Skirt levels 1 and 2, again 18 entries each and disjoint. Tracing '9' through all
            // four character-9 decodings gives moulding 2, bumper kit 1, skirts 0 and exhaust 1,
            // because '9' is in neither skirts set and not in exhaust2.
            Array skirts1 = new Array(new object[] { "6", "b", "g", "k", "m", "o", "s", "w", "y", "A", "C", "E", "G", "I", "K", "M", "O", "Q" });
            Array skirts2 = new Array(new object[] { "7", "c", "h", "l", "n", "p", "t", "x", "z", "B", "D", "F", "H", "J", "L", "N", "P", "R" });
            // Each single-character set stands for one interior choice on character 10. The chain
            // below maps '1' to '9' onto 1 to 9, 'a' to 'z' onto 10 to 35, and 'A' to 'G' onto 36
            // to 42. For example, 'a' gives 10, 'z' gives 35 and 'G' gives 42, while any other
            // character, such as 'H', leaves 0.
            Array interiorone = new Array(new object[] { "1" });
            Array interiortwo = new Array(new object[] { "2" });
            Array interiorthree = new Array(new object[] { "3" });
            Array interiorfour = new Array(new object[] { "4" });
            Array interiorfive = new Array(new object[] { "5" });
            Array interiorsix = new Array(new object[] { "6" });
            Array interiorseven = new Array(new object[] { "7" });
            Array interioreight = new Array(new object[] { "8" });
            Array interiornine = new Array(new object[] { "9" });
            Array interiora = new Array(new object[] { "a" });
            Array interiorb = new Array(new object[] { "b" });
            Array interiorc = new Array(new object[] { "c" });
            Array interiord = new Array(new object[] { "d" });
            Array interiore = new Array(new object[] { "e" });
            Array interiorf = new Array(new object[] { "f" });
            Array interiorg = new Array(new object[] { "g" });
            Array interiorh = new Array(new object[] { "h" });
            Array interiori = new Array(new object[] { "i" });
            Array interiorj = new Array(new object[] { "j" });
            Array interiork = new Array(new object[] { "k" });
            Array interiorl = new Array(new object[] { "l" });
            Array interiorm = new Array(new object[] { "m" });
            Array interiorn = new Array(new object[] { "n" });
            Array interioro = new Array(new object[] { "o" });
            Array interiorp = new Array(new object[] { "p" });
            Array interiorq = new Array(new object[] { "q" });
            Array interiorr = new Array(new object[] { "r" });
            Array interiors = new Array(new object[] { "s" });
            Array interiort = new Array(new object[] { "t" });
            Array interioru = new Array(new object[] { "u" });
            Array interiorv = new Array(new object[] { "v" });
            Array interiorw = new Array(new object[] { "w" });
            Array interiorx = new Array(new object[] { "x" });
            Array interiory = new Array(new object[] { "y" });
            Array interiorz = new Array(new object[] { "z" });
            Array interiorA = new Array(new object[] { "A" });
            Array interiorB = new Array(new object[] { "B" });
            Array interiorC = new Array(new object[] { "C" });
            Array interiorD = new Array(new object[] { "D" });
            Array interiorE = new Array(new object[] { "E" });
            Array interiorF = new Array(new object[] { "F" });
            Array interiorG = new Array(new object[] { "G" });
            // The four grill sets for character 11. They have twelve entries each and are mutually
            // disjoint, so testing them from grill5 down yields exactly one level or none. A
            // character in none of them keeps the grill default of 1.
            Array grill2 = new Array(new object[] { "1", "b", "c", "d", "e", "f", "g", "E", "F", "G", "H", "I" });
            Array grill3 = new Array(new object[] { "2", "h", "i", "j", "k", "l", "m", "J", "K", "L", "M", "N" });
            Array grill4 = new Array(new object[] { "3", "n", "o", "p", "q", "r", "s", "O", "P", "Q", "R", "S" });
            Array grill5 = new Array(new object[] { "4", "t", "u", "v", "w", "x", "y", "T", "U", "V", "W", "X" });
            // moldedgrill is a separate flag on character 11 and overlaps the grill sets. 'g', for
            // instance, is in grill2 and here, so it yields both grill 2 and molded grill 1.
            Array moldedgrill = new Array(new object[] { "5", "g", "m", "s", "y", "z", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X" });
            // The five shaved-mouldings sets have ten entries each, are disjoint, and give levels
            // 1 to 5 on character 11. 'g' is in none of them, so character 11 'g' decodes as grill
            // 2, molded grill 1 and shaved mouldings 0. 'z' decodes as grill 1 by default, molded
            // grill 1 and shaved mouldings 1.
            Array shavedmouldings1 = new Array(new object[] { "6", "b", "h", "n", "t", "z", "E", "J", "O", "T" });
            Array shavedmouldings2 = new Array(new object[] { "7", "c", "i", "o", "u", "A", "F", "K", "P", "U" });
            Array shavedmouldings3 = new Array(new object[] { "8", "d", "j", "p", "v", "B", "G", "L", "Q", "V" });
            Array shavedmouldings4 = new Array(new object[] { "9", "e", "k", "q", "w", "C", "H", "M", "R", "W" });
            Array shavedmouldings5 = new Array(new object[] { "a", "f", "l", "r", "x", "D", "I", "N", "S", "X" });
            // Top type sets for character 12. They have fourteen entries each and are disjoint,
            // are tested from toptype4 down, and leave 1 as the default when none matches.
            Array toptype2 = new Array(new object[] { "1", "b", "c", "d", "e", "f", "g", "h", "C", "D", "E", "F", "G", "H" });
            Array toptype3 = new Array(new object[] { "2", "i", "j", "k", "l", "m", "n", "o", "I", "J", "K", "L", "M", "N" });
            Array toptype4 = new Array(new object[] { "3", "p", "q", "r", "s", "t", "u", "v", "O", "P", "Q", "R", "S", "T" });
            // Battery levels 2 to 7 on character 12, from eight-entry disjoint sets, with a
            // default of 1. 'C' is in battery2, toptype2 and shavedbackwindow, so it decodes as
            // battery 2, top type 2 and shaved back window 1.
            Array battery2 = new Array(new object[] { "4", "b", "i", "p", "w", "C", "I", "O" });
            Array battery3 = new Array(new object[] { "5", "c", "j", "q", "x", "D", "J", "P" });
            Array battery4 = new Array(new object[] { "6", "d", "k", "r", "y", "E", "K", "Q" });
            Array battery5 = new Array(new object[] { "7", "e", "l", "s", "z", "F", "L", "R" });
            Array battery6 = new Array(new object[] { "8", "f", "m", "t", "A", "G", "M", "S" });
            Array battery7 = new Array(new object[] { "9", "g", "n", "u", "B", "H", "N", "T" });
            // Shaved back window flag on character 12. It has 28 entries, so it is scanned by its
            // own loop up to its own length.
            Array shavedbackwindow = new Array(new object[] { "a", "h", "o", "v", "w", "x", "y", "z", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T" });
            // Molded and shaved bumper flags on character 13. The two sets are disjoint and are
            // tested in one loop with else-if, so at most one of the two flags is decoded as 1.
            Array moldedbumper = new Array(new object[] { "6", "a", "e", "i", "m", "q", "u", "v", "y", "A", "C", "E", "G", "I", "K", "M", "O", "Q" });
            Array shavedbumper = new Array(new object[] { "7", "b", "f", "j", "n", "r", "w", "x", "z", "B", "D", "F", "H", "J", "L", "N", "P", "R" });
            // Shaved levels 1 and 2 for character 13, from two disjoint 18-entry sets; a character
            // in neither leaves 0.
            Array shavedone = new Array(new object[] { "8", "c", "g", "k", "o", "s", "u", "w", "y", "z", "C", "D", "G", "H", "K", "L", "O", "P" });
            Array shavedtwo = new Array(new object[] { "9", "d", "h", "l", "p", "t", "v", "x", "A", "B", "E", "F", "I", "J", "M", "N", "Q", "R" });
            // Suspension levels 1 to 4 and the flipper set, nine entries each and disjoint, also
            // on character 13. A flipper character sets the flipper flag and also suspension 4.
            // Tracing 'q' through every character-13 decoding gives molded bumper 1, shaved bumper
            // 0, shaved 0, flipper 1 and suspension 4.
            Array suspension1 = new Array(new object[] { "1", "a", "b", "c", "d", "y", "z", "A", "B" });
            Array suspension2 = new Array(new object[] { "2", "e", "f", "g", "h", "C", "D", "E", "F" });
            Array suspension3 = new Array(new object[] { "3", "i", "j", "k", "l", "G", "H", "I", "J" });
            Array suspension4 = new Array(new object[] { "4", "m", "n", "o", "p", "K", "L", "M", "N" });
            Array flipper = new Array(new object[] { "5", "q", "r", "s", "t", "O", "P", "Q", "R" });
            // Front light levels for character 15, from four disjoint ten-entry sets. They are
            // tested from frontlights4 down, and 0 is the result when none matches.
            Array frontlights1 = new Array(new object[] { "1", "a", "b", "c", "d", "e", "y", "z", "A", "B" });
            Array frontlights2 = new Array(new object[] { "2", "f", "g", "h", "i", "j", "C", "D", "E", "F" });
            Array frontlights3 = new Array(new object[] { "3", "k", "l", "m", "n", "o", "G", "H", "I", "J" });
            Array frontlights4 = new Array(new object[] { "4", "p", "q", "r", "s", "t", "K", "L", "M", "N" });
            // Back light levels on the same character 15, again from four disjoint ten-entry sets,
            // so front and back choices combine in one character. 'e' is in frontlights1 and in no
            // back light set.
            Array backlights1 = new Array(new object[] { "5", "a", "f", "k", "p", "u", "y", "C", "G", "K" });
            Array backlights2 = new Array(new object[] { "6", "b", "g", "l", "q", "v", "z", "D", "H", "L" });
            Array backlights3 = new Array(new object[] { "7", "c", "h", "m", "r", "w", "A", "E", "I", "M" });
            Array backlights4 = new Array(new object[] { "8", "d", "i", "n", "s", "x", "B", "F", "J", "N" });
            // Split bumper flag on character 15, with 25 entries. 'e' is in it, so 'e' decodes as
            // front lights 1, back lights 0 and split bumper 1.
            Array splitbumper = new Array(new object[] { "9", "e", "j", "o", "t", "u", "v", "w", "x", "y", "z", "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N" });
            // Per-corner sets read against characters 0 to 3, one character per corner in the
            // order of the key prefixes fl, fr, bl and br. Each set is an independent flag. 'M'
            // lies in all five sets and turns on every flag for its corner, '5' gives only the
            // cylinder and hose flags, and '1' is in none of them.
            Array cylinderupgrade = new Array(new object[] { "3", "4", "5", "6", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "v", "w", "x", "y", "z", "A", "B", "C", "D", "E", "F", "G", "J", "K", "L", "M" });
            Array hoseupgrade = new Array(new object[] { "5", "6", "j", "k", "l", "m", "n", "o", "B", "C", "D", "E", "F", "G", "L", "M" });
            Array fittingupgrade = new Array(new object[] { "7", "8", "d", "e", "j", "k", "p", "q", "r", "s", "v", "w", "x", "y", "B", "C", "D", "E", "H", "I", "J", "K", "L", "M" });
            Array springsupgrade = new Array(new object[] { "9", "a", "f", "g", "l", "m", "p", "q", "t", "u", "v", "w", "z", "A", "B", "C", "F", "G", "H", "I", "J", "K", "L", "M" });
            Array adexupgrade = new Array(new object[] { "b", "c", "h", "i", "n", "o", "r", "s", "t", "u", "x", "y", "z", "A", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M" });
            Array firstpump = new Array(new object[] { "1", "3", "5", "7", "9", "b", "d", "f", "h", "j", "l", "n", "p", "r", "t", "v", "x", "z", "B", "D", "F", "H", "J", "L" });
            // Membership in secondpump raises a corner's pump value for car 1. 'M' is in it and
            // '5' is not, so a front corner coded 'M' gets pump 2 while one coded '5' keeps 1.
            Array secondpump = new Array(new object[] { "2", "4", "6", "8", "a", "c", "e", "g", "i", "k", "m", "o", "q", "s", "u", "w", "y", "A", "C", "E", "G", "I", "K", "M" });
            // Wheel sets for character 14, seven entries each and disjoint. wheels1 to wheels6 are
            // tested together in one loop bounded by wheels6.length.
            Array wheels1 = new Array(new object[] { "1", "9", "f", "l", "r", "x", "D" });
            Array wheels2 = new Array(new object[] { "2", "a", "g", "m", "s", "y", "E" });
            Array wheels3 = new Array(new object[] { "3", "b", "h", "n", "t", "z", "F" });
            Array wheels4 = new Array(new object[] { "4", "c", "i", "o", "u", "A", "G" });
            Array wheels5 = new Array(new object[] { "5", "d", "j", "p", "v", "B", "H" });
            Array wheels6 = new Array(new object[] { "6", "e", "k", "q", "w", "C", "I" });
            Array wheels7 = new Array(new object[] { "7" });
            Array wheelszero = new Array(new object[] { "8" });
            // Sets for the ko value, also read from character 14. They have six entries each and
            // are disjoint, so a character picks a ko level from 1 to 6 or none. Because the ko
            // and wheel sets overlap, one character gives both values: 'f' yields ko 2 and wheels
            // 1.
            Array ko1 = new Array(new object[] { "9", "a", "b", "c", "d", "e" });
            Array ko2 = new Array(new object[] { "f", "g", "h", "i", "j", "k" });
            Array ko3 = new Array(new object[] { "l", "m", "n", "o", "p", "q" });
            Array ko4 = new Array(new object[] { "r", "s", "t", "u", "v", "w" });
            Array ko5 = new Array(new object[] { "x", "y", "z", "A", "B", "C" });
            Array ko6 = new Array(new object[] { "D", "E", "F", "G", "H", "I" });
            // The loop scans index by index, and at each index the six ko sets are tested from ko6
            // down. A match writes the level and sets i to 500, which ends the loop at its next
            // check; a miss writes 0 and moves on. The final value is the matching level or 0. For
            // 'f', ko2[0] is 'f', so the first pass writes 2 and stops.
            i = 0;
            for (; i < ko6.length; i++)
            {
                // Each test compares one-character strings, so case matters: 'd' is in ko1 and
                // decodes as ko 1, while 'D' is in ko6 and decodes as ko 6.
                if (upgrades[14].ToString() == ko6[i].ToString())
                {
                    // The key joins "c", number and the suffix, so car 1 writes "c1_ko". The same
                    // pattern names every Globals.upgrades and Globals.loaddata key in this
                    // method.
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 6;
                    i = 500;
                }
                else if (upgrades[14].ToString() == ko5[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 5;
                    i = 500;
                }
                else if (upgrades[14].ToString() == ko4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 4;
                    i = 500;
                }
                else if (upgrades[14].ToString() == ko3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 3;
                    i = 500;
                }
                else if (upgrades[14].ToString() == ko2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 2;
                    i = 500;
                }
                else if (upgrades[14].ToString() == ko1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 1;
                    i = 500;
                }
                else
                {
                    // This 0 is written on every index that does not match, so it works as the
                    // default. A later match overwrites it, and the jump to 500 keeps a match from
                    // being reset by the next pass.
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = 0;
                }
            }
            i = 0;
            // This is the same scan as the ko loop. For 'f', indexes 0 and 1 miss and write 0,
            // then wheels1[2] is 'f', so wheels becomes 1 and the loop ends.
            for (; i < wheels6.length; i++)
            {
                if (upgrades[14].ToString() == wheels6[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 6;
                    i = 500;
                }
                else if (upgrades[14].ToString() == wheels5[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 5;
                    i = 500;
                }
                else if (upgrades[14].ToString() == wheels4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 4;
                    i = 500;
                }
                else if (upgrades[14].ToString() == wheels3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 3;
                    i = 500;
                }
                else if (upgrades[14].ToString() == wheels2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 2;
                    i = 500;
                }
                else if (upgrades[14].ToString() == wheels1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 1;
                    i = 500;
                }
                else
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = 0;
                }
            }
            // The pump globals are set only when number equals 1. For any other car these four
            // globals keep whatever values they already had.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(number, 1))
            {
                // The defaults are front pumps 1 and back pumps 3. A corner character found in
                // secondpump raises a front value to 2 or a back value to 4.
                Globals.flpump = 1;
                Globals.frpump = 1;
                Globals.blpump = 3;
                Globals.brpump = 3;
                i = 0;
                // Each corner gets its own loop, reset with i = 0. Setting i to 5000 after a match
                // ends the loop because any value past the set's length fails the condition, the
                // same as the 500 used elsewhere.
                for (; i < secondpump.length; i++)
                {
                    if (upgrades[0].ToString() == secondpump[i].ToString())
                    {
                        Globals.flpump = 2;
                        i = 5000;
                    }
                }
                i = 0;
                for (; i < secondpump.length; i++)
                {
                    if (upgrades[1].ToString() == secondpump[i].ToString())
                    {
                        Globals.frpump = 2;
                        i = 5000;
                    }
                }
                i = 0;
                for (; i < secondpump.length; i++)
                {
                    if (upgrades[2].ToString() == secondpump[i].ToString())
                    {
                        Globals.blpump = 4;
                        i = 5000;
                    }
                }
                i = 0;
                for (; i < secondpump.length; i++)
                {
                    if (upgrades[3].ToString() == secondpump[i].ToString())
                    {
                        Globals.brpump = 4;
                        i = 5000;
                    }
                }
            }
            i = 0;

            // All four corner characters are tested against each set entry in the same pass. There
            // is no early exit, so every entry is visited. Because the entries within a set are
            // distinct, each corner matches at most once per set.
            while (i < cylinderupgrade.length)
            {
                if (upgrades[0].ToString() == cylinderupgrade[i].ToString())
                {
                    // Only a match writes. These per-corner keys get no 0 default here, so a
                    // corner whose character is absent from the set keeps whatever value its key
                    // already held in Globals.upgrades.
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_flcylinderupgrade")] = 1;
                }
                if (upgrades[1].ToString() == cylinderupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frcylinderupgrade")] = 1;
                }
                if (upgrades[2].ToString() == cylinderupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_blcylinderupgrade")] = 1;
                }
                if (upgrades[3].ToString() == cylinderupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_brcylinderupgrade")] = 1;
                }
                i++;
            }
            i = 0;

            // Hose flags use the same four-corner pass as the cylinder flags. For example, a
            // back-right character 'j' sets the back-right hose flag, while '3' sets no hose flag.
            while (i < hoseupgrade.length)
            {
                if (upgrades[0].ToString() == hoseupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_flhoseupgrade")] = 1;
                }
                if (upgrades[1].ToString() == hoseupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frhoseupgrade")] = 1;
                }
                if (upgrades[2].ToString() == hoseupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_blhoseupgrade")] = 1;
                }
                if (upgrades[3].ToString() == hoseupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_brhoseupgrade")] = 1;
                }
                i++;
            }
            i = 0;

            // Fitting flags use the same four-corner pass. '7' and '8' are fitting characters but
            // not hose characters, so they set this flag alone among the hose and fitting pair.
            while (i < fittingupgrade.length)
            {
                if (upgrades[0].ToString() == fittingupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_flfittingupgrade")] = 1;
                }
                if (upgrades[1].ToString() == fittingupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frfittingupgrade")] = 1;
                }
                if (upgrades[2].ToString() == fittingupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_blfittingupgrade")] = 1;
                }
                if (upgrades[3].ToString() == fittingupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_brfittingupgrade")] = 1;
                }
                i++;
            }
            i = 0;

            // Springs flags use the same four-corner pass. '9' and 'a' set only the springs flag
            // among the five corner sets.
            while (i < springsupgrade.length)
            {
                if (upgrades[0].ToString() == springsupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_flspringsupgrade")] = 1;
                }
                if (upgrades[1].ToString() == springsupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frspringsupgrade")] = 1;
                }
                if (upgrades[2].ToString() == springsupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_blspringsupgrade")] = 1;
                }
                if (upgrades[3].ToString() == springsupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_brspringsupgrade")] = 1;
                }
                i++;
            }
            i = 0;

            // adex flags, the last four-corner pass. 'b' and 'c' set the adex flag and no other
            // corner upgrade.
            while (i < adexupgrade.length)
            {
                if (upgrades[0].ToString() == adexupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fladexupgrade")] = 1;
                }
                if (upgrades[1].ToString() == adexupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fradexupgrade")] = 1;
                }
                if (upgrades[2].ToString() == adexupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bladexupgrade")] = 1;
                }
                if (upgrades[3].ToString() == adexupgrade[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bradexupgrade")] = 1;
                }
                i++;
            }
            // Top starts at 0 and is raised only when character 8 is in one of the six top sets.
            // The loop runs over top1.length because every top set has eight entries.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 0;
            i = 0;
            for (; i < top1.length; i++)
            {
                if (upgrades[8].ToString() == top1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 1;
                    i = 500;
                }
                else if (upgrades[8].ToString() == top2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 2;
                    i = 500;
                }
                else if (upgrades[8].ToString() == top3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 3;
                    i = 500;
                }
                else if (upgrades[8].ToString() == top4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 4;
                    i = 500;
                }
                else if (upgrades[8].ToString() == top5[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 5;
                    i = 500;
                }
                else if (upgrades[8].ToString() == top6[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 6;
                    i = 500;
                }
            }
            // Shaved jams has its own default and loop, so it is decoded independently of the top
            // level carried by the same character.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedjams")] = 0;
            i = 0;
            for (; i < shavedjams.length; i++)
            {
                if (upgrades[8].ToString() == shavedjams[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedjams")] = 1;
                    i = 500;
                }
            }
            // All three whitewall flags are cleared first because each loop below only ever writes
            // 1. Their sets do not overlap, so at most one ends up set.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_thickwhites")] = 0;
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fatwhites")] = 0;
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_vougue")] = 0;
            i = 0;
            for (; i < thickwhites.length; i++)
            {
                if (upgrades[8].ToString() == thickwhites[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_thickwhites")] = 1;
                    i = 500;
                }
            }
            i = 0;
            for (; i < fatwhites.length; i++)
            {
                if (upgrades[8].ToString() == fatwhites[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fatwhites")] = 1;
                    i = 500;
                }
            }
            i = 0;
            for (; i < vougue.length; i++)
            {
                if (upgrades[8].ToString() == vougue[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_vougue")] = 1;
                    i = 500;
                }
            }
            // Moulding defaults to 1, not 0, so a character-9 value in neither moulding set still
            // means moulding 1. moulding3 is tested before moulding2, but since the two sets are
            // disjoint the order does not change the result.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moulding")] = 1;
            i = 0;
            for (; i < moulding3.length; i++)
            {
                if (upgrades[9].ToString() == moulding3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moulding")] = 3;
                    i = 500;
                }
                else if (upgrades[9].ToString() == moulding2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moulding")] = 2;
                    i = 500;
                }
            }
            // Bumper kit defaults to 0 and is set to 1 or 2 from character 9, with both sets
            // scanned in one 18-step loop.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bumperkit")] = 0;
            i = 0;
            for (; i < bumperkit1.length; i++)
            {
                if (upgrades[9].ToString() == bumperkit1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bumperkit")] = 1;
                    i = 500;
                }
                else if (upgrades[9].ToString() == bumperkit2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bumperkit")] = 2;
                    i = 500;
                }
            }
            // Skirts default to 0 and become 1 or 2 from character 9, using the same one-loop scan
            // over the two 18-entry sets.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_skirts")] = 0;
            i = 0;
            for (; i < skirts1.length; i++)
            {
                if (upgrades[9].ToString() == skirts1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_skirts")] = 1;
                    i = 500;
                }
                else if (upgrades[9].ToString() == skirts2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_skirts")] = 2;
                    i = 500;
                }
            }
            // Exhaust defaults to 1 and becomes 2 only for exhaust2 characters, so the decoded
            // exhaust value is never 0.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_exhaust")] = 1;
            i = 0;
            for (; i < exhaust2.length; i++)
            {
                if (upgrades[9].ToString() == exhaust2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_exhaust")] = 2;
                    i = 500;
                }
            }
            // Interior defaults to 0. Character 10 is compared with each single-character set,
            // from interiorG, which gives 42, down to interiorone, which gives 1.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 0;
            i = 0;
            // interiori holds one element, so this loop runs once with i at 0. That is the only
            // valid index into the single-character sets, and the else-if chain does all the
            // choosing.
            for (; i < interiori.length; i++)
            {
                if (upgrades[10].ToString() == interiorG[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 42;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorF[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 41;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorE[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 40;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorD[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 39;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorC[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 38;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorB[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 37;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorA[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 36;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorz[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 35;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiory[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 34;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorx[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 33;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorw[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 32;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorv[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 31;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interioru[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 30;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiort[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 29;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiors[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 28;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorr[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 27;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorq[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 26;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorp[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 25;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interioro[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 24;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorn[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 23;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorm[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 22;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorl[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 21;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiork[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 20;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorj[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 19;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiori[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 18;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorh[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 17;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorg[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 16;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorf[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 15;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiore[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 14;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiord[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 13;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorc[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 12;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorb[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 11;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiora[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 10;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiornine[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 9;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interioreight[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 8;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorseven[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 7;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorsix[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 6;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorfive[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 5;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorfour[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 4;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorthree[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 3;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiortwo[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 2;
                    i = 500;
                }
                else if (upgrades[10].ToString() == interiorone[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = 1;
                    i = 500;
                }
            }
            // Grill defaults to 1 and is raised to 2 through 5 from character 11. The loop bound
            // grill5.length is shared by all four grill sets.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = 1;
            i = 0;
            for (; i < grill5.length; i++)
            {
                if (upgrades[11].ToString() == grill5[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = 5;
                    i = 500;
                }
                else if (upgrades[11].ToString() == grill4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = 4;
                    i = 500;
                }
                else if (upgrades[11].ToString() == grill3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = 3;
                    i = 500;
                }
                else if (upgrades[11].ToString() == grill2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = 2;
                    i = 500;
                }
            }
            // The molded grill flag is decoded separately from the grill level, so both can be set
            // by the same character.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedgrill")] = 0;
            i = 0;
            for (; i < moldedgrill.length; i++)
            {
                if (upgrades[11].ToString() == moldedgrill[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedgrill")] = 1;
                    i = 500;
                }
            }
            // Shaved mouldings default to 0. The loop is bounded by shavedmouldings1.length, which
            // all five sets share, and the sets are tested from level 5 down.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = 0;
            i = 0;
            for (; i < shavedmouldings1.length; i++)
            {
                if (upgrades[11].ToString() == shavedmouldings5[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = 5;
                    i = 500;
                }
                else if (upgrades[11].ToString() == shavedmouldings4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = 4;
                    i = 500;
                }
                else if (upgrades[11].ToString() == shavedmouldings3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = 3;
                    i = 500;
                }
                else if (upgrades[11].ToString() == shavedmouldings2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = 2;
                    i = 500;
                }
                else if (upgrades[11].ToString() == shavedmouldings1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = 1;
                    i = 500;
                }
            }
            // Battery defaults to 1 and is raised to 2 through 7 from character 12. battery2 is
            // tested first, but because the sets are disjoint the order does not affect the
            // result.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 1;
            i = 0;
            for (; i < battery2.length; i++)
            {
                if (upgrades[12].ToString() == battery2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 2;
                    i = 500;
                }
                else if (upgrades[12].ToString() == battery3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 3;
                    i = 500;
                }
                else if (upgrades[12].ToString() == battery4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 4;
                    i = 500;
                }
                else if (upgrades[12].ToString() == battery5[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 5;
                    i = 500;
                }
                else if (upgrades[12].ToString() == battery6[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 6;
                    i = 500;
                }
                else if (upgrades[12].ToString() == battery7[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_battery")] = 7;
                    i = 500;
                }
            }
            // Top type defaults to 1 and is raised to 2, 3 or 4 from character 12 within one
            // 14-step loop.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_toptype")] = 1;
            i = 0;
            for (; i < toptype4.length; i++)
            {
                if (upgrades[12].ToString() == toptype4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_toptype")] = 4;
                    i = 500;
                }
                else if (upgrades[12].ToString() == toptype3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_toptype")] = 3;
                    i = 500;
                }
                else if (upgrades[12].ToString() == toptype2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_toptype")] = 2;
                    i = 500;
                }
            }
            // Shaved back window defaults to 0 and becomes 1 for any character in its 28-entry
            // set.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbackwindow")] = 0;
            i = 0;
            for (; i < shavedbackwindow.length; i++)
            {
                if (upgrades[12].ToString() == shavedbackwindow[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbackwindow")] = 1;
                    i = 500;
                }
            }
            // Both bumper flags are cleared before the shared loop, because the loop sets at most
            // one of them and never writes a 0.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedbumper")] = 0;
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbumper")] = 0;
            i = 0;
            for (; i < moldedbumper.length; i++)
            {
                if (upgrades[13].ToString() == moldedbumper[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedbumper")] = 1;
                    i = 500;
                }
                else if (upgrades[13].ToString() == shavedbumper[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbumper")] = 1;
                    i = 500;
                }
            }
            // Shaved defaults to 0. shavedtwo is tested before shavedone, and a match yields 2 or
            // 1 respectively.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shaved")] = 0;
            i = 0;
            for (; i < shavedtwo.length; i++)
            {
                if (upgrades[13].ToString() == shavedtwo[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shaved")] = 2;
                    i = 500;
                }
                else if (upgrades[13].ToString() == shavedone[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shaved")] = 1;
                    i = 500;
                }
            }
            // Flipper and suspension are cleared together because the flipper branch writes both
            // keys.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_flipper")] = 0;
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = 0;
            i = 0;
            for (; i < flipper.length; i++)
            {
                if (upgrades[13].ToString() == flipper[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_flipper")] = 1;
                    // Assigning 500 here does not leave the block: the suspension write on the
                    // next line still runs, and the loop stops at its next condition check. A
                    // flipper character therefore gives suspension 4 as well as flipper 1.
                    i = 500;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = 4;
                }
                else if (upgrades[13].ToString() == suspension4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = 4;
                    i = 500;
                }
                else if (upgrades[13].ToString() == suspension3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = 3;
                    i = 500;
                }
                else if (upgrades[13].ToString() == suspension2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = 2;
                    i = 500;
                }
                else if (upgrades[13].ToString() == suspension1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = 1;
                    i = 500;
                }
            }
            // Copies the decoded suspension level into Globals.loaddata as a string, for example
            // "4" after a flipper character. The random block below never changes suspension, so
            // this copy still matches Globals.upgrades after it runs.
            Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")] = Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_suspension")].ToString();
            // Front lights default to 0. The loop bound frontlights1.length is shared by all four
            // sets, which are tested from level 4 down.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frontlights")] = 0;
            i = 0;
            for (; i < frontlights1.length; i++)
            {
                if (upgrades[15].ToString() == frontlights4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frontlights")] = 4;
                    i = 500;
                }
                else if (upgrades[15].ToString() == frontlights3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frontlights")] = 3;
                    i = 500;
                }
                else if (upgrades[15].ToString() == frontlights2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frontlights")] = 2;
                    i = 500;
                }
                else if (upgrades[15].ToString() == frontlights1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frontlights")] = 1;
                    i = 500;
                }
            }
            // Back lights default to 0 and are decoded from character 15 exactly like the front
            // lights, using their own four sets.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_backlights")] = 0;
            i = 0;
            for (; i < backlights1.length; i++)
            {
                if (upgrades[15].ToString() == backlights4[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_backlights")] = 4;
                    i = 500;
                }
                else if (upgrades[15].ToString() == backlights3[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_backlights")] = 3;
                    i = 500;
                }
                else if (upgrades[15].ToString() == backlights2[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_backlights")] = 2;
                    i = 500;
                }
                else if (upgrades[15].ToString() == backlights1[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_backlights")] = 1;
                    i = 500;
                }
            }
            // Split bumper defaults to 0 and becomes 1 for any character 15 found in its 25-entry
            // set.
            Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_splitbumper")] = 0;
            i = 0;
            for (; i < splitbumper.length; i++)
            {
                if (upgrades[15].ToString() == splitbumper[i].ToString())
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_splitbumper")] = 1;
                    i = 500;
                }
            }
            // tirestyle is assigned and read only inside the random block below.
            int tirestyle;
            // The random overrides run only for car 2, and only when the login data's challenge
            // entry is not "1". Because they come after decoding, they replace the decoded values;
            // in every other call the decoded values stand.
            if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1") && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(number, 2))
            {
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 6) || !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 1) || !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 2))
                {
                    // Car models 3 and 4 get a random top type. Random.Range with int arguments
                    // excludes the upper bound, so Range(1, 5) yields 1 to 4, which is the same
                    // range decoding produces.
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 3) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 4))
                    {
                        Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_toptype")] = UnityEngine.Random.Range(1, 5);
                    }
                    else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 3))
                    {
                        Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_toptype")] = UnityEngine.Random.Range(1, 3);
                    }
                }
                // Each draw excludes its upper bound: the back window and split bumper flags come
                // out 0 or 1, shaved comes out 0 to 2, and front and back lights come out 0 to 4.
                // These are the same ranges the decoding above can produce.
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbackwindow")] = UnityEngine.Random.Range(0, 2);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shaved")] = UnityEngine.Random.Range(0, 3);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_frontlights")] = UnityEngine.Random.Range(0, 5);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_backlights")] = UnityEngine.Random.Range(0, 5);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_splitbumper")] = UnityEngine.Random.Range(0, 2);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedbumper")] = UnityEngine.Random.Range(0, 2);
                // The shaved bumper is redrawn only when the molded bumper came out 0. When molded
                // is 1, shaved bumper keeps the value decoded from character 13.
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1))
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbumper")] = UnityEngine.Random.Range(0, 2);
                }
                // Molded grill is drawn as 0 or 1. Shaved mouldings are drawn from 0 to 5, which
                // covers the full decoded range.
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedgrill")] = UnityEngine.Random.Range(0, 2);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedmouldings")] = UnityEngine.Random.Range(0, 6);
                // The grill range depends on car model: model 6 draws 1 to 4, any model other than
                // 1 draws 1 to 3, and model 1 draws 1 or 2. Grill 5, which decoding can produce,
                // is never drawn.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 6))
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = UnityEngine.Random.Range(1, 5);
                }
                else if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 1))
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = UnityEngine.Random.Range(1, 4);
                }
                else
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_grill")] = UnityEngine.Random.Range(1, 3);
                }
                // Interior is drawn from 0 to 35, so the decoded values 36 to 42 for 'A' to 'G'
                // never come from the draw.
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_interior")] = UnityEngine.Random.Range(0, 36);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bumperkit")] = UnityEngine.Random.Range(0, 3);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_skirts")] = UnityEngine.Random.Range(0, 3);
                // Moulding is drawn as 1 or 2, never 3, and never below its decoded default of 1.
                // Bumper kit and skirts above are drawn from 0 to 2.
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moulding")] = UnityEngine.Random.Range(1, 3);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedjams")] = UnityEngine.Random.Range(0, 2);
                // ko and top are drawn from 0 to 6, matching their decoded ranges. Wheels are
                // drawn from 0 to 4, so the decoded levels 5 and 6 do not occur from the draw.
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_ko")] = UnityEngine.Random.Range(0, 7);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_wheels")] = UnityEngine.Random.Range(0, 5);
                Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = UnityEngine.Random.Range(0, 7);
                // For car model 2, a drawn top of 1, 2 or 5 is reset to 0, so that model ends with
                // top 0, 3, 4 or 6. Of the seven equally likely draws, four end as 0.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.loaddata[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_carmodel")], 2))
                {
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")], 1) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")], 5) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")], 2))
                    {
                        Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_top")] = 0;
                    }
                }
                // tirestyle picks 0 to 3. A value of 3 sets only vougue, 2 sets only fat whites
                // and 1 sets only thick whites. A value of 0 writes nothing, so the three flags
                // keep the values decoded from character 8.
                tirestyle = UnityEngine.Random.Range(0, 4);
                if (tirestyle == 3)
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_vougue")] = 1;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fatwhites")] = 0;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_thickwhites")] = 0;
                }
                else if (tirestyle == 2)
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_vougue")] = 0;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fatwhites")] = 1;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_thickwhites")] = 0;
                }
                else if (tirestyle == 1)
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_vougue")] = 0;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_fatwhites")] = 0;
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_thickwhites")] = 1;
                }
                // Runs after both bumper flags are final. If either flag is 1, bumper kit is
                // forced to 0, overriding its draw of 0 to 2.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_moldedbumper")], 1) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_shavedbumper")], 1))
                {
                    Globals.upgrades[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("c", number), "_bumperkit")] = 0;
                }
            }
        }
    }
