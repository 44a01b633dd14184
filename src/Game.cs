/*
 * Builds a random multi-level map in one shared static grid, draws it with a side panel of player
 * stats, and runs the menu loop that starts each game. Main picks a generator from
 * MainMenu.selection, then resets and runs Player. GenerateLevel grows rooms outward from a start
 * cell, level by level. GenerateCaveLevel carves connected caves with CellularAutomata and a flood
 * fill. Both then place a dragon on the top used level, scatter items kept apart by areaclear,
 * ring open cells with corridor code 12 and fill leftover space with three kinds of cave, while
 * drawlevel renders one level using Player's static position and setcoursorpositionfortext scrolls
 * a message area below the map.
 */
using System;

namespace DandD_text_game
{
    /// <summary>
    /// Static fields carry state between Main, the generators, drawlevel and the Player code, so
    /// each new Game still shares the map, the chances and the cursor row; the instance fields only
    /// tune one generation.
    /// </summary>
    class Game
    {
        /// <summary>
        /// Percent of item rolls that become potions. Rolls run from 0 to 100, so 50 means rolls 0
        /// to 49. GenerateLevel and GenerateCaveLevel may change it for one generation and then
        /// restore it.
        /// </summary>
        public static int potionchance = 50;
        /// <summary>
        /// Computed once, when the class is first used, from the starting potionchance, which gives
        /// 50; later changes to potionchance do not update it. The enemy band starts where the
        /// potion band ends, so with 50 and 50 the rolls 50 to 99 are enemies.
        /// </summary>
        public static int enemychance = 100 - potionchance;
        /// <summary>
        /// Keeps the inner menu loop of Main running; option 5 in Main clears it.
        /// </summary>
        public static bool menu = true;
        /// <summary>
        /// Keeps the outer loop of Main running; that loop shows the start message and resets the
        /// level range on each pass.
        /// </summary>
        public static bool startmessage = true;
        /// <summary>
        /// The centre of the grid in GenerateLevel. GenerateCaveLevel moves it to each level's
        /// stairs while building and sets it back to the centre at the end.
        /// </summary>
        public static int startpointx;
        public static int startpointz;
        /// <summary>
        /// When true, drawlevel paints empty interior cells through MainMenu.Writecoloured instead
        /// of the shaded floor glyph.
        /// </summary>
        public static bool trippy = false;
        /// <summary>
        /// The first row of the message area under the map. Messages wrap back here once the cursor
        /// passes consolemessageheightbottom minus the requested spacing.
        /// </summary>
        public static int consolemessageheighttop = 23;
        public static int consolemessageheightbottom = 45;
        /// <summary>
        /// A blank glyph on the gray background that Drawother uses, so an unrevealed trap looks
        /// like a plain room cell until Player.trapsvisible is set.
        /// </summary>
        public static string trapicon = " ";
        /// <summary>
        /// The same glyph that corridor code 12 uses. It is drawn dark gray unless
        /// Player.hiddenroomsvisible turns it yellow, so hidden rooms blend into the corridors.
        /// </summary>
        public static string hiddenroomicon = "▓";
        /// <summary>
        /// The row for the next message line. setcoursorpositionfortext advances it, and each
        /// generator sets it back to the top.
        /// </summary>
        public static int currenttextcursorposition = consolemessageheighttop;
        /// <summary>
        /// Counts every room cell that GenerateLevel places across all levels; the item loop
        /// derives its target from it.
        /// </summary>
        public int totalnumberofrooms = 0;

        //Chances to spawn stuff
        int npcchance = 5;
        /// <summary>
        /// Like npcchance and trapchance, this band only matters for rolls past the potion and
        /// enemy bands, in option 3 of GenerateLevel and option 4 of GenerateCaveLevel.
        /// </summary>
        int chestchance = 10;
        int trapchance = 25;

        /// <summary>
        /// Serves both as the margin for random item coordinates and as the half-width of the
        /// areaclear window, so items sit at least this far from the grid edge.
        /// </summary>
        public int itemseperation = 3; //items cant be closer than this distance

        /// <summary>
        /// The map, indexed [x, level, z]; drawlevel turns x into the screen row and z into the
        /// column. Levels 0 to maxlevels minus 2 are built, and the dragon is on the last of them.
        /// Codes are 0 empty, 1 start, 2 room, 3 potion, 4, 40 and 400 enemies, 5 and 6 a linked
        /// stairs pair, 7 dragon, 8 chest band, 9, 90 and 900 NPCs, 10 trap, 11 hidden room, 12
        /// corridor, 13 to 18 cave fill and outlines, and 20 a temporary cave marker.
        /// </summary>
        public static int[,,] array;

        /// <summary>
        /// Runs until option 5 is chosen. Each pass of the inner loop acts on the current
        /// MainMenu.selection. Options 1, 3 and 4 build a fresh Game and map before
        /// Player.Resetplayer and a new Player's Play, so the map is in place before play starts.
        /// </summary>
        public static void Main()
		{
			// The window and buffer sizing runs on Windows only. 85 columns fits the 85-character
			// separator line and the stat panel at column 63, and 45 rows matches
			// consolemessageheightbottom.
			if (OperatingSystem.IsWindows())
			{
				Console.SetWindowSize(85, 45);
				Console.BufferWidth = 85;
				Console.BufferHeight = 45;
			}

            MainMenu mm = new MainMenu();
            
			while (startmessage)
			{
				mm.startmessage();
				// Option 1 draws its level count from this 3 to 10 range. GenerateLevel overwrites
				// maxlevels with the drawn count, and these lines put the range back on each pass
				// of the outer loop.
				MainMenu.minlevels = 3;
				MainMenu.maxlevels = 10;
				menu = true;
				while (menu)
				{
					// Option 1 uses a random level count within the current range and the
					// room-and-corridor generator.
					if (MainMenu.selection == 1)
					{
						Console.Clear();
						Game l = new Game();
						l.GenerateLevel();
                        // Player state is reset after the map exists and before the new Player
                        // starts.
                        Player.Resetplayer();
						Player p = new Player();
						p.Play();
					}
					if (MainMenu.selection == 2)
					{
						mm.customdifficulty();
					}

					if (MainMenu.selection == 3)
					{
						Console.Clear();
						// With min and max both 52, the r.Next(52, 52) in GenerateLevel returns
						// 52. That gives levels 0 to 50, with the dragon on level 50. Option 3
						// also turns on the 20 and 40 chances and the NPC, chest, trap and
						// hidden-room placement inside GenerateLevel.
						MainMenu.minlevels = 52;
						MainMenu.maxlevels = 52;
						Game l = new Game();
						l.GenerateLevel();
                        Player.Resetplayer();
						Player p = new Player();
						p.Play();
					}

					if (MainMenu.selection == 4)
					{
						Console.Clear();
						// Option 4 sets the same 52 for the cave generator, which reads maxlevels
						// as set and does not draw from the range.
						MainMenu.minlevels = 52;
						MainMenu.maxlevels = 52;
						Game l = new Game();
						l.GenerateCaveLevel();
                        Player.Resetplayer();
						Player p = new Player();
						p.Play();
					}
					// Option 5 clears both loop flags, so Main returns.
					if (MainMenu.selection == 5)
					{
						menu = false;
						startmessage = false;
					}
				}
			}
        }


        /// <summary>
        /// Builds a room-and-corridor map into array. The steps run in this order because each
        /// reads what the previous one wrote: rooms and stairs, then the dragon, items, corridors
        /// around everything non-empty, hidden rooms inside corridors, and finally cave fill in
        /// whatever is still empty. It also writes the opening lines of the message area.
        /// </summary>
        public void GenerateLevel()
        {
            Random r = new Random();

            // Random.Next excludes its upper bound, so min 3 and max 10 yield 3 to 9 levels. For
            // 3, array has a y size of 3, levels 0 and 1 are built, and level 1 is the dragon
            // level. All later code reads this drawn value.
            MainMenu.maxlevels = r.Next(MainMenu.minlevels, MainMenu.maxlevels);
            // Integer halves; for a 20 by 30 grid the start would be x 10, z 15.
            startpointx = MainMenu.xmax / 2; startpointz = MainMenu.zmax / 2;

            // The level loops stop below maxlevels minus 1, so the last y slice of this array is
            // never built or drawn as a level.
            array = new int[MainMenu.xmax, MainMenu.maxlevels, MainMenu.zmax];

            for (int x = 0; x < MainMenu.xmax; x++)
            {
                for (int z = 0; z < MainMenu.zmax; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        array[x, y, z] = 0;
                    }
                }
            }

            //Generate rooms (2)
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            {
                // Level 0 is seeded with the start cell at the centre. Each higher level is seeded
                // by the code 6 that the previous level's last room wrote at the same x,z.
                if (y == 0) { array[startpointx, 0, startpointz] = 1; } 

                // Random.Next excludes maxrooms, and odd draws are redrawn; for example, minrooms
                // 4 and maxrooms 9 give 4, 6 or 8 rooms.
                int numberofrooms = r.Next(MainMenu.minrooms, MainMenu.maxrooms);
                while (IsOdd(numberofrooms)) { numberofrooms = r.Next(MainMenu.minrooms, MainMenu.maxrooms); }; //Number of rooms must be +ve even number          

                // This y is the level the dragon loop below searches. It gets one room, grown next
                // to the 6 from the level under it, so that single code 2 cell is where the dragon
                // lands.
                if (y == MainMenu.maxlevels - 2) { numberofrooms = 1; } //lvl below dragon boss lvl

                // i only advances when a room is placed, so the loop keeps drawing positions until
                // enough cells pass the test. Positions stay one cell inside the edge, which keeps
                // the neighbour reads below in bounds.
                for (int i = 0; i < numberofrooms;)
                {
                    int newx = r.Next(1, MainMenu.xmax - 1); int newz = r.Next(1, MainMenu.zmax - 1);
                    if (array[newx, y, newz] == 0)
                    {
                        // A cell joins when one orthogonal neighbour is already filled and the two
                        // diagonal cells on the opposite side are still empty. Example: if the
                        // cell on the +x side is filled, the cells at x-1,z-1 and x-1,z+1 must be
                        // 0. Every new room therefore touches an existing cell, and the corners on
                        // its far side stay open.
                        if ((array[newx + 1, y, newz] != 0 && array[newx - 1, y, newz - 1] == 0 && array[newx - 1, y, newz + 1] == 0)
                            || (array[newx - 1, y, newz] != 0 && array[newx + 1, y, newz - 1] == 0 && array[newx + 1, y, newz + 1] == 0)
                            || (array[newx, y, newz + 1] != 0 && array[newx + 1, y, newz - 1] == 0 && array[newx - 1, y, newz - 1] == 0)
                            || (array[newx, y, newz - 1] != 0 && array[newx + 1, y, newz + 1] == 0 && array[newx - 1, y, newz + 1] == 0))
                                    {
                                        array[newx, y, newz] = 2; i++; totalnumberofrooms++;
                                        // When the level's quota is met below the dragon level,
                                        // the last room becomes code 5 and the same x,z on the
                                        // next level becomes 6. That 6 seeds the next level's
                                        // growth and links the two levels.
                                        if (i == numberofrooms && y < MainMenu.maxlevels - 2)
                                        {
                                            array[newx, y, newz] = 5; //last room placed has stairs down
                                            array[newx, y + 1, newz] = 6;      //stairs up diagonal to this one
                                        }
                                    }
                    }
                }
            }

            //Setup icons
            currenttextcursorposition = consolemessageheighttop;
            // Opens the message area with a separator one row above consolemessageheighttop. Each
            // write here first places the cursor at currenttextcursorposition and then advances
            // it, so the text lands on the old row.
            Console.SetCursorPosition(0, currenttextcursorposition - 1);
            setcoursorpositionfortext(1);
            Console.WriteLine("─────────────────────────────────────────────────────────────────────────────────────");
            Console.SetCursorPosition(0, currenttextcursorposition);
            setcoursorpositionfortext(1);
            Console.WriteLine("Kill the dragon on the top floor to win.");

            //Dragon spawn
            bool dragonplaced = false;
            // Picks random cells on the top used level until one is a plain room. That level has
            // only one room, so the loop ends on it.
            while (!dragonplaced)
            {
                int newx = r.Next(1, MainMenu.xmax - 1); int newz = r.Next(1, MainMenu.zmax - 1);
                int newy = MainMenu.maxlevels - 2;
                if (array[newx, newy, newz] == 2)
                {
                    array[newx, newy, newz] = 7;
                    dragonplaced = true;
                }
            }

            // Saves the shared chances so that option 3's values apply only to this generation;
            // they are restored once items are placed.
            int oldpotionchance = potionchance; int oldenemychance = enemychance;
            if (MainMenu.selection == 3)
            {
                potionchance = 20;
                enemychance = 40;
            }

            //Fill roomns with items
            int items = 0;
            int potions = 0;
            int enemies = 0;
            int failedattempts = 0;
            // Aims for the room count minus maxlevels item tries, and stops after 100000 misses so
            // a crowded map cannot stall the loop. A miss is a cell that is not a plain room or
            // that fails areaclear.
            while (items < totalnumberofrooms - MainMenu.maxlevels && failedattempts < 100000)
            {
                // Coordinates stay itemseperation away from each edge, which also keeps the
                // areaclear window inside the array.
                int newx = r.Next(itemseperation, MainMenu.xmax - itemseperation); int newz = r.Next(itemseperation, MainMenu.zmax - itemseperation);
                int newy = r.Next(0, MainMenu.maxlevels - 1);
                if (array[newx, newy, newz] == 2 && areaclear(itemseperation, newx, newy, newz))
                {
                    // A roll of 0 to 100 picks the band. With option 3's 20 and 40: 0 to 19 is a
                    // potion, 20 to 59 an enemy, 60 to 64 an NPC, 65 to 74 code 8, 75 to 99 a
                    // trap, and 100 leaves code 2. With the defaults of 50 and 50: 0 to 49 is a
                    // potion, 50 to 99 an enemy, and 100 leaves a plain room.
                    int roomroll = r.Next(0, 101);
                    if (roomroll < potionchance) { array[newx, newy, newz] = 3; potions++; }
                    if (roomroll >= potionchance && roomroll < enemychance + potionchance)
                    {
                        // enemytype runs 0 to 99: 0 to 50 gives code 4 (51 values), 51 to 74 gives
                        // 40, and 75 to 99 gives 400.
                        int enemytype = r.Next(0, 100);
                        if (enemytype <= 50) { array[newx, newy, newz] = 4; }
                        if (enemytype > 50 && enemytype < 75) { array[newx, newy, newz] = 40; }
                        if (enemytype >= 75) { array[newx, newy, newz] = 400; }

                        enemies++;
                    }
                    if (roomroll >= enemychance + potionchance)
                    {                     
                        // Outside option 3, rolls past the enemy band leave the room as code 2.
                        if (MainMenu.selection == 3) //Difficulty character so put everything else in
                        {
                            if (roomroll >= enemychance + potionchance && roomroll < enemychance + potionchance + npcchance)
                            {
                                // npctype runs 0 to 99: 0 to 33 gives 9, 34 to 66 gives 90, and 67
                                // to 99 gives 900.
                                int npctype = r.Next(0, 100);
                                if (npctype <= 33) { array[newx, newy, newz] = 9; }
                                if (npctype > 33 && npctype <= 66) { array[newx, newy, newz] = 90; }
                                if (npctype > 66) { array[newx, newy, newz] = 900; }
                            }
                            if (roomroll >= enemychance + potionchance + npcchance
                                && roomroll < enemychance + potionchance + npcchance + chestchance)
                            {
                                array[newx, newy, newz] = 8;
                            }

                            if (roomroll >= enemychance + potionchance + npcchance + chestchance
                                && roomroll < enemychance + potionchance + npcchance + chestchance + trapchance)
                            {
                                array[newx, newy, newz] = 10;
                            }

                            if (roomroll >= enemychance + potionchance + npcchance + chestchance + trapchance)
                            {
                                array[newx, newy, newz] = 2;
                            }
                        }
                        else
                        {
                            array[newx, newy, newz] = 2;
                        }
                    }
                    // Counted even when the room stays code 2, so the target is a number of
                    // accepted tries rather than a number of placed items.
                    items++;
                }
                else { failedattempts++; }
            }
            // Puts back the shared chances saved before the item loop.
            potionchance = oldpotionchance; enemychance = oldenemychance;


            //Fill the rest with corridors
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        // Each empty cell orthogonally next to anything other than empty or
                        // corridor becomes corridor, so every room, item and stairs cell gets a
                        // one-cell ring of code 12. Neighbours that are already 12 do not count,
                        // so corridors set earlier in this sweep do not spread further.
                        if (array[x, y, z] == 0)
                        {
                            if ((array[x + 1, y, z] != 0 && array[x + 1, y, z] != 12) || (array[x - 1, y, z] != 0 && array[x - 1, y, z] != 12) || (array[x, y, z + 1] != 0 && array[x, y, z + 1] != 12) || (array[x, y, z - 1] != 0 && array[x, y, z - 1] != 12))
                            {
                                array[x, y, z] = 12;
                            }
                        }
                    }
                }
            }

            //Add hidden rooms
            if (MainMenu.selection == 3)
            {
                // In option 3, turns maxlevels random corridor cells into hidden rooms. The loop
                // runs until that many are found, and a converted cell is no longer 12, so it
                // cannot be counted twice.
                int hiddenrooms = 0;
                while (hiddenrooms < MainMenu.maxlevels)
                {
                    int newx = r.Next(itemseperation, MainMenu.xmax - itemseperation); int newz = r.Next(itemseperation, MainMenu.zmax - itemseperation);
                    int newy = r.Next(0, MainMenu.maxlevels - 1);
                    if (array[newx, newy, newz] == 12) { array[newx, newy, newz] = 11; hiddenrooms++; }
                }
            }

            //Caves
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            { CellularAutomata(y, 14, 0); } //Cellular automota the cave rooms

            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 14)
                        { //Place around caves
                            if ((array[x + 1, y, z] != 13 && array[x + 1, y, z] != 14) || (array[x - 1, y, z] != 13 && array[x - 1, y, z] != 14) || (array[x, y, z + 1] != 13 && array[x, y, z + 1] != 14) || (array[x, y, z - 1] != 13 && array[x, y, z - 1] != 14))
                            {
                                array[x, y, z] = 13;
                            }
                        }
                    }
                }
            }


            //Small Caves
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        // Each cell still empty after rooms and corridors has an even chance to
                        // start as small-cave fill 15. The outer ring is skipped, so it stays 0
                        // and is drawn as the frame.
                        if (array[x, y, z] == 0)
                        {
                            if (r.Next(0, 100) < 50) { array[x, y, z] = 15; }
                        }
                    }
                }
            }
            // Smooths the noise on each used level into blobs. Any non-15 cell, corridors and
            // rooms included, becomes 15 if more than five of its eight neighbours are 15.
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            { CellularAutomata(y, 15, 0); } //Cellular automota the cave rooms
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        // Marks as 16 each 15 cell that orthogonally touches anything other than
                        // 15 or 16. This gives each blob a ▓ outline on gray while its inside
                        // stays plain green.
                        if (array[x, y, z] == 15)
                        { //Place around caves
                            if ((array[x + 1, y, z] != 15 && array[x + 1, y, z] != 16) || (array[x - 1, y, z] != 15 && array[x - 1, y, z] != 16) || (array[x, y, z + 1] != 15 && array[x, y, z + 1] != 16) || (array[x, y, z - 1] != 15 && array[x, y, z - 1] != 16))
                            {
                                array[x, y, z] = 16;
                            }
                        }
                    }
                }
            }

            //medium caves
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        // Medium caves repeat the same three steps with codes 17 and 18, only on
                        // cells still 0, so they fill the space the small caves left.
                        if (array[x, y, z] == 0)
                        {
                            if (r.Next(0, 100) < 50) { array[x, y, z] = 17; }
                        }
                    }
                }
            }
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            { CellularAutomata(y, 17, 0); } //Cellular automota the cave rooms
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 17)
                        { //Place around caves
                            if ((array[x + 1, y, z] != 17 && array[x + 1, y, z] != 18) || (array[x - 1, y, z] != 17 && array[x - 1, y, z] != 18) || (array[x, y, z + 1] != 17 && array[x, y, z + 1] != 18) || (array[x, y, z - 1] != 17 && array[x, y, z - 1] != 18))
                            {
                                array[x, y, z] = 18;
                            }
                        }
                    }
                }
            }


            // The cursor is placed, then advanced by two, leaving a blank row after the
            // instructions.
            Console.SetCursorPosition(0, currenttextcursorposition);
            setcoursorpositionfortext(2);
            Console.WriteLine("Enter w(north), s(south), a(left) or d(right) to move, enter f or space to use items or enter h for help.");
        }

        /// <summary>
        /// Returns false if any cell in a square window on level y holds code 3, 4, 1 or 6. The
        /// window runs from x minus space to x plus space minus 1, and the same for z; with space 3
        /// and x 10 it covers x 7 to 12. Callers keep x and z at least space from the edges, which
        /// keeps the window in bounds.
        /// </summary>
        public bool areaclear(int space, int x, int y, int z)
        {
            int blocked = 0;
            for (int xend = x + space, zend = z + space, checkx = x - space; checkx < xend; checkx++)
            {
                for (int checkz = z - space; checkz < zend; checkz++)
                {
                    if (array[checkx, y, checkz] == 3 || array[checkx, y, checkz] == 4 || array[checkx, y, checkz] == 1 || array[checkx, y, checkz] == 6)
                    {
                        blocked++;
                    }
                }
            }
            // A single blocking cell is enough to reject the spot.
            if (blocked > 0) { return false; }
            else { return true; }
        }

        /// <summary>
        /// C#'s % keeps the sign of the left operand, so -3 % 2 is -1, which is not 0; negative odd
        /// numbers also count as odd.
        /// </summary>
        public static bool IsOdd(int value) //funtion to determine odd numbers
        {
            return value % 2 == 0 ? false : true;
        }

        /// <summary>
        /// Reserves spacing rows in the message area by advancing the row for the next message.
        /// Once that row passes consolemessageheightbottom minus spacing, it clears the screen,
        /// restarts at consolemessageheighttop, and redraws the separator and the map. Example: at
        /// row 43 with spacing 2 the row becomes 45, which is past 43, so the screen is wiped.
        /// </summary>
        public static void setcoursorpositionfortext(int spacing)
        {
            currenttextcursorposition += spacing;
            if (currenttextcursorposition > consolemessageheightbottom - spacing)
            {
                currenttextcursorposition = consolemessageheighttop;

                //Clear
                Console.Clear();
                Console.SetCursorPosition(0, currenttextcursorposition - 1);
                // With top 23 and bottom 45, this nested call only moves the row to 24, so it
                // cannot wrap again.
                setcoursorpositionfortext(1);
                Console.WriteLine("─────────────────────────────────────────────────────────────────────────────────────");
                // drawlevel ends by moving the cursor to currenttextcursorposition, so the
                // caller's next write lands in the fresh message area.
                drawlevel();
            }
        }

        /// <summary>
        /// Renders level Player.positiony, then the stat panel at column 63. Each map row x begins
        /// with WriteLine(" "), so it appears on console row x plus 1. Every cell resets the
        /// colours after writing, so one cell's colour does not carry into the next.
        /// </summary>
        public static void drawlevel()
        {
            clearlevel();

            Console.SetCursorPosition(0, 0);
            for (int x = 0; x < MainMenu.xmax; x++)
            {
                Console.WriteLine(" ");
                for (int z = 0; z < MainMenu.zmax; z++)
                {
                    // Reads only the level the player is on; other levels are never shown.
                    switch (array[x, Player.positiony, z])
                    {
                        // Code 0 is drawn by position: the outer ring becomes the double-line
                        // frame and interior cells become shaded floor. Both generators leave the
                        // outer ring at 0, so the frame always appears.
                        case 0:
                            if (x == 0)
                            {
                                if (z != 0 && z != MainMenu.zmax - 1)
                                {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("═");
                                    Console.ResetColor();
                                }
				if (z == 0) {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("╔");
                                    Console.ResetColor();
                                }
                                if (z == MainMenu.zmax - 1) {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("╗");
                                    Console.ResetColor();
                                }
			    }
			    if (x == MainMenu.xmax - 1)
			    {
                                if (z != 0 && z != MainMenu.zmax - 1)
                                {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("═");
                                    Console.ResetColor();
                                }
                                if (z == 0) {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("╚");
                                    Console.ResetColor();
                                }
                                if (z == MainMenu.zmax - 1) {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("╝");
                                    Console.ResetColor();
                                }
                            }
                            if (x != 0 && x != MainMenu.xmax - 1)
                            {
                                if (z != 0 && z != MainMenu.zmax - 1)
                                {
				    // Writecoloured is passed a single space, so trippy mode draws no floor glyph
				    // at all.
				    if (trippy == true) { MainMenu.Writecoloured(" ", 1, true); }
                                    else
                                    {
                                        // On the dragon level, which is level maxlevels minus 2,
                                        // the floor is red on gray.
                                        if (Player.positiony >= MainMenu.maxlevels - 2)
                                        {
                                            Console.ForegroundColor = ConsoleColor.Red;
                                            Drawother("░");
                                            Console.ResetColor();
                                        }
                                        else
                                        {
                                            Console.ForegroundColor = ConsoleColor.DarkGray;
                                            Console.Write("░");
                                            Console.ResetColor();
                                        }
                                    }
                                }
                                if (z == 0) {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("║");
                                    Console.ResetColor();
                                }
                                if (z == MainMenu.zmax - 1) {
                                    Console.ForegroundColor = ConsoleColor.DarkYellow;
                                    Console.Write("║");
                                    Console.ResetColor();
                                }
                            }
                            break;
                        case 1:
                            // In each case, the player glyph replaces the cell's own glyph when
                            // the player stands there, on a background colour picked per code.
                            // Drawplayer colours the glyph itself by health.
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Gray; Drawplayer(); }
                            else { Drawother(" "); }
                            break;
                        case 2:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Gray; Drawplayer(); }
                            else { Drawother(" "); }
                            break;
                        case 3:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Magenta; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Magenta; Drawother("¡"); }
                            break;
                        case 4:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkGreen; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkGreen; Console.BackgroundColor = ConsoleColor.Gray; Console.Write('l'); Console.ResetColor(); }
                            break;
                        case 40:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Red; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Red; Console.BackgroundColor = ConsoleColor.Gray; Console.Write('*'); Console.ResetColor(); }
                            break;
                        case 400:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Black; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Black; Console.BackgroundColor = ConsoleColor.Gray; Console.Write('^'); Console.ResetColor(); }
                            break;
                        case 5:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkYellow; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Yellow; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("↑"); Console.ResetColor(); }
                            break;
                        case 6:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkYellow; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkYellow; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("↓"); Console.ResetColor(); }
                            break;
                        case 7:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkRed; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkRed; Drawother("§"); }
                            break;
                        case 8:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Yellow; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Yellow; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("♦"); Console.ResetColor(); }
                            break;
                        case 9:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkBlue; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkBlue; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("☺"); Console.ResetColor(); }
                            break;
                        case 90:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Cyan; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Cyan; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("♀"); Console.ResetColor(); }
                            break;
                        case 900:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkYellow; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkYellow; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("↔"); Console.ResetColor(); }
                            break;
                        case 10:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Red; Drawplayer(); }
                            else
                            {
                                Console.ForegroundColor = ConsoleColor.DarkGray;

                                // Traps show trapicon until Player.trapsvisible is set, then an x.
                                if (Player.trapsvisible == false)
                                {
                                    Drawother(trapicon);
                                }
                                if (Player.trapsvisible == true)
                                {
                                    Drawother("x");
                                }
                            }
                            break;
                        case 11:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Yellow; Drawplayer(); }
                            else
                            {
                                Console.ForegroundColor = ConsoleColor.DarkGray;

                                // Revealed hidden rooms switch from dark gray to yellow; the glyph
                                // stays the same.
                                if (Player.hiddenroomsvisible == true) { Console.ForegroundColor = ConsoleColor.Yellow; }
                                Console.Write(hiddenroomicon);
                                Console.ResetColor();
                            }
                            break;
                        case 12:
                            // Corridor cells are always drawn as dark gray ▓, with no player
                            // check.
                            Console.ForegroundColor = ConsoleColor.DarkGray; Console.Write("▓"); Console.ResetColor();
                            break;
                        case 13:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkBlue; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkBlue; Console.BackgroundColor = ConsoleColor.Blue; Console.Write("▓"); Console.ResetColor(); }
                            break;
                        case 14:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkBlue; Drawplayer(); }
                            else { Console.BackgroundColor = ConsoleColor.DarkBlue; Console.Write(" "); Console.ResetColor(); }
                            break;
                        case 16:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkGreen; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkGreen; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("▓"); Console.ResetColor(); }
                            break;
                        case 15:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkGreen; Drawplayer(); }
                            else { Console.BackgroundColor = ConsoleColor.DarkGreen; Console.Write(" "); Console.ResetColor(); }
                            break;
                        case 18:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkYellow; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.DarkYellow; Console.BackgroundColor = ConsoleColor.Gray; Console.Write("▓"); Console.ResetColor(); }
                            break;
                        case 17:
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.DarkYellow; Drawplayer(); }
                            else { Console.BackgroundColor = ConsoleColor.DarkYellow; Console.Write(" "); Console.ResetColor(); }
                            break;
                        default:
                            // Codes without a case of their own show as a red ? on gray.
                            if (x == Player.positionx && z == Player.positionz) { Console.BackgroundColor = ConsoleColor.Red; Drawplayer(); }
                            else { Console.ForegroundColor = ConsoleColor.Red; Drawother("?"); }
                            break;
                    }
                }
            }

            //Player information
            Console.SetCursorPosition(63, 1);
            // Labels are first written padded with spaces to blank out longer text left from the
            // last draw, and then rewritten with their values at the same positions.
            colourhealthandstamina(Player.health);      
	    Console.WriteLine("Health:             ");  Console.SetCursorPosition(63, 3); colourhealthandstamina(Player.stamina);  Console.Write("Stamina:            "); Console.SetCursorPosition(63, 5); colourhealthandstamina(Player.wisdom);  Console.Write("Wisdom:     ");

            Console.SetCursorPosition(63, 10); colourhealthandstamina(Player.health);    Console.WriteLine("Health potions:     "); Console.SetCursorPosition(63, 12); colourhealthandstamina(Player.stamina);  Console.Write("Health potions:     "); 
      				
			//fill info texts
         	Console.SetCursorPosition(63, 1); colourhealthandstamina(Player.health); Console.WriteLine($"Health: {Player.health}/{Player.maxhealth}");
            // Row 2 shows the poisoned tag, or ten spaces that erase it.
            if (Player.ispoisoned) { Console.SetCursorPosition(63, 2); Console.ForegroundColor = ConsoleColor.Red; Console.Write("(Poisoned)"); Console.ResetColor(); }
            if (Player.ispoisoned == false) { Console.SetCursorPosition(63, 2); Console.ForegroundColor = ConsoleColor.Red; Console.Write("          "); Console.ResetColor(); }
			
            // Stamina, like health, takes its colour from the thresholds in
            // colourhealthandstamina.
            Console.SetCursorPosition(63, 3); colourhealthandstamina(Player.stamina); Console.Write($"Stamina: {Player.stamina}/{Player.maxstamina}");
			
			Console.ResetColor();
			Console.SetCursorPosition(63, 5); colourhealthandstamina(Player.wisdom);  Console.Write($"Wisdom: {Player.wisdom}"); Console.ResetColor();

            // Potion counts are always gray, whatever their value.
            Console.ForegroundColor = ConsoleColor.Gray; Console.SetCursorPosition(63, 10);  Console.Write($"Health potions: {Player.healthPotionAmount}");
            Console.ForegroundColor = ConsoleColor.Gray; Console.SetCursorPosition(63, 12); Console.Write($"Stamina potions: {Player.staminaPotionAmount}");

            // Defence, attack and gold are shown only in options 3 and 4.
            if (MainMenu.selection == 3 || MainMenu.selection == 4)
            {
                Console.SetCursorPosition(63, 15); Console.Write("Defence:      ");
                Console.SetCursorPosition(63, 17); Console.Write("Attack:      ");
                Console.SetCursorPosition(63, 19); Console.Write("Gold:      ");
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.SetCursorPosition(63, 15); Console.Write($"Defence: {Player.defense}");
                Console.SetCursorPosition(63, 17); Console.Write($"Attack: {Player.attack}");
                Console.ForegroundColor = ConsoleColor.DarkYellow;
                Console.SetCursorPosition(63, 19); Console.Write($"Gold: {Player.gold}");
            }

			Console.SetCursorPosition(63, 8); Console.ForegroundColor = ConsoleColor.Gray;
			// Shows the level as positiony out of maxlevels minus 2, which is the index of the
			// dragon level.
			Console.Write($"Level: {Player.positiony}/{MainMenu.maxlevels - 2}");
			Console.ResetColor();
			// Returns the cursor to the message area, so text written after a redraw appears below
			// the map.
			Console.SetCursorPosition(0, currenttextcursorposition);
        }

        /// <summary>
        /// Above 66 is green, 34 to 66 yellow, and 33 and below red. The three ranges cover every
        /// int, so exactly one colour is set. Health, stamina and wisdom all use it.
        /// </summary>
        public static void colourhealthandstamina(int i)
        {
            if (i > 66) { Console.ForegroundColor = ConsoleColor.Green; }
            if (i > 33 && i <= 66) { Console.ForegroundColor = ConsoleColor.Yellow; }
            if (i <= 33) { Console.ForegroundColor = ConsoleColor.Red; }
        }

        /// <summary>
        /// Writes a single space at the start of each of the first xmax rows before the map is
        /// drawn over them.
        /// </summary>
        public static void clearlevel()
        {
            Console.SetCursorPosition(0, 0);
            for (int x = 0; x < MainMenu.xmax; x++)
            { Console.WriteLine(" "); }
        }

        /// <summary>
        /// Uses the same thresholds as colourhealthandstamina, but dark green for the top range.
        /// The background the caller set stays on until the reset after the glyph.
        /// </summary>
        public static void Drawplayer()
        {
            if (Player.health > 66) { Console.ForegroundColor = ConsoleColor.DarkGreen; }
            if (Player.health > 33 && Player.health <= 66) { Console.ForegroundColor = ConsoleColor.Yellow; }
            if (Player.health <= 33) { Console.ForegroundColor = ConsoleColor.Red; }
            Console.Write("☻");
            Console.ResetColor();
        }

        /// <summary>
        /// ResetColor clears the foreground as well, so callers set the foreground first and it
        /// applies only to this one glyph.
        /// </summary>
        public static void Drawother(string a)
        {
            Console.BackgroundColor = ConsoleColor.Gray;
            Console.Write(a);
            Console.ResetColor();
        }

		/// <summary>
		/// Builds a cave map level by level: random fill, smoothing, then a flood fill from the
		/// arrival point that drops every cave not connected to it. The stairs cell chosen on each
		/// level becomes the next level's arrival point. Corridors, the dragon, items with the
		/// option 4 bands, hidden rooms and decorative caves follow as in GenerateLevel.
		/// MainMenu.maxlevels is used as set, without a random draw.
		/// </summary>
		public void GenerateCaveLevel() {
            array = new int[MainMenu.xmax, MainMenu.maxlevels, MainMenu.zmax];

            Random r = new Random();
            startpointx = MainMenu.xmax / 2; startpointz = MainMenu.zmax / 2;

            for (int x = 0; x < MainMenu.xmax; x++)
            {
                for (int z = 0; z < MainMenu.zmax; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        array[x, y, z] = 0;
                    }
                }
            }

            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            {

                // Rings the arrival point with code 1; above level 0 that point is the previous
                // level's stairs position. The smoothing below only clears cells of code 2, so
                // while these stay 1 they remain open and keep the arrival point connected for the
                // flood fill.
                array[startpointx - 1, y, startpointz] = 1;
                array[startpointx + 1, y, startpointz] = 1;
                array[startpointx, y, startpointz - 1] = 1;
                array[startpointx, y, startpointz + 1] = 1;
                array[startpointx - 1, y, startpointz - 1] = 1;
                array[startpointx + 1, y, startpointz + 1] = 1;
                array[startpointx - 1, y, startpointz + 1] = 1;
                array[startpointx + 1, y, startpointz - 1] = 1;

                for (int x = 1; x < MainMenu.xmax - 1; x++)
                {
                    for (int z = 1; z < MainMenu.zmax - 1; z++)
                    {
                        if (array[x, y, z] == 0)
                        {
                            // 55 percent of the empty interior cells start as cave 2 before
                            // smoothing.
                            if (r.Next(0, 100) < 55) { array[x, y, z] = 2; }
                        }
                    }
                }

                //Cellular automota
                CellularAutomata(y, 2, 0); //First number is the level, the second is what to make the cave, the final number is what it turns if too sparse.

                // Marks the arrival point as flood seed 20. Above level 0 it becomes 6 instead, at
                // the x,z of the previous level's code 5.
                array[startpointx, y, startpointz] = 20; //player spawn point
                if (y > 0) { array[startpointx, y, startpointz] = 6; } //up stairs

                // Ten flood sweeps: each non-empty cell orthogonally next to 20 or 6 becomes 20.
                // Sweeps run in increasing x and z, so the fill travels far toward higher x and z
                // in one sweep but only one cell per sweep toward lower x or z.
                for (int i = 0; i < 10; i++)
                {
                    for (int x = 1; x < MainMenu.xmax - 1; x++)
                    {
                        for (int z = 1; z < MainMenu.zmax - 1; z++)
                        {
                            if (array[x, y, z] != 0)
                            {
                                if (array[x + 1, y, z] == 20 || array[x - 1, y, z] == 20 || array[x, y, z + 1] == 20 || array[x, y, z - 1] == 20
                                    || array[x + 1, y, z] == 6 || array[x - 1, y, z] == 6 || array[x, y, z + 1] == 6 || array[x, y, z - 1] == 6)
                                {
                                    // A 6 next to another 6 or to a 20 keeps its code.
                                    if (array[x, y, z] != 6) { array[x, y, z] = 20; } //Dont overwrite up stairs
                                }
                            }
                        }
                    }
                }

                // Every cell not reached becomes 0, and reached cells return to plain cave 2,
                // leaving only the area connected to the arrival point; the 6 is kept. This pass
                // covers the whole level, including the outer ring, which is already 0.
                for (int x = 0; x < MainMenu.xmax; x++)
                {
                    for (int z = 0; z < MainMenu.zmax; z++)
                    {
                        if (array[x, y, z] != 20 && array[x, y, z] != 6)
                        {
                            array[x, y, z] = 0;
                        }
                        else
                        {
                            if (array[x, y, z] != 6) { array[x, y, z] = 2; } //up stairs
                        }
                    }
                }

                bool stairsplaced = false;
                // Picks a random cave cell for the stairs. Below the dragon level it becomes 5 and
                // the start point moves there, so the next level's ring and its 6 are built at
                // that x,z. On the dragon level the loop stops at the first cave cell it finds
                // without changing it.
                while (!stairsplaced)
                {
                    int newx = r.Next(1, MainMenu.xmax - 1); int newz = r.Next(1, MainMenu.zmax - 1);
                    if (array[newx, y, newz] == 2)
                    {
                        if (y < MainMenu.maxlevels - 2)
                        {
                            array[newx, y, newz] = 5; startpointx = newx; startpointz = newz; //down stairs
                            stairsplaced = true;
                        }
                        else
                        {
                            //This is the dragon level
                            stairsplaced = true;
                        }
                    }
                }
            }

            // Gives every non-empty cell a one-cell ring of corridor 12, as in GenerateLevel.
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 0)
                        {
                            if ((array[x + 1, y, z] != 0 && array[x + 1, y, z] != 12) || (array[x - 1, y, z] != 0 && array[x - 1, y, z] != 12) || (array[x, y, z + 1] != 0 && array[x, y, z + 1] != 12) || (array[x, y, z - 1] != 0 && array[x, y, z - 1] != 12))
                            {
                                array[x, y, z] = 12;
                            }
                        }
                    }
                }
            }

            //Dragon spawn
            bool dragonplaced = false;
            while (!dragonplaced)
            {
                int newx = r.Next(1, MainMenu.xmax - 1); int newz = r.Next(1, MainMenu.zmax - 1);
                int newy = MainMenu.maxlevels - 2;
                // Any plain cave cell on the top used level can take the dragon, since cave levels
                // have many such cells.
                if (array[newx, newy, newz] == 2)
                {
                    array[newx, newy, newz] = 7;
                    dragonplaced = true;
                }
            }

            //Populate map with items

            int totalrooms = 0;
            // Counts every plain cave cell on all levels, so the item target here scales with cave
            // area rather than with a room count.
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 2)
                        {
                            totalrooms++;
                        }
                    }
                }
            }

            // Cave maps always use 20 percent potions and 40 percent enemies, whatever the
            // selection.
            int oldpotionchance = potionchance; int oldenemychance = enemychance;
            potionchance = 20;
            enemychance = 40;
            int items = 0;
            int potions = 0;
            int enemies = 0;
            int failedattempts = 0;
            while (items < totalrooms - MainMenu.maxlevels && failedattempts < 100000)
            {
                int newx = r.Next(itemseperation, MainMenu.xmax - itemseperation); int newz = r.Next(itemseperation, MainMenu.zmax - itemseperation);
                int newy = r.Next(0, MainMenu.maxlevels - 1);
                if (array[newx, newy, newz] == 2 && areaclear(itemseperation, newx, newy, newz))
                {
                    int roomroll = r.Next(0, 101);

                    if (roomroll < potionchance) { array[newx, newy, newz] = 3; potions++; }
                    if (roomroll >= potionchance && roomroll < enemychance + potionchance)
                    {
                        int enemytype = r.Next(0, 100);
                        if (enemytype <= 50) { array[newx, newy, newz] = 4; }
                        if (enemytype > 50 && enemytype < 75) { array[newx, newy, newz] = 40; }
                        if (enemytype >= 75) { array[newx, newy, newz] = 400; }

                        enemies++;
                    }
                    if (roomroll >= enemychance + potionchance)
                    {
                        // Option 4 adds the NPC, code 8 and trap bands; any other selection leaves
                        // the room as code 2.
                        if (MainMenu.selection == 4)
                        {
                            if (roomroll >= enemychance + potionchance && roomroll < enemychance + potionchance + npcchance)
                            {
                                int npctype = r.Next(0, 100);
                                if (npctype <= 33) { array[newx, newy, newz] = 9; }
                                if (npctype > 33 && npctype <= 66) { array[newx, newy, newz] = 90; }
                                if (npctype > 66) { array[newx, newy, newz] = 900; }
                            }
                            if (roomroll >= enemychance + potionchance + npcchance
                                && roomroll < enemychance + potionchance + npcchance + chestchance)
                            {
                                array[newx, newy, newz] = 8;
                            }

                            if (roomroll >= enemychance + potionchance + npcchance + chestchance
                                && roomroll < enemychance + potionchance + npcchance + chestchance + trapchance)
                            {
                                array[newx, newy, newz] = 10;
                            }

                            if (roomroll >= enemychance + potionchance + npcchance + chestchance + trapchance)
                            {
                                array[newx, newy, newz] = 2;
                            }
                        }
                        else
                        {
                            array[newx, newy, newz] = 2;
                        }
                    }
                    // Counts a try even when the room stays code 2, as in GenerateLevel.
                    items++;
                }
                else { failedattempts++; }
            }
            potionchance = oldpotionchance; enemychance = oldenemychance;

            //Add hidden rooms
            int hiddenrooms = 0;
            // Hidden rooms are always added here, maxlevels of them, taken from corridor cells.
            while (hiddenrooms < MainMenu.maxlevels)
            {
                int newx = r.Next(itemseperation, MainMenu.xmax - itemseperation); int newz = r.Next(itemseperation, MainMenu.zmax - itemseperation);
                int newy = r.Next(0, MainMenu.maxlevels - 1);
                if (array[newx, newy, newz] == 12) { array[newx, newy, newz] = 11; hiddenrooms++; }
            }

            // Messages are written after the main map is built and before the decorative caves.
            currenttextcursorposition = consolemessageheighttop;
            Console.SetCursorPosition(0, currenttextcursorposition - 1);
            setcoursorpositionfortext(1);
            Console.WriteLine("─────────────────────────────────────────────────────────────────────────────────────");
            Console.SetCursorPosition(0, currenttextcursorposition);
            setcoursorpositionfortext(1);
            Console.WriteLine("Kill the dragon on the top level to win.");

            Console.SetCursorPosition(0, currenttextcursorposition);
            setcoursorpositionfortext(2);
            Console.WriteLine("Enter w(north), s(south), a(left) or d(right) to move, enter f or space to use items or enter h for help.");

            // About 30 percent of x,z columns are picked. In each, every still-empty cell on every
            // level has a 90 percent chance of becoming 14, so the same spots tend to fill on many
            // levels at once.
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    if(r.Next(0,100) < 30)
                    {
                        for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                        {
                            if (array[x, y, z] == 0)
                            {
                                if (r.Next(0, 100) < 90)
                                { 
                                    array[x, y, z] = 14; 
                                }
                            }
                        }
                    }
                }
            }
            // Smooths the 14 seeds on each level, and the next pass outlines the result with 13.
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            { CellularAutomata(y, 14, 0); } //Cellular automota the cave rooms

            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 14)
                        { //Place around caves
                            // A 14 cell orthogonally touching anything other than 13 or 14 becomes
                            // outline 13.
                            if ((array[x + 1, y, z] != 13 && array[x + 1, y, z] != 14) || (array[x - 1, y, z] != 13 && array[x - 1, y, z] != 14) || (array[x, y, z + 1] != 13 && array[x, y, z + 1] != 14) || (array[x, y, z - 1] != 13 && array[x, y, z - 1] != 14))
                            {
                                array[x, y, z] = 13;
                            }
                        }
                    }
                }
            }

            //Small caddes
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 0)
                        {
                            // Small caves use the cells still 0 after the 14 and 13 passes.
                            if (r.Next(0, 100) < 50) { array[x, y, z] = 15; }
                        }
                    }
                }
            }
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            { CellularAutomata(y, 15, 0); } //Cellular automota the cave rooms
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 15)
                        { //Place around caves
                            if ((array[x + 1, y, z] != 15 && array[x + 1, y, z] != 16) || (array[x - 1, y, z] != 15 && array[x - 1, y, z] != 16) || (array[x, y, z + 1] != 15 && array[x, y, z + 1] != 16) || (array[x, y, z - 1] != 15 && array[x, y, z - 1] != 16))
                            {
                                array[x, y, z] = 16;
                            }
                        }
                    }
                }
            }

            //Mediums caves
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 0)
                        {
                            // Medium caves use what the small caves left empty.
                            if (r.Next(0, 100) < 50) { array[x, y, z] = 17; }
                        }
                    }
                }
            }
            for (int y = 0; y < MainMenu.maxlevels - 1; y++)
            { CellularAutomata(y, 17, 0); } //Cellular automota the cave rooms
            for (int x = 1; x < MainMenu.xmax - 1; x++)
            {
                for (int z = 1; z < MainMenu.zmax - 1; z++)
                {
                    for (int y = 0; y < MainMenu.maxlevels - 1; y++)
                    {
                        if (array[x, y, z] == 17)
                        { //Place around caves
                            if ((array[x + 1, y, z] != 17 && array[x + 1, y, z] != 18) || (array[x - 1, y, z] != 17 && array[x - 1, y, z] != 18) || (array[x, y, z + 1] != 17 && array[x, y, z + 1] != 18) || (array[x, y, z - 1] != 17 && array[x, y, z - 1] != 18))
                            {
                                array[x, y, z] = 18;
                            }
                        }
                    }
                }
            }

            // Restores the centre as the start point, because the stairs loop moved it to the last
            // placed code 5.
            startpointx = MainMenu.xmax / 2; startpointz = MainMenu.zmax / 2;
        }

        /// <summary>
        /// Smooths one level in place for ten sweeps. A type1 cell with fewer than three of its
        /// eight neighbours also type1 becomes type2, and any other cell with more than five type1
        /// neighbours becomes type1, whatever its code. Example: a lone 15 with two 15 neighbours
        /// becomes 0, and an empty cell with six 15 neighbours becomes 15. Cells later in a sweep
        /// see the changes made earlier in it.
        /// </summary>
        public static void CellularAutomata(int y, int type1, int type2)
        {
            for (int i = 0; i < 10; i++)
            {
                for (int x = 1; x < MainMenu.xmax - 1; x++)
                {
                    for (int z = 1; z < MainMenu.zmax - 1; z++)
                    {
                        // Counts all eight neighbours, diagonals included. x and z stay one inside
                        // the edge, so every read is in bounds and the outer ring is read but
                        // never written.
                        int neighbours = 0;

                        if (array[x - 1, y, z] == type1) { neighbours++; }

                        if (array[x + 1, y, z] == type1) { neighbours++; }

                        if (array[x, y, z - 1] == type1) { neighbours++; }

                        if (array[x, y, z + 1] == type1) { neighbours++; }

                        if (array[x - 1, y, z - 1] == type1) { neighbours++; }

                        if (array[x + 1, y, z + 1] == type1) { neighbours++; }

                        if (array[x - 1, y, z + 1] == type1) { neighbours++; }

                        if (array[x + 1, y, z - 1] == type1) { neighbours++; }

                        if (array[x, y, z] == type1)
                        {
                            // Between three and five neighbours, a cell keeps its code in either
                            // branch.
                            if (neighbours < 3) { array[x, y, z] = type2; }
                        }
                        else
                        {
                            if (neighbours > 5) { array[x, y, z] = type1; }
                        }

                    }
                }
            }

        }
    }
}
