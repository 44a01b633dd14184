/*
 * Draws and runs the console title menu, and holds the help screen, quit routine and custom game
 * setup that other game code calls into. startmessage redraws the whole screen on every keypress:
 * a DarkRed framed backdrop or, in matrix mode, random character columns from drawmatrixlines,
 * then a block-letter title and five menu labels. It returns only on Enter, leaving the pick in
 * the static selection field. Every coloured character goes through Writecoloured, which steps the shared
 * colournumber through six colours one character at a time unless Game.trippy is off, so the
 * title's colours shift between redraws. Help ends by redrawing the level through Game.drawlevel,
 * and customdifficulty asks for levels, rooms, potion chance and enemy chance in that order, using
 * Game.menu to decide whether each later question is asked.
 */
using System;
using System.Linq;

namespace DandD_text_game
{
    /// <summary>
    /// Keeps its menu state in static fields so other code can read the last pick and settings
    /// without holding an instance; startmessage, drawmatrixlines and customdifficulty still need
    /// an instance, while Quit, Writecoloured and Help are static.
    /// </summary>
    class MainMenu
    {
        /// <summary>
        /// Current menu pick, kept between 1 and 5 by the wrap-around in startmessage: 1 Play, 2
        /// Options, 3 Extended Mode, 4 Extended Mode 2, 5 Quit, matching the label drawn at each
        /// position. Help reads it to decide on the extra text for 3 and 4, and Quit and
        /// customdifficulty write it directly.
        /// </summary>
        public static int selection = 1;
        /// <summary>
        /// Room count limits; customdifficulty sets both to the same accepted number, for example
        /// 120 and 120, and puts back 50 and 500 when the player backs out or enters a value it
        /// rejects.
        /// </summary>
        public static int minrooms = 50;
        public static int maxrooms = 500;
        /// <summary>
        /// Level limits, reset to 3 and 10 at the start of customdifficulty. Each accepted level
        /// count is stored one higher in both fields, so entering 5 gives 6 and 6.
        /// </summary>
        public static int minlevels = 3;
        public static int maxlevels = 10;
        public static int xmax = 20;
        public static int zmax = 60;
        /// <summary>
        /// Position in Writecoloured's six-step colour cycle, 1 Blue through 6 Magenta. It lives outside Writecoloured so
        /// the cycle carries on from one call and one redraw to the next instead of restarting at
        /// Blue.
        /// </summary>
        public static int colournumber = 1;
        /// <summary>
        /// True while the random-character background is on; toggled with M in startmessage, it
        /// makes startmessage call drawmatrixlines instead of printing the framed art, and makes Writecoloured
        /// print a random character for every "@" and use DarkGreen when Game.trippy is off.
        /// </summary>
        public static bool matrix = false;
        /// <summary>
        /// Single shared generator for the column heights in drawmatrixlines and the random
        /// characters in Writecoloured.
        /// </summary>
        private static Random rnd = new Random();
        /// <summary>
        /// Fills the screen edges with random-height columns of "@" cells, which Writecoloured turns into
        /// random characters in matrix mode. A first pass grows columns upward from row 44 and a
        /// second grows them downward from row 9, keeping the middle columns short so they stay
        /// clear of the menu labels on rows 15 to 35.
        /// </summary>
        public void drawmatrixlines()
        {
            // First pass walks columns 0 to 83, one column per iteration.
            int count = 0;
            while (count < 84)
            {

                Int32 random =1;
                // Columns 29 to 48 sit under the menu labels, so their height is capped at 8 cells
                // instead of 17: rnd.Next(0, 9) returns 0 to 8, and a bottom column of 8 reaches
                // up to row 37, still below the Quit label on row 35. Other columns can reach row
                // 28.
                if (count < 49 && count > 28)
                {
                    random = rnd.Next(0, 9);
                }
                else { random = rnd.Next(0, 18); }
                // Draws exactly random cells from row 44 upward: with random = 5 the loop writes
                // rows 44, 43, 42, 41 and 40 and stops when count2 reaches 39; random = 0 draws
                // nothing in that column.
                Int32 count2 = 44;
                while (count2 > 44 - random)
                {
                    Console.SetCursorPosition(count, count2);
                    Writecoloured("@", 1, false);
                    count2--;
                }
                count++;
            }
            // Second pass starts at column 1, so column 0 only ever gets a bottom column.
            count = 1;
            while (count < 84)
            {

                Int32 random = 1;
                // Columns 30 to 47 are capped at 5 cells: rnd.Next(0, 6) gives 0 to 5, so a top
                // column covers at most rows 9 to 13 and never reaches the Play label on row 15.
                // Other columns can run to 17 cells, rows 9 to 25.
                if (count < 48 && count > 29)
                {
                    random = rnd.Next(0, 6);
                }
                else { random = rnd.Next(0, 18); }
                // Draws random cells downward from row 9; random = 3 writes rows 9, 10 and 11.
                Int32 count2 = 9;
                while (count2 < 9 + random)
                {
                    Console.SetCursorPosition(count, count2);
                    Writecoloured("@", 1, false);
                    count2++;
                }
                count++;
            }
            // Moves back to the top-left so the title that startmessage prints next starts from
            // row 0 on top of the columns.
            Console.SetCursorPosition(0, 0);
        }
        /// <summary>
        /// Menu loop: every keypress clears and redraws the whole screen with the current selection
        /// highlighted, so the drawing code below runs once per key. It returns only on Enter, and
        /// the chosen option is whatever is left in the static selection field.
        /// </summary>
        public void startmessage()//this is where game menu can be drawn , you can modify it to diplay things like leader boards,list possible creatures to see creatures, show start screen and show credits. 
            //The only required point is that this funciton takes the keyboard input from the player and starts the game, else the player will have no way to exit the menu 
        {
            Boolean finished = false;
            while (finished != true)
            {
                Console.Clear();
                // The backdrop is drawn first and the title is written over it afterwards; either
                // branch ends with the cursor back at 0,0.
                if (matrix == true) { drawmatrixlines(); }
                else
                {
                    // The framed art is printed with plain WriteLine calls in DarkRed, so it does
                    // not go through Writecoloured and takes no part in the colour cycle.
                    Console.ForegroundColor = ConsoleColor.DarkRed;
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine(" ");
                    Console.WriteLine("                              ,       \\    /        ,");
                    Console.WriteLine("                            _/ \\_     )\\__/(      _/ \\_");
                    Console.WriteLine("                          _/     \\_  (_\\  /_)   _/     \\_");
                    Console.WriteLine("             ____________/_________\\__\\@  @/___/_________\\_________");
                    Console.WriteLine("           //                          \\../                        \\\\");
                    Console.WriteLine("          ||                            \\/                          ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("          ||                                                        ||");
                    Console.WriteLine("           \\\\______________________________________________________//");
                    Console.WriteLine("                  |   _/ \\ /           \\ /         \\ / \\_   |");
                    Console.WriteLine("                  | _/    V             ))          V    \\_ |");
                    Console.WriteLine("                  |/      `            //           '      \\|");
                    Console.WriteLine("                  `                    V                    '");
                    // Colour is reset before the title so the block letters below start from Writecoloured's
                    // colours rather than DarkRed.
                    Console.ResetColor();
                    Console.SetCursorPosition(0, 0);
                }
                // This line break moves the title down to row 1. Each of the seven title rows
                // below alternates Writecoloured calls for a run of spaces and a run of "#" blocks; the true
                // flag gives each block a background matching its foreground so the cell is filled
                // in one colour, while the spaces leave the background alone.
                Console.WriteLine(" ");
                 Writecoloured(" ", 5,false);
                 Writecoloured("#", 2,true);
                 Writecoloured(" ", 5,false);
                 Writecoloured("#", 2,true);
                 Writecoloured(" ", 4,false);
                 Writecoloured("#", 3,true);
                 Writecoloured(" ", 4,false);
                 Writecoloured("#", 4,true);
                 Writecoloured(" ", 1,false);
                 Writecoloured("#", 2,true);
                 Writecoloured(" ", 4, false);
                 Writecoloured("#", 2, true);
                 Writecoloured(" ", 4, false);
                 Writecoloured("#", 2, true);
                 Writecoloured(" ", 5, false);
                 Writecoloured("#", 2, true);
                 Writecoloured(" ", 1, false);
                 Writecoloured("#", 8, true);
                 Writecoloured(" ", 1, false);
                 Writecoloured("#", 2, true);
                 Writecoloured(" ", 4, false);
                 Writecoloured("#", 2, true);
                 Writecoloured(" ", 1, false);
                 Writecoloured("#", 2, true);
                 Writecoloured(" ", 5, false);
                 Writecoloured("#", 2, true);
                // Ends a title row; the rows must stay in this order because each one starts on
                // the line below the previous one.
                Console.WriteLine(" ");
                Writecoloured(" ", 5, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 7, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Console.WriteLine(" ");
                Writecoloured(" ", 5, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 7, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Console.WriteLine(" ");
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 6, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Console.WriteLine(" ");
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 9, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 7, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Console.WriteLine(" ");
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 7, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 3, false);
                Writecoloured("#", 3, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Console.WriteLine(" ");
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 4, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 5, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 8, true);
                Writecoloured(" ", 1, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 4, false);
                Writecoloured("#", 2, true);
                Writecoloured(" ", 2, false);
                Writecoloured("#", 7, true);

                Console.WriteLine(" ");
                // Divider on row 8, just above row 9 where drawmatrixlines starts its top columns.
                Console.WriteLine("─────────────────────────────────────────────────────────────────────────────────────");
                // Each label is placed at a fixed column and row so the five picks sit 5 rows
                // apart from row 15 to row 35; the starting columns differ so labels of different
                // lengths look centred.
                Console.SetCursorPosition(38, 15);
                // The selected label is written one character at a time through Writecoloured so each letter
                // takes the next colour in the cycle; unselected labels use one WriteLine in the
                // default colour.
                if (selection == 1) { Writecoloured("P",1,false); Writecoloured("l", 1,false); Writecoloured("a",1,false); Writecoloured("y",1,false); Writecoloured(":",1,false); }
                else { Console.WriteLine("Play:"); }
                Console.SetCursorPosition(36, 20); 
                if (selection == 2) { Writecoloured("O", 1, false); Writecoloured("p", 1, false); Writecoloured("t", 1, false); Writecoloured("i", 1, false); Writecoloured("o", 1, false); Writecoloured("n", 1, false); Writecoloured("s", 1, false); Writecoloured(":",1,false); }
                else { Console.WriteLine("Options:"); }
                Console.SetCursorPosition(33, 25);
                if (selection == 3) { Writecoloured("E", 1, false); Writecoloured("x", 1, false); Writecoloured("t", 1, false); Writecoloured("e", 1, false); Writecoloured("n", 1, false); Writecoloured("d", 1, false); Writecoloured("e", 1, false); Writecoloured("d", 1, false); Writecoloured(" ", 1, false); Writecoloured("M", 1, false); Writecoloured("o", 1, false); Writecoloured("d", 1, false); Writecoloured("e", 1, false); Writecoloured(":", 1, false); }
                else { Console.WriteLine("Extended Mode:"); }
                Console.SetCursorPosition(32, 30);
                if (selection == 4) { Writecoloured("E", 1, false); Writecoloured("x", 1, false); Writecoloured("t", 1, false); Writecoloured("e", 1, false); Writecoloured("n", 1, false); Writecoloured("d", 1, false); Writecoloured("e", 1, false); Writecoloured("d", 1, false); Writecoloured(" ", 1, false); Writecoloured("M", 1, false); Writecoloured("o", 1, false); Writecoloured("d", 1, false); Writecoloured("e", 1, false); Writecoloured(" ", 1, false); Writecoloured("2", 1, false); Writecoloured(":", 1, false); }
                else { Console.WriteLine("Extended Mode 2:"); }
                Console.SetCursorPosition(37, 35);
               
                if (selection == 5) { Writecoloured("Q", 1, false); Writecoloured("u", 1, false); Writecoloured("i", 1, false); Writecoloured("t", 1, false); Writecoloured(":", 1, false); }
                else { Console.WriteLine("Quit:"); }
                // Blocks until a key is pressed; keys other than T, M, the arrows and Enter change
                // nothing and only lead to a redraw on the next pass.
                ConsoleKeyInfo cki = Console.ReadKey();
                if(cki.Key == ConsoleKey.T)//type t to toggle trippymode//check game.cs for code that has trippy mode (color)
                {
                    if (Game.trippy == true) { Game.trippy = false;}
                    else { Game.trippy = true; }
                }
                if (cki.Key == ConsoleKey.DownArrow)//typing down arrow will scroll downwards through the options, will loop back to the top after play options is reached
                {
                    // Example: pressing Down on Quit (5) gives 6, which wraps to Play (1).
                    selection++;
                    if (selection > 5) { selection = 1; }//see variable at top of screen section on this page for meaning of selection being reset to 1
                }
                if (cki.Key == ConsoleKey.UpArrow)//typing up arrow will scroll upwards through the options, will loop back to the bottom after exit options is reached
                {
                    // Example: pressing Up on Play (1) gives 0, which wraps to Quit (5).
                    selection--;
                    if (selection < 1) { selection = 5; }//see variable at top of screen section on this page for meaning of selection being reset to 5
                }
                if (cki.Key == ConsoleKey.M)//type m to toggle matrix mode (animated background)
                {
                    if (matrix == true) { matrix = false; }
                    else { matrix = true; }
                }
                if (cki.Key == ConsoleKey.Enter)//enter leaves the menu with the current selection
                {
                    // selection is not reset here, so the caller sees the last highlighted option.
                    finished = true;
                }
               

            }

        }


        
        /// <summary>
        /// Writes a quitting message on Game's current text row, sets Player.quit to true, clears
        /// Game.startmessage and Game.menu, and sets selection to 5, the same value the menu's Quit
        /// entry leaves behind.
        /// </summary>
        public static void Quit()//this is to make sure the level quits when game is closed
        {
            // Moving to Game.currenttextcursorposition first makes the message land on the row
            // Game tracks for text output, not wherever the cursor was left.
            Console.SetCursorPosition(0, Game.currenttextcursorposition);
            Game.setcoursorpositionfortext(1);
            Console.WriteLine("Quitting....");
            Player.quit = true;
            selection = 5;
            Game.startmessage = false;
            Game.menu = false;
        }
        /// <summary>
        /// Writes key length times, choosing the colour per character rather than per call: each
        /// character takes the colour at colournumber and advances it, so Writecoloured("#", 4, true) starting
        /// at 1 prints blue, cyan, green and yellow blocks and leaves colournumber at 5. With
        /// Game.trippy off the colour is fixed, red on black or dark green in matrix mode, but the
        /// cycle still advances.
        /// </summary>
        public static void Writecoloured(String key, int length,bool BackGround)//this method changes the colour text is printed so that it can be written with a retro "trippy" console sign.
            //also makes it so that the trippy mode can be applied easily to an app, just call this method instead of console.write
        {
            for (int count = 0; count <length; count++)
            {
                // The switch sets this character's colour and moves colournumber on by one; 6
                // wraps back to 1.
                switch (colournumber)
                {
                    case 1:
                        Console.ForegroundColor = ConsoleColor.Blue;
                        if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Blue; }
                        colournumber++;
                        break;
                    case 2:
                        Console.ForegroundColor = ConsoleColor.Cyan;
                        if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Cyan; }
                        colournumber++;
                        break;
                    case 3:
                        Console.ForegroundColor = ConsoleColor.Green;
                        if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Green; }
                        colournumber++;
                        break;
                    case 4:
                        Console.ForegroundColor = ConsoleColor.Yellow;
                         if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Yellow; }
                        colournumber++;
                        break;
                    case 5:
                        Console.ForegroundColor = ConsoleColor.Red;
                        if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Red; }
                        colournumber++;
                        break;
                    case 6:
                        Console.ForegroundColor = ConsoleColor.Magenta;
                        if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Magenta; }
                        colournumber = 1;
                        break;
                    // Any colournumber outside 1 to 6 is drawn as Magenta and sends the cycle back
                    // to 1, so the field is back in range after one character.
                    default:
                        Console.ForegroundColor = ConsoleColor.Magenta;
                        if (BackGround == true) { Console.BackgroundColor = ConsoleColor.Magenta; }
                        colournumber = 1;
                        break;
                }
                // Plain mode overrides the cycle colour just chosen, and the background is forced
                // to black whether or not BackGround was set.
                if (Game.trippy == false)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.BackgroundColor = ConsoleColor.Black;
                    if (matrix == true) { Console.ForegroundColor = ConsoleColor.DarkGreen; }
                }
                // Replacing key itself means every later iteration of this call also prints the
                // block character.
                if(key == "#") { key = "█"; }//# is drawn as a solid block
                    // In matrix mode every "@" becomes a character picked from codes 0 to 255 on
                    // each call, which is why the columns from drawmatrixlines look different
                    // after each redraw.
                    if(matrix == true && key == "@")
                {
                    //draws a random character in place of the @
                    int randomchar = rnd.Next(0, 256);
                    Console.Write((char)randomchar);
                }
                // This condition is the exact opposite of the one above, so each iteration writes
                // exactly one character.
                if (matrix == false || (matrix == true && key != "@"))
                {
                    Console.Write(key);
                }
                // Colours are reset after every character so nothing written later with plain
                // Console calls inherits the last cycle colour.
                Console.ResetColor();
            }
            
        }
        /// <summary>
        /// Shows the help text until the player types exactly close in lower case and presses
        /// Enter, then clears the screen and redraws the level.
        /// </summary>
        public static void Help()//clears the screen and shows the help text
        {
            Console.Clear();
            // Here finished being true means keep looping; only the close command sets it to
            // false.
            Boolean finished = true;
            while (finished == true)
            {
                
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("Help:");
                Console.ResetColor();
                Console.WriteLine("Enter 'close' to go back to game.");//closes the help menu using two simple if statements
                Console.WriteLine("");
                Console.WriteLine("You are the ☻ simbol, enter w(north),s(south),a(left),and d(right) to move, f allows you to use stairs and other items.");//instructions for moving around level, miximum players 1 per level
                Console.WriteLine("");
                Console.WriteLine("l's represent zombies, walk into one and it will attack you, if you have enough wisdom you will be given the option to run away, killing zombies grants you wisdom.");//explains our enemies, a huge part of the game
                Console.WriteLine("");
                Console.WriteLine("*'s represent spiders, walk into one and it will attack you, if you have enough wisdom you will be given the option to run away, killing spiders grants you wisdom.");
                Console.WriteLine("Spiders can poison the player when they hit him/her. If you get poisoned your health with decrease by 1 every time you move.");//explains the spiders and what they do
                Console.WriteLine("");
                Console.WriteLine("^'s represent bats, walk into one and it will attack you, if you have enough wisdom you will be given the option to run away, killing bats grants you wisdom.");
                Console.WriteLine("Bats can reduce the players stamina by 10 points when they hit him/her.");//next option also reduces players stamina, which is needed to open chests
                Console.WriteLine("");
                Console.WriteLine("¡'s represent potions, you can pick them up by pressing f. There are two types of potions in the game, Stamina potions and health potions.");//explains our health and stamina potions
                Console.WriteLine("Stamina potions can be consumed by pressing e, these will regenerate your stamina by 10 points.");//health potions add 10 health, and stamina potions add 10 stamina, however it is not possible to go over your original starting amount of health or stamina
                Console.WriteLine("Health potions can be consumed by pressing q, these will regenerate your health by 10 points. They will also cure the player of poisoning.");
                Console.WriteLine("");
                Console.WriteLine("Type 'P' at any time to quit the aplication, O restarts to the main menu");
                // Extra help on inventory, chests, merchants and altars is printed only when the
                // last menu pick was Extended Mode (3) or Extended Mode 2 (4).
                if (selection == 3 || selection == 4) 
                {
                    Console.WriteLine("");
                    Console.WriteLine("Pressing 'I' will open your inventory, this can be closed by pressing 'I' again or the escape key. ");
                    Console.WriteLine("Your inventory gives you a list of all items you have aquired. You can equip 1 of each of the following: sword, helmet,boots, gloves, body and legs. By pressing enter.");//once we are in extended mode 1 the game gets more complex, so now more instructions are needed, inventory being one of them
                    Console.WriteLine("");
                    Console.WriteLine("♦'s represent chests, you can find items and gold in chests.");
                    Console.WriteLine("");
                    Console.WriteLine("☺'s are merchants, you can buy and sell things (as long as it is not equipped) to merchants in exchange for gold.");
                    Console.WriteLine("");
                    Console.WriteLine("♀'s are altars, here you can pray to get a random attack or defense bonus for a limited period.");
                }
                // Any other input, including "Close", loops and prints the whole help text again
                // below what is already shown, since the screen is cleared only before the loop.
                String input = Console.ReadLine();
                if(input == "close")
                {
                    finished = false;
                }
            }
            Console.Clear();//clear the screen, and continue the game.
            // The text row is reset before drawlevel so messages written after the redraw start at
            // Game.consolemessageheighttop.
            Game.currenttextcursorposition = Game.consolemessageheighttop;
            Game.drawlevel();
            

        }
        /// <summary>
        /// Asks four questions in order, starting at row 45: number of levels, number of rooms,
        /// potion chance and enemy chance, asking again on the same row after any input it cannot
        /// accept. Game.menu decides whether the room and chance questions are asked, entering 0 or
        /// quit backs out with defaults restored, and at the end the console goes back to a 45-row
        /// buffer.
        /// </summary>
        public void customdifficulty()
        {
            // The buffer grows to 80 rows and the text row moves to 45 so the prompts fit below
            // the 45 rows used otherwise; the end of the method undoes all three settings.
            Game.consolemessageheightbottom = 80;
            Game.currenttextcursorposition = 45;
            if (OperatingSystem.IsWindows()) { Console.BufferHeight = 80; }
            // The divider is printed on row 44, directly above the first prompt.
            Console.SetCursorPosition(0,Game.currenttextcursorposition-1);
            Game.setcoursorpositionfortext(1);
            Console.WriteLine("─────────────────────────────────────────────────────────────────────────────────────");
            Boolean finished = true;
            // Level limits are reset each time so an earlier custom choice does not carry into
            // this one; they stay 3 and 10 if the player enters 0.
            minlevels = 3;
            maxlevels = 10;
            while (finished == true)
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(2);
                // minlevels - 1 is 2 here, so the prompt reads between 2 and 10.
                Console.WriteLine("Enter a number between " + (minlevels-1) + " and " +maxlevels+ " for how many levels you would like, or enter 0 to go back to main menu.");
                Boolean commandlooped = false;
                // Repeats until one of the listed strings is entered; input is matched as exact
                // text, so "05" or " 5" is rejected like any other word.
                while (commandlooped == false)
                {
                    String input = Console.ReadLine();
                    switch (input)
                    {
                        // Every accepted level count n stores n + 1: for 2, minlevels keeps the 3
                        // set above and maxlevels becomes 3; for 5, both become 6. Each case also
                        // sets selection to 1, the Play value.
                        case "2":
                            maxlevels = 3;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 2 levels");
                            commandlooped = true;
                           
                            break;
                        case "3":
                            minlevels = 4;
                            maxlevels = 4;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 3 levels");
                            // Of the level cases only 3 and 7 set Game.menu to true; 0 sets it to
                            // false and the other cases leave it at whatever value it already had,
                            // and that value alone decides whether the room question below is
                            // asked.
                            Game.menu = true;
                            commandlooped = true;
                           
                            break;
                        case "4":
                            minlevels = 5;
                            maxlevels = 5;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 4 levels");
                            commandlooped = true;
                           
                            break;
                        case "5":
                            minlevels = 6;
                            maxlevels = 6;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 5 levels");
                            commandlooped = true;
                           
                            break;
                        case "6":
                            minlevels = 7;
                            maxlevels = 7;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 6 levels");
                            commandlooped = true;
                           
                            break;
                        case "7":
                            minlevels = 8;
                            maxlevels = 8;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 7 levels");
                            Game.menu = true;
                            commandlooped = true;
                            
                            break;
                        case "8":
                            minlevels = 9;
                            maxlevels = 9;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 8 levels");
                            commandlooped = true;
                           
                            break;
                        case "9":
                            minlevels = 10;
                            maxlevels = 10;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 9 levels");
                            commandlooped = true;
                           
                            break;
                        case "10":
                            minlevels = 11;
                            maxlevels = 11;
                            selection = 1;
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("The game will have 10 levels");
                            commandlooped = true;
                            
                            break;
                        // 0 leaves the level limits at 3 and 10 and clears Game.menu, so none of
                        // the later questions are asked.
                        case "0":
                            commandlooped = true;
                            Game.menu = false;
                            break;
                        // Unrecognised input moves the cursor back to the text row and reads
                        // again, so the next answer is typed over the same row.
                        default:
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            break;
                    }

                }
                // commandlooped is still true from the level loop, so the room loop below is
                // skipped unless this branch sets it back to false.
                if (Game.menu == true)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(2);
                    Console.WriteLine("Enter an even number between 50 and 500 for how many rooms you would like, or enter 0 to go back to main menu.");
                    commandlooped = false;
                }
                while (commandlooped == false)
                {
                    String input = Console.ReadLine();
                    // 0 restores the room defaults and clears Game.menu, which also skips the
                    // potion and enemy questions.
                    if (input == "0") { minrooms = 50; maxrooms = 500; commandlooped = true; Game.menu = false; }
                    else
                    {
                        // TryParse serves only as a numeric check here; the room count itself
                        // is read with Convert.ToInt32, which accepts the same text once TryParse
                        // has succeeded.
                        Boolean check = Int32.TryParse(input, out _);
                        if (check == false)
                        {

                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            commandlooped = false;
                        }
                       else if(check == true)
                        {

                            minrooms = Convert.ToInt32(input);
                            maxrooms = Convert.ToInt32(input);
                            // The number must be 50 to 500 and not odd by Game.IsOdd: 120 is kept
                            // as both limits, while 121 or 600 puts the limits back to 50 and 500
                            // and asks again on the same row.
                            if (minrooms <= 500 && minrooms >= 50 && Game.IsOdd(minrooms) == false)
                            {
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.WriteLine("Number of rooms set to "+minrooms);
                                commandlooped = true;
                            }
                            else { Console.SetCursorPosition(0, Game.currenttextcursorposition); minrooms = 50; maxrooms = 500; commandlooped = false; }
                        }
                    }
                }

                //potion chance
                Boolean potionloop = true;
                // Records that the player typed quit at either chance question, so the enemy
                // question and the total check are skipped.
                Boolean quit = false;
                if (Game.menu == false)
                { potionloop = false; }
                // Asks for potion chance then enemy chance, and repeats both while their total is
                // over 100.
                while (potionloop == true)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(3);
                    Console.WriteLine("Enter a number between 0 and 100 for the chance of spawning potions in an empty room (potion chance + enemy chance cannot be over 100% combined) or enter 'quit' to quit to main menu.");
                    commandlooped = false;
                    while (commandlooped == false)
                    {
                        String input = Console.ReadLine();
                        // quit or Quit puts both chances back to 45, clears Game.menu and ends
                        // every loop in this section.
                        if (input == "quit" || input == "Quit") { Game.potionchance = 45; Game.enemychance = 45; quit = true; commandlooped = true; potionloop = false; Game.menu = false; }
                        else
                        {
                            // Parsing straight into Game.potionchance means a failed parse leaves
                            // it at 0, as TryParse does, until an accepted number replaces it.
                            Boolean check = Int32.TryParse(input, out Game.potionchance);
                            if (check == false)
                            {

                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                commandlooped = false;
                            }
                            else if (check == true)
                            {

                                Game.potionchance = Convert.ToInt32(input);
                                // A number outside 0 to 100 stays in Game.potionchance for now,
                                // but the question is asked again on the same row.
                                if (Game.potionchance <= 100 && Game.potionchance >= 0)
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.WriteLine("Potion chance set to " + Game.potionchance);
                                    commandlooped = true;
                                }
                                else { Console.SetCursorPosition(0, Game.currenttextcursorposition); commandlooped = false; }
                            }

                        }
                    }

                    //enemychance question
                    if (quit == false)
                    {
                    // commandlooped is reset only when quit is false; after quit it is still true,
                    // so the enemy loop below does not run.
                    commandlooped = false;
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(3);
                    Console.WriteLine("Enter a number between 0 and 100 for the chance of spawning enemies in an empty room (potion chance + enemy chance cannot be over 100% combined) or enter 'quit' to quit to main menu.");
                    }
                    while (commandlooped == false)
                    {
                        String input = Console.ReadLine();
                        if (input == "quit" || input == "Quit") { Game.potionchance = 45; Game.enemychance = 45; quit = true;commandlooped = true; potionloop = false; Game.menu = false; }
                        else
                        {
                            // As with the potion chance, the value is parsed straight into
                            // Game.enemychance and then checked against 0 to 100.
                            Boolean check = Int32.TryParse(input, out Game.enemychance);
                            if (check == false)
                            {

                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                commandlooped = false;
                            }
                            else if (check == true)
                            {

                                Game.enemychance = Convert.ToInt32(input);
                                if (Game.enemychance <= 100 && Game.enemychance >= 0)
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.WriteLine("Enemy chance set to " + Game.enemychance);
                                    commandlooped = true;
                                }
                                else { Console.SetCursorPosition(0, Game.currenttextcursorposition); commandlooped = false; }
                            }
                        }
                    }
                    // Example: 60 and 50 total 110, so both questions are asked again; 40 and 50
                    // total 90 and end the loop. After quit both are 45, totalling 90, but the
                    // quit flag keeps the else branch from running, and potionloop is already
                    // false.
                    if (Game.potionchance + Game.enemychance > 100)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        potionloop = true;
                        
                    }
                    else if(Game.potionchance + Game.enemychance <=100 && quit == false)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        potionloop = false;
                        // selection becomes 1, the Play value, only once both chances have been
                        // accepted together.
                        selection = 1;
                    }

                }
                // The screen is cleared and the console put back to a 45-row buffer with the text
                // row at 23 whether the setup was completed or backed out of.
                Console.Clear();
                
                Game.consolemessageheightbottom = 45;
                if (OperatingSystem.IsWindows()) { Console.BufferHeight = 45; }
                Game.currenttextcursorposition = Game.consolemessageheighttop;
                // finished is set false unconditionally, so the outer loop body always runs
                // exactly once.
                finished = false;
            }
        }
    }
}
