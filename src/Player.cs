/*
 * Holds the whole player state in static fields and runs the turn loop that reads keys, moves the
 * player through the three-dimensional Game.array and reacts to the tile code under them. Each
 * turn in Play draws the level and handles the current tile. It then reads keys until one ends the
 * turn, moves enemies, rebuilds attack and defense from the equipped slot fields, and ticks
 * poison, blessings and temporary visibility. Finally it draws again and checks the boss tile and
 * death. The inventory is three parallel lists that AquireItem, ClearInventory and
 * DisplayInventory keep aligned by index. DisplayInventory copies an equipped item's stat into a
 * slot field that the turn loop sums. Resetplayer restores the starting values only when quit is
 * already set, and both Die and the O key go through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DandD_text_game
{
    /// <summary>
    /// Play and the two potion methods are instance methods, but they read and write only static
    /// fields, so every Player instance shares one game state.
    /// </summary>
    class Player
    {

        //Keeps track of the players position.
        public static int positionx = Game.startpointx;
        /// <summary>
        /// Stairs on tile 5 add one to this and stairs on tile 6 subtract one, and the printed
        /// level number is this value.
        /// </summary>
        public static int positiony = 0;
        public static int positionz = Game.startpointz;

        //Various stats and usefull variables.
        public static int health = 100;
        /// <summary>
        /// Each Attack call spends 5 stamina and floors the result at 0. At 0 the player cannot
        /// engage small enemies or the boss until a stamina potion is drunk.
        /// </summary>
        public static int stamina = 100;
        /// <summary>
        /// At 100 or more, traps are disarmed instead of triggered. For selections other than 3 and
        /// 4 it also adds a random bonus of 1 to wisdom - 1 to Attack damage.
        /// </summary>
        public static int wisdom = 0;
        /// <summary>
        /// Cap for health potions and vampiric healing. At exactly this value a health potion is
        /// refused unless the player is poisoned.
        /// </summary>
        public static int maxhealth = 100;
        public static int maxstamina = 100;
        /// <summary>
        /// Counts spent one at a time by the Q and E keys; the potion methods refuse to act at 0 or
        /// below.
        /// </summary>
        public static int healthPotionAmount = 0;
        public static int staminaPotionAmount = 0;
        /// <summary>
        /// When true it stops both Play's outer loop and its input loop. Resetplayer reads it to
        /// choose between a full reset and only setting it.
        /// </summary>
        public static bool quit = false;

        /// <summary>
        /// Set by a trap and cleared by a health potion or Resetplayer. While true, each completed
        /// turn costs 1 health.
        /// </summary>
        public static bool ispoisoned = false;
        /// <summary>
        /// A trap poisons when a roll of 0 to 99 is greater than this value, so 50 gives 49
        /// poisoning rolls out of 100 (51 to 99).
        /// </summary>
        public static int poisonresistance = 50;

        /// <summary>
        /// Overwritten at the end of every turn from swordattack, plus 20 while attack-blessed, so
        /// a direct change lasts only until that point. Attack adds it to damage only for
        /// selections 3 and 4.
        /// </summary>
        public static int attack = 1;
        /// <summary>
        /// Rebuilt at the end of every turn as the sum of the five armour slot fields, plus 50
        /// while defense-blessed.
        /// </summary>
        public static int defense = 1;
        /// <summary>
        /// Starts at 10 and is set back to 10 by Resetplayer.
        /// </summary>
        public static int gold = 10;

        /// <summary>
        /// When true, each Attack call heals 0 to 4 health, capped at maxhealth.
        /// </summary>
        public static bool vampsword = false;
        /// <summary>
        /// These are the permanent visibility flags. A lever sets the matching temporary flag only
        /// while the permanent one is false. The temporary timers then switch these flags on each
        /// turn and off when they expire.
        /// </summary>
        public static bool hiddenroomsvisible = false;
        public static bool trapsvisible = false;
        /// <summary>
        /// The first Resetplayer call made with quit false only clears this flag. Later such calls
        /// set quit and end the game loop.
        /// </summary>
        public static bool firstplay = true;

        /// <summary>
        /// At most one blessing is active at a time, because the shrine grants one only when both
        /// flags are false. Both blessings share the timeblessed counter.
        /// </summary>
        public static bool attackblessed = false;
        public static bool defenseblessed = false;
        /// <summary>
        /// Counts turns for whichever blessing is active. Once it passes 25, the blessing is
        /// removed and the counter returns to 0.
        /// </summary>
        public static int timeblessed = 0;
        /// <summary>
        /// Counts turns since the lever was pulled. Once it passes 20, the temporary trap
        /// visibility ends and the counter returns to 0.
        /// </summary>
        public static int temptrapsvisibleduration = 0;
        /// <summary>
        /// While true, each completed turn forces trapsvisible and Game.trippy on.
        /// </summary>
        public static bool temptrapsvisible = false;
        public static int temphiddenroomsvisibleduration = 0;
        public static bool temphiddenroomsvisible = false;

        //Lists for the players inventory.
        public static List<int> inventorystats = new List<int>();
        /// <summary>
        /// With inventorystats above, these lists are parallel: index i in each describes the same
        /// item, so every add or clear must touch all three. Names are matched exactly against
        /// Sword, Helmet, Boots, Legs, Body and Gloves to choose the slot an item fills.
        /// </summary>
        public static List<string> inventorynames = new List<string>();
        /// <summary>
        /// Several entries may share a name. Equipping one in DisplayInventory clears the flag on
        /// every other entry with that name.
        /// </summary>
        public static List<Boolean> inventoryequiped = new List<Boolean>();

        //Currently equiped items.
        public static int swordattack = 0;
        /// <summary>
        /// swordattack above and these five armour slots hold the stat of the item equipped in each
        /// slot, or 0 when the slot is empty. Play turns them into attack and defense at the end of
        /// every turn, so an equip made in the inventory takes effect once the current turn ends.
        /// </summary>
        public static int helmetdefense = 0;
        public static int glovesdefense = 0;
        public static int legsdefense = 0;
        public static int bootsdefense = 0;
        public static int bodydefense = 0;

        /// <summary>
        /// Appends one entry to each of the three parallel lists, which keeps their indices
        /// aligned. Passing equipped as true only sets the flag; the slot fields change only when
        /// DisplayInventory equips the item.
        /// </summary>
        public static void AquireItem(string name, int stats, Boolean equipped = false)
        {//This function adds various items to the inventory.

            inventorystats.Add(stats);
            inventorynames.Add(name);
            inventoryequiped.Add(equipped);

        }//End AquireItem
        /// <summary>
        /// Empties all three lists together. The slot fields are left untouched, which is why
        /// Resetplayer zeroes them separately.
        /// </summary>
        public static void ClearInventory()
        {//This function resets the players inventory.
            inventorystats.Clear();
            inventorynames.Clear();
            inventoryequiped.Clear();

        }//End ClearInventory
        public static void DisplayInventory()
        {//This function displays the players inventory and alows them to browse it aswell as equip stuff.

            Boolean closed = false;
            int selected = 0;
            // Taken once on entry; nothing in the loop adds or removes entries, so it stays equal
            // to the count. With an empty inventory it is 0: Down then wraps selected to 0 and Up
            // to -1, and the Enter guard below skips both.
            int listsize = inventorynames.Count;
            

            while (closed == false)
            {
                // Clearing on every pass lets the whole list be reprinted with the new highlight
                // and equipped flags.
                Console.Clear();
                if (inventorynames.Count < 1)
                {//If the player dosent have items it shows this below.
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Your inventory is empty");
                    Console.ResetColor();
                }
                for (int j = 0; j < inventorynames.Count; j++)
                {
                    // The selected row is green whatever its state. Other rows are cyan if
                    // equipped, or yellow if unequipped, of a known slot name and stronger than
                    // that slot's current value, and the default colour otherwise. For example,
                    // with helmetdefense 3 an unequipped Helmet (5) shows yellow and a Helmet (2)
                    // does not.
                    if (selected == j)
                    {//If the item is selected it turns green.
                        Console.ForegroundColor = ConsoleColor.Green;
                        
                        Console.WriteLine(inventorynames[j] + " (" + inventorystats[j] + ") -Eqipped: "+ inventoryequiped[j]);
                        Console.ResetColor();
                    }
                    else
                    {//Otherwise its cyan if equiped, it will turn yellow depending on if the item is better then currently equiped.
                        if(inventoryequiped[j] == true)
                        { Console.ForegroundColor = ConsoleColor.Cyan; }
                        // Each check requires the entry to be unequipped, so a cyan row is never
                        // turned yellow. The comparison is strict, so an item equal to the
                        // equipped one stays uncoloured.
                        if (inventoryequiped[j] == false && inventorynames[j] == "Sword" && inventorystats[j] > Player.swordattack)
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow;
                        }
                        if (inventoryequiped[j] == false && inventorynames[j] == "Helmet" && inventorystats[j] > Player.helmetdefense)
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow;
                        }
                        if (inventoryequiped[j] == false && inventorynames[j] == "Boots" && inventorystats[j] > Player.bootsdefense)
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow;
                        }
                        if (inventoryequiped[j] == false && inventorynames[j] == "Legs" && inventorystats[j] > Player.legsdefense)
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow; 
                        }
                        if (inventoryequiped[j] == false && inventorynames[j] == "Body" && inventorystats[j] > Player.bodydefense)
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow; 
                        }
                        if (inventoryequiped[j] == false && inventorynames[j] == "Gloves" && inventorystats[j] > Player.glovesdefense)
                        {
                            Console.ForegroundColor = ConsoleColor.Yellow;
                        }

                        Console.WriteLine(inventorynames[j] + " (" + inventorystats[j] + ") -Eqipped: "+ inventoryequiped[j]);
                        Console.ResetColor();
                    }
                }
                // ReadKey without intercept echoes the key, and the Clear at the top of the next
                // pass removes it.
                ConsoleKeyInfo keys = Console.ReadKey();
                if (keys.Key == ConsoleKey.DownArrow)
                { //Scrolls down.
                    selected = selected + 1;
                    // Wraps from the last entry to the first: with 3 items, repeated Down gives 0,
                    // 1, 2, 0.
                    if (selected > listsize - 1)
                    {
                        selected = 0;
                    }
                }
                if (keys.Key == ConsoleKey.UpArrow)
                {//Scrolls up.
                    selected = selected - 1;
                    // Wraps from the first entry to the last: with 3 items, Up from 0 gives 2.
                    if (selected < 0)
                    {
                        selected = listsize - 1;
                    }
                }
                // The range check keeps Enter from indexing the lists when the inventory is empty
                // and selected is -1 or 0.
                if (keys.Key == ConsoleKey.Enter && selected >= 0 && selected < inventorynames.Count)
                {
                    if (inventoryequiped[selected] == false)
                    {
                        // This loop also clears the selected entry's own flag, which the next line
                        // sets true again. Example: with Helmet (3) equipped and Helmet (5)
                        // selected, Helmet (3) becomes unequipped, Helmet (5) becomes equipped and
                        // helmetdefense becomes 5.
                        for (int j = 0; j < inventorynames.Count; j++)
                        {//Unequips the other items of the same type.
                            if (inventorynames[j] == inventorynames[selected])
                            {
                                inventoryequiped[j] = false;
                            }
                            
                        }
                        // The flag is set before the stat is copied. An entry whose name matches
                        // none of the six slot names is marked equipped but changes no stat.
                        inventoryequiped[selected] = true;
                        ///Updates the defense and attack stats in accordance with the selected item.
                        if (inventorynames[selected] == "Helmet")
                        {
                            Player.helmetdefense = inventorystats[selected];
                        } 
                        if (inventorynames[selected] == "Boots")
                        {
                            Player.bootsdefense = inventorystats[selected];
                        }
                        if (inventorynames[selected] == "Gloves")
                        {
                            Player.glovesdefense = inventorystats[selected];
                        }
                        if (inventorynames[selected] == "Legs")
                        {
                            Player.legsdefense = inventorystats[selected];
                        }
                        if (inventorynames[selected] == "Body")
                        {
                            Player.bodydefense = inventorystats[selected];
                        }
                        if (inventorynames[selected] == "Sword")
                        {
                            Player.swordattack = inventorystats[selected];
                        }
                    }
                    else
                    {//Unequips the selected item if its already equiped thus updating the attack and defense stats.
                        // Unequipping zeroes the slot rather than falling back to another item
                        // with the same name. The slot stays empty until another entry is
                        // equipped.
                        inventoryequiped[selected] = false;
                        if (inventorynames[selected] == "Helmet")
                        {
                            Player.helmetdefense =0;
                        }
                        if (inventorynames[selected] == "Boots")
                        {
                            Player.bootsdefense = 0;
                        }
                        if (inventorynames[selected] == "Gloves")
                        {
                            Player.glovesdefense = 0;
                        }
                        if (inventorynames[selected] == "Legs")
                        {
                            Player.legsdefense = 0;
                        }
                        if (inventorynames[selected] == "Body")
                        {
                            Player.bodydefense = 0;
                        }
                        if (inventorynames[selected] == "Sword")
                        {
                            Player.swordattack = 0;
                        }
                    }
                }

                
                if (keys.Key == ConsoleKey.I || keys.Key ==ConsoleKey.Escape )
                {//Opens and closes the inventory.
                    closed = true;
                }


            }//While closed
            
            Console.Clear();
            Game.drawlevel();
            return;

        }//End DisplayInventory
        /// <summary>
        /// Runs turns until health drops to 0 or below or quit is set. Order matters within a turn.
        /// Small-enemy and trap tiles are handled at the start of a turn, so they react to the cell
        /// the player moved onto in the previous turn. The boss tile is handled in the same turn,
        /// after the move and the second redraw.
        /// </summary>
        public void Play()
        {//This function is the core of the game.

            // One generator is shared by traps and shrines for the whole Play call.
            Random rand = new Random();
            while (Player.health > 0 && quit == false)
            {
                // Stays true until a key completes an action. The input loop repeats while it is
                // true, so keys that only inspect or toggle something do not use up a turn.
                bool validkey = true;

                // Each tile message below is placed with Game.currenttextcursorposition and
                // Game.setcoursorpositionfortext before it is written.
                Game.drawlevel();//Redraws the level each turn.

                //These checks to see if the player is on a spesific index, then informs the player.
                //Index 3 is a health potion.
                if (Game.array[positionx, positiony, positionz] == 3)
                {
                    // The tile checks below read the cell under the player. This prompt only
                    // informs; the pickup happens when F or Space is pressed.
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.DarkMagenta;
                    Console.WriteLine("Press f or space to pick up the potions.");
                    Console.ResetColor();
                }

                //Index 4 is a small enemy.
                if (Game.array[positionx, positiony, positionz] == 4)
                {//small enemy has a 50 percent chance to hit.
                    // A fight starts only when stamina is above 0. The check runs at the start of
                    // every turn, so a player who stays on a cell that still holds this code is
                    // attacked again each turn.
                    if (stamina > 0)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        Console.WriteLine("You are getting attacked by a zombie.");
                        Console.ResetColor();

                        SmallEnemy s = new SmallEnemy();
                        s.Attack();

                    }
                    else
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You need stamina engage this enemy.");
                        Console.ResetColor();
                    }
                }
                //index 40 is another small enemy.
                if (Game.array[positionx, positiony, positionz] == 40)
                {//small enemy has a 50 percent chance to hit.
                    // Codes 40 and 400 run the same SmallEnemy fight as code 4; only the printed
                    // name differs.
                    if (stamina > 0)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        Console.WriteLine("You are getting attacked by a Spider.");
                        Console.ResetColor();

                        SmallEnemy s = new SmallEnemy();
                        s.Attack();
                    }
                    else
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You need stamina engage this enemy.");
                        Console.ResetColor();
                    }
                }
                //index 400 is another small enemy.
                if (Game.array[positionx, positiony, positionz] == 400)
                {//small enemy has a 50 percent chance to hit.

                    if (stamina > 0)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        Console.WriteLine("You are getting attacked by a bat.");
                        Console.ResetColor();

                        SmallEnemy s = new SmallEnemy();
                        s.Attack();
                    }
                    else
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You need stamina engage this enemy.");
                        Console.ResetColor();
                    }

                }
                
                //Index 5 is stairs up.
                if (Game.array[positionx, positiony, positionz] == 5)
                {
                    // Stair tiles only prompt here. The level change is made by the F and Space
                    // cases.
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine("Press f or space to go up the stairs.");
                    Console.ResetColor();
                }
                //Index 6 is stairs down.
                if (Game.array[positionx, positiony, positionz] == 6)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine("Press f or space to go down the stairs.");
                    Console.ResetColor();
                }
                //Index 8 and 11 is a chest.
                if (Game.array[positionx, positiony, positionz] == 8 || Game.array[positionx, positiony, positionz] == 11)
                {
                    // Codes 8 and 11 are treated alike here and in the F and Space cases.
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.WriteLine("Press f or space to open the chest.");
                    Console.ResetColor();
                }
                //Index 9 is an NPC
                if (Game.array[positionx, positiony, positionz] == 9)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("Press f or space to talk to the stranger.");
                    
                }
                //Index 90 is a shrine.
                if (Game.array[positionx, positiony, positionz] == 90)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("Press f or space pray at the shrine for a random bonus.");
                   
                }
                //Index 900 is a lever.
                if (Game.array[positionx, positiony, positionz] == 900)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("Press f or space to use the lever.");
                    
                }
                //Index 10 is a trap, it deals damage unless the players wisdom is high enough and a chance to poison is checked.
                if (Game.array[positionx, positiony, positionz] == 10)
                {
                    // With wisdom of 100 or more the trap is disarmed. Below that it costs a flat
                    // 20 health and may poison. Either way the cell becomes 2, so a trap fires
                    // once. rand.Next(0, wisdom) requires wisdom of 0 or more, because Next throws
                    // when the maximum is below the minimum.
                    int trapavoidanceroll = rand.Next(0, Player.wisdom);
                    if (Player.wisdom < 100)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You accidently set off a trap.");
                        Console.ResetColor();
                        if (Player.ispoisoned == false)
                        {
                            // The roll is 0 to 99. With poisonresistance 50, rolls of 51 to 99
                            // poison, a 49 in 100 chance. A player who is already poisoned is not
                            // rolled again.
                            int poisonchance = rand.Next(0, 100);
                            if (poisonchance > Player.poisonresistance)
                            {
                                Player.ispoisoned = true;
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine("You were poisoned by the trap. Consuming a health potion will cure you.");
                                Console.ResetColor();  
                            }
                        }
                        // Death is tested only at the end of the turn. Health may therefore sit at
                        // or below 0 while the player still chooses this turn's action.
                        Player.health -= 20;
                        Game.array[positionx, positiony, positionz] = 2;
                    }
                    else
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Green;
                        Console.WriteLine("You deactivate the trap.");
                        Console.ResetColor();
                        Game.array[positionx, positiony, positionz] = 2;  
                    }

                    
                }



                // A move ends the turn only when the target cell holds a passable code. Blocked
                // moves, I, T, Q, E, unknown keys, and F or Space on a cell with nothing to act on
                // all keep this loop reading.
                while (validkey == true && quit == false)
                {//Main input



                    // Passing false echoes the pressed key to the console.
                    ConsoleKeyInfo keys = Console.ReadKey(false);
                    switch (keys.Key)
                    {

                        case ConsoleKey.I:
                            // The inventory is unavailable when MainMenu.selection is 1. In that
                            // case the key is ignored without a message.
                            if (MainMenu.selection != 1)
                            {
                                DisplayInventory();//Calls for the inventory to be displayed.
                            }
                            break;
                        case ConsoleKey.T:
                            // Flips Game.trippy. The lever's temporary effects also force it on
                            // every turn and off when they expire, which overrides this toggle
                            // while they run.
                            if (Game.trippy == true)
                            { Game.trippy = false; }
                            else 
                            { Game.trippy = true; }
                            break;

                        case ConsoleKey.Q:
                            // Drinking does not end the turn, so the player can drink and then
                            // still move.
                            ConsumeHealthPotion();
                            break;

                        case ConsoleKey.E:
                            ConsumeStaminaPotion();
                            break;

                        case ConsoleKey.RightArrow:
                            // These are the walkable codes; any other code blocks the move and the
                            // loop keeps reading. Code 15 is in the list despite its invisible
                            // wall label. Right and D both step to z + 1. The neighbouring index
                            // must lie inside Game.array, since it is indexed without a bounds
                            // check.
                            if (Game.array[positionx, positiony, positionz + 1] == 1 ||
                            Game.array[positionx, positiony, positionz + 1] == 2 ||
                            Game.array[positionx, positiony, positionz + 1] == 3 ||
                            Game.array[positionx, positiony, positionz + 1] == 4 ||
                            Game.array[positionx, positiony, positionz + 1] == 40 ||
                            Game.array[positionx, positiony, positionz + 1] == 400 ||
                            Game.array[positionx, positiony, positionz + 1] == 5 ||
                            Game.array[positionx, positiony, positionz + 1] == 6 ||
                            Game.array[positionx, positiony, positionz + 1] == 7 ||
                            Game.array[positionx, positiony, positionz + 1] == 8 ||
                            Game.array[positionx, positiony, positionz + 1] == 90 ||
                            Game.array[positionx, positiony, positionz + 1] == 900 ||
                            Game.array[positionx, positiony, positionz + 1] == 9 ||
                            Game.array[positionx, positiony, positionz + 1] == 10 ||
                            Game.array[positionx, positiony, positionz + 1] == 11 ||
                            Game.array[positionx, positiony, positionz + 1] == 15 ||//invisible wall
                            Game.array[positionx, positiony, positionz + 1] == 16 ||
                            Game.array[positionx, positiony, positionz + 1] == 17 ||
                            Game.array[positionx, positiony, positionz + 1] == 18 ||
                            Game.array[positionx, positiony, positionz + 1] == 13 ||
                            Game.array[positionx, positiony, positionz + 1] == 14)
                            {

                                positionz = positionz + 1;
                                validkey = false;

                            }
                            break;
                        case ConsoleKey.D:
                            // Same passable list as the Right arrow case. A code added to one
                            // movement list has to be added to all eight to behave the same in
                            // every direction.
                            if (Game.array[positionx, positiony, positionz+1] == 1 ||
                                Game.array[positionx, positiony, positionz+1] == 2 ||
                                Game.array[positionx, positiony, positionz+1] == 3 ||
                                Game.array[positionx, positiony, positionz+1] == 4 ||
                                Game.array[positionx, positiony, positionz+1] == 40 ||
                                Game.array[positionx, positiony, positionz+1] == 400 ||
                                Game.array[positionx, positiony, positionz+1] == 5 ||
                                Game.array[positionx, positiony, positionz+1] == 6 ||
                                Game.array[positionx, positiony, positionz+1] == 7 ||
                                Game.array[positionx, positiony, positionz+1] == 8 ||
                                Game.array[positionx, positiony, positionz+1] == 90 ||
                                Game.array[positionx, positiony, positionz+1] == 900 ||
                                Game.array[positionx, positiony, positionz+1] == 9 ||
                                Game.array[positionx, positiony, positionz+1] == 10 ||
                                Game.array[positionx, positiony, positionz+1] == 11 ||
                                Game.array[positionx, positiony, positionz+1] == 15 ||//invisible wall
                                Game.array[positionx, positiony, positionz+1] == 16 ||
                                Game.array[positionx, positiony, positionz+1] == 17 ||
                                Game.array[positionx, positiony, positionz+1] == 18||
                                Game.array[positionx, positiony, positionz + 1] == 13 ||
                                Game.array[positionx, positiony, positionz + 1] == 14)
                                {

                                    positionz = positionz + 1;
                                    validkey = false;

                                } //End if walls
                            break;
                        case ConsoleKey.LeftArrow:
                            // Left and A step to z - 1 with the same passable list.
                            if (Game.array[positionx, positiony, positionz - 1] == 1 ||
                                Game.array[positionx, positiony, positionz - 1] == 2 ||
                                Game.array[positionx, positiony, positionz - 1] == 3 ||
                                Game.array[positionx, positiony, positionz - 1] == 4 ||
                                Game.array[positionx, positiony, positionz - 1] == 40 ||
                                Game.array[positionx, positiony, positionz - 1] == 400 ||
                                Game.array[positionx, positiony, positionz - 1] == 5 ||
                                Game.array[positionx, positiony, positionz - 1] == 6 ||
                                Game.array[positionx, positiony, positionz - 1] == 7 ||
                                Game.array[positionx, positiony, positionz - 1] == 8 ||
                                Game.array[positionx, positiony, positionz - 1] == 90 || 
                                Game.array[positionx, positiony, positionz - 1] == 900 ||
                                Game.array[positionx, positiony, positionz - 1] == 9 ||
                                Game.array[positionx, positiony, positionz - 1] == 10 ||
                                Game.array[positionx, positiony, positionz - 1] == 11 ||
                                Game.array[positionx, positiony, positionz - 1] == 15 ||//invisible wall
                                Game.array[positionx, positiony, positionz - 1] == 16 ||
                                Game.array[positionx, positiony, positionz - 1] == 17 ||
                                Game.array[positionx, positiony, positionz - 1] == 18||
                            Game.array[positionx, positiony, positionz - 1] == 13||
                            Game.array[positionx, positiony, positionz - 1] == 14)
                            {

                                positionz = positionz - 1;
                                validkey = false;

                            }

                            break;
                        case ConsoleKey.A:
                            if (Game.array[positionx, positiony, positionz - 1] == 1 ||
                                Game.array[positionx, positiony, positionz - 1] == 2 ||
                                Game.array[positionx, positiony, positionz - 1] == 3 ||
                                Game.array[positionx, positiony, positionz - 1] == 4 ||
                                Game.array[positionx, positiony, positionz - 1] == 40 ||
                                Game.array[positionx, positiony, positionz - 1] == 400 ||
                                Game.array[positionx, positiony, positionz - 1] == 5 ||
                                Game.array[positionx, positiony, positionz - 1] == 6 ||
                                Game.array[positionx, positiony, positionz - 1] == 7 ||
                                Game.array[positionx, positiony, positionz - 1] == 8 ||
                                Game.array[positionx, positiony, positionz - 1] == 90 ||
                                Game.array[positionx, positiony, positionz - 1] == 900 ||
                                Game.array[positionx, positiony, positionz - 1] == 9 ||
                                Game.array[positionx, positiony, positionz - 1] == 10 ||
                                Game.array[positionx, positiony, positionz - 1] == 11 ||
                                Game.array[positionx, positiony, positionz - 1] == 15 ||//invisible wall
                                Game.array[positionx, positiony, positionz - 1] == 16 ||
                                Game.array[positionx, positiony, positionz - 1] == 17 ||
                                Game.array[positionx, positiony, positionz - 1] == 18||
                                Game.array[positionx, positiony, positionz - 1] == 13 ||
                                Game.array[positionx, positiony, positionz - 1] == 14)
                            {

                                positionz = positionz - 1;
                                validkey = false;

                            } //End if walls
                            break;
                        case ConsoleKey.DownArrow:
                            // Down and S step to x + 1 with the same passable list.
                            if (Game.array[positionx+1, positiony, positionz] == 1 ||
                                Game.array[positionx+1, positiony, positionz] == 2 ||
                                Game.array[positionx+1, positiony, positionz] == 3 ||
                                Game.array[positionx+1, positiony, positionz] == 4 ||
                                Game.array[positionx+1, positiony, positionz] == 40 ||
                                Game.array[positionx + 1, positiony, positionz] == 400 ||
                                Game.array[positionx+1, positiony, positionz] == 5 ||
                                Game.array[positionx+1, positiony, positionz] == 6 ||
                                Game.array[positionx+1, positiony, positionz] == 7 ||
                                Game.array[positionx+1, positiony, positionz] == 8 ||
                                Game.array[positionx+1, positiony, positionz] == 90 ||
                                Game.array[positionx+1, positiony, positionz] == 900 ||
                                Game.array[positionx+1, positiony, positionz] == 9 ||
                                Game.array[positionx+1, positiony, positionz] == 10 ||
                                Game.array[positionx+1, positiony, positionz] == 11 ||
                                Game.array[positionx + 1, positiony, positionz] == 15 ||//invisible wall
                                Game.array[positionx + 1, positiony, positionz] == 16 ||
                                Game.array[positionx + 1, positiony, positionz] == 17 ||
                                Game.array[positionx + 1, positiony, positionz] == 18||
                                Game.array[positionx + 1, positiony, positionz] == 13 ||
                                Game.array[positionx + 1, positiony, positionz] == 14)
                            {

                                positionx = positionx + 1;
                                validkey = false;

                            } //End if walls
                            break;
                        case ConsoleKey.S:
                            if (Game.array[positionx+1, positiony, positionz] == 1 ||
                                Game.array[positionx+1, positiony, positionz] == 2 ||
                                Game.array[positionx+1, positiony, positionz] == 3 ||
                                Game.array[positionx+1, positiony, positionz] == 4 ||
                                Game.array[positionx + 1, positiony, positionz] == 40 ||
                                Game.array[positionx+1, positiony, positionz] == 400 ||
                                Game.array[positionx+1, positiony, positionz] == 5 ||
                                Game.array[positionx+1, positiony, positionz] == 6 ||
                                Game.array[positionx+1, positiony, positionz] == 7 ||
                                Game.array[positionx+1, positiony, positionz] == 8 ||
                                Game.array[positionx+1, positiony, positionz] == 90 || 
                                Game.array[positionx+1, positiony, positionz] == 900 ||
                                Game.array[positionx+1, positiony, positionz] == 9 ||
                                Game.array[positionx+1, positiony, positionz] == 10 ||
                                Game.array[positionx+1, positiony, positionz] == 11 ||
                                Game.array[positionx + 1, positiony, positionz] == 15 ||//invisible wall
                                Game.array[positionx + 1, positiony, positionz] == 16 ||
                                Game.array[positionx + 1, positiony, positionz] == 17 ||
                                Game.array[positionx + 1, positiony, positionz] == 18 ||
                                Game.array[positionx + 1, positiony, positionz] == 13 ||
                                Game.array[positionx + 1, positiony, positionz] == 14)
                            {

                                positionx = positionx + 1;
                                validkey = false;

                            }//End if walls
                            break;
                        case ConsoleKey.UpArrow:
                            // Up and W step to x - 1 with the same passable list.
                            if (Game.array[positionx - 1, positiony, positionz] == 1 ||
                                Game.array[positionx - 1, positiony, positionz] == 2 ||
                                Game.array[positionx - 1, positiony, positionz] == 3 ||
                                Game.array[positionx - 1, positiony, positionz] == 4 ||
                                Game.array[positionx - 1, positiony, positionz] == 40 ||
                                Game.array[positionx - 1, positiony, positionz] == 400 ||
                                Game.array[positionx - 1, positiony, positionz] == 5 ||
                                Game.array[positionx - 1, positiony, positionz] == 6 ||
                                Game.array[positionx - 1, positiony, positionz] == 7 ||
                                Game.array[positionx - 1, positiony, positionz] == 8 ||
                                Game.array[positionx - 1, positiony, positionz] == 90 ||
                                Game.array[positionx - 1, positiony, positionz] == 900 ||
                                Game.array[positionx - 1, positiony, positionz] == 9 ||
                                Game.array[positionx - 1, positiony, positionz] == 10 ||
                                Game.array[positionx - 1, positiony, positionz] == 11 ||
                                Game.array[positionx - 1, positiony, positionz] == 15 ||//invisible wall
                                Game.array[positionx - 1, positiony, positionz] == 16 ||
                                Game.array[positionx - 1, positiony, positionz] == 17 ||
                                Game.array[positionx - 1, positiony, positionz] == 18 ||
                                Game.array[positionx - 1, positiony, positionz] == 13 ||
                                Game.array[positionx - 1, positiony, positionz] == 14)
                            {

                                positionx = positionx - 1;
                                validkey = false;

                            }//End if walls
                            break;
                        case ConsoleKey.W:
                            if (Game.array[positionx - 1, positiony, positionz] == 1 ||
                                Game.array[positionx - 1, positiony, positionz] == 2 ||
                                Game.array[positionx - 1, positiony, positionz] == 3 ||
                                Game.array[positionx - 1, positiony, positionz] == 4 ||
                                Game.array[positionx - 1, positiony, positionz] == 40 ||
                                Game.array[positionx - 1, positiony, positionz] == 400 ||
                                Game.array[positionx - 1, positiony, positionz] == 5 ||
                                Game.array[positionx - 1, positiony, positionz] == 6 ||
                                Game.array[positionx - 1, positiony, positionz] == 7 ||
                                Game.array[positionx - 1, positiony, positionz] == 8 ||
                            Game.array[positionx - 1, positiony, positionz] == 90 ||
                            Game.array[positionx - 1, positiony, positionz] == 900 || 
                            Game.array[positionx - 1, positiony, positionz] == 9 ||
                            Game.array[positionx - 1, positiony, positionz] == 10 ||
                            Game.array[positionx - 1, positiony, positionz] == 11 ||
                            Game.array[positionx - 1, positiony, positionz] == 15 ||//invisible wall
                            Game.array[positionx - 1, positiony, positionz] == 16 ||
                            Game.array[positionx - 1, positiony, positionz] == 17 ||
                            Game.array[positionx - 1, positiony, positionz] == 18 ||
                            Game.array[positionx - 1, positiony, positionz] == 13 ||
                            Game.array[positionx - 1, positiony, positionz] == 14)
                            {

                                positionx = positionx - 1;
                                validkey = false;

                            }//End if walls
                            break;

                        case ConsoleKey.H:
                            // Help ends the turn, so enemies move and the timed effects tick after
                            // it.
                            MainMenu.Help();
                            validkey = false;
                            break;

                        case ConsoleKey.P:
                            validkey = false;
                            // Ending the turn here lets the outer loop test quit right after the
                            // end-of-turn steps.
                            MainMenu.Quit();
                            break;

                        case ConsoleKey.O:
                            validkey = false;
                            // O calls Resetplayer mid-game. With quit false, it either clears
                            // firstplay or sets quit, which ends Play. With quit true, it restores
                            // all stats.
                            Resetplayer();
                            break;

                        case ConsoleKey.F://Various items functions are called here if the player are on a position thats a chest, 
                                          //an npc or a potion or stairs.
                            if (Game.array[positionx, positiony, positionz] == 3)
                            {
                                // A potion cell ends the turn only through pickUpPotion. Each
                                // check in this case is a separate if, so one press can act on
                                // more than one code.
                                Potion p = new Potion();
                                p.pickUpPotion();
                                validkey = false;
                            }

                            // Stairs change positiony before the later checks run, so those checks
                            // read the cell at the same x and z on the new level. The else if
                            // keeps a press that went up from going straight back down when the
                            // new cell is 6. A chest, NPC, shrine or lever there would still be
                            // acted on in the same press.
                            if (Game.array[positionx, positiony, positionz] == 5)
                            {

                                Player.positiony = Player.positiony + 1;
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                Console.WriteLine("You go up the stairs.");
                                Console.ResetColor();
                                Game.setcoursorpositionfortext(1);
                                
                                Console.WriteLine("You are now on level " + Player.positiony + ".");
                                validkey = false;
                            }
                            else if (Game.array[positionx, positiony, positionz] == 6)
                            {

                                Player.positiony = Player.positiony - 1;
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                Console.WriteLine("You go down the stairs.");
                                Console.ResetColor();
                                Game.setcoursorpositionfortext(1);
                                
                                Console.WriteLine("You are now on level " + Player.positiony + ".");
                                validkey = false;
                            }

                            if (Game.array[positionx, positiony, positionz] == 8 || Game.array[positionx, positiony, positionz] == 11)
                            {
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                Console.WriteLine("You open the chest.");
                                Console.ResetColor();
                                // The chest cell is set to 2 after use, so it cannot be opened
                                // again.
                                Chest c = new Chest();
                                c.chestuse();
                                Game.array[positionx, positiony, positionz] = 2;
                                validkey = false;
                            }

                            if (Game.array[positionx, positiony, positionz] == 9)
                            {
                                // The NPC cell is not changed here, so the player can talk again
                                // on a later turn.
                                NPC n = new NPC();
                                n.talk();
                                validkey = false;
                            }
                            if (Game.array[positionx, positiony, positionz] == 90)
                            {
                                // A blessing is granted only when none is active. The roll is 0 to
                                // 99: 0 to 50 gives attack (51 in 100) and 51 to 99 gives defense
                                // (49 in 100). The two ifs cannot both fire.
                                if (attackblessed == false &&  defenseblessed == false)
                                {
                                    int shrinecheck = rand.Next(0, 100);
                                    if (shrinecheck <= 50)
                                    {
                                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                        Game.setcoursorpositionfortext(1);
                                        Console.ForegroundColor = ConsoleColor.Green;
                                        Console.WriteLine("You gain a temporary attack bonus.");
                                        Console.ResetColor();
                                        attackblessed = true;
                                    }
                                    if (shrinecheck > 50 )
                                    {
                                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                        Game.setcoursorpositionfortext(1);
                                        Console.ForegroundColor = ConsoleColor.Green;
                                        Console.WriteLine("You gain a temporary defense bonus.");
                                        Console.ResetColor();
                                        defenseblessed = true;
                                    }
                                }
                                else
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine("You are already blessed.");
                                    Console.ResetColor();
                                }
                                validkey = false;
                            }
                            // The lever starts each missing visibility effect through its
                            // temporary flag, and the end-of-turn code then switches the permanent
                            // flag on. If it is pulled again while the effects run, both permanent
                            // and both temporary flags are true. Both messages then print, and the
                            // timers keep counting rather than restarting.
                            if (Game.array[positionx, positiony, positionz] == 900)
                            {
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.WriteLine("You pull the lever");
                                if (Player.trapsvisible == false)
                                {
                                    Player.temptrapsvisible = true;
                                }
                                if (Player.hiddenroomsvisible == false)
                                {
                                    Player.temphiddenroomsvisible = true;
                                }
                                if (Player.hiddenroomsvisible == true && Player.trapsvisible == true)
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.WriteLine("Nothing happens");
                                }
                                if (Player.temphiddenroomsvisible == true && Player.temptrapsvisible == true)
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.WriteLine("You feel a little weird...");
                                }
                                validkey = false;
                            }

                            break;

                        case ConsoleKey.Spacebar://Same as above but with spacebar as input.
                            // Repeats the F case line for line, so a change to one case has to be
                            // made to both.
                            if (Game.array[positionx, positiony, positionz] == 3)
                            {
                                Potion p = new Potion();
                                p.pickUpPotion();
                                validkey = false;
                            }
                            
                            if (Game.array[positionx, positiony, positionz] == 5)
                            {
                                
                                Player.positiony = Player.positiony + 1;
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                Console.WriteLine("You go up the stairs.");
                                Console.ResetColor();
                                Game.setcoursorpositionfortext(1);
                                
                                Console.WriteLine("You are now on level " + Player.positiony + ".");
                                validkey = false;
                            }
                            else if (Game.array[positionx, positiony, positionz] == 6)
                            {
                                
                                Player.positiony = Player.positiony - 1;
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                Console.WriteLine("You go down the stairs.");
                                Console.ResetColor();
                                Game.setcoursorpositionfortext(1);
                                
                                Console.WriteLine("You are now on level " + Player.positiony + ".");
                                validkey = false;
                            }

                            if (Game.array[positionx, positiony, positionz] == 8 || Game.array[positionx, positiony, positionz] == 11)
                            {
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.ForegroundColor = ConsoleColor.Yellow;
                                Console.WriteLine("You open the chest.");
                                Console.ResetColor();
                                Chest c = new Chest();
                                c.chestuse();
                                Game.array[positionx, positiony, positionz] = 2;
                                validkey = false;
                            }

                            if (Game.array[positionx, positiony, positionz] == 9)
                            {
                                NPC n = new NPC();
                                n.talk();
                                validkey = false;
                            }
                            if (Game.array[positionx, positiony, positionz] == 90)
                            {
                                if (Player.attackblessed == false && Player.defenseblessed == false)
                                {
                                    int shrinecheck = rand.Next(0, 100);
                                    if (shrinecheck <= 50)
                                    {
                                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                        Game.setcoursorpositionfortext(1);
                                        Console.ForegroundColor = ConsoleColor.Green;
                                        Console.WriteLine("You gain a temporary attack bonus.");
                                        Console.ResetColor();
                                        Player.attackblessed = true;
                                    }
                                    if (shrinecheck > 50)
                                    {
                                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                        Game.setcoursorpositionfortext(1);
                                        Console.ForegroundColor = ConsoleColor.Green;
                                        Console.WriteLine("You gain a temporary defense bonus.");
                                        Console.ResetColor();
                                        Player.defenseblessed = true;
                                    }
                                }
                                else
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine("You are already blessed.");
                                    Console.ResetColor();
                                }
                                validkey = false;
                            }
                            if (Game.array[positionx, positiony, positionz] == 900)
                            {
                                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                Game.setcoursorpositionfortext(1);
                                Console.WriteLine("You pull the lever");
                                if (Player.trapsvisible == false)
                                {
                                    Player.temptrapsvisible = true;
                                }
                                if (Player.hiddenroomsvisible == false)
                                {
                                    Player.temphiddenroomsvisible = true;
                                }
                                if (Player.hiddenroomsvisible == true && Player.trapsvisible == true)
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.WriteLine("Nothing happens");
                                }
                                if (Player.temphiddenroomsvisible == true && Player.temptrapsvisible == true)
                                {
                                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                                    Game.setcoursorpositionfortext(1);
                                    Console.WriteLine("You feel a little weird...");
                                }
                                validkey = false;

                            }
                            break;

                        default:
                            // Unknown keys only print a hint, and the turn is not used.
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.WriteLine("Invalid input, type 'H' for help");
                            Console.ResetColor();
                            break;

                    }//End switch

                }//End whileloop
                // Runs only after a turn-ending key, so enemies move once per completed player
                // action and after the player's move.
                SmallEnemy.Move();//Makes sure that enemies move each turn based on the players position.
                // Rebuilt from the slot fields every turn, which is why an active blessing bonus
                // is added again below on every turn. Example: helmet 2, body 5, other slots 0 and
                // a defense blessing give 7 + 50 = 57.
                Player.defense = Player.bootsdefense + Player.glovesdefense + Player.helmetdefense + Player.legsdefense + Player.bodydefense;
                Player.attack = Player.swordattack;

                if(Player.ispoisoned)//Poisoned players lose 1 health each turn.
                {
                    // Poison can take health to 0 or below, and the death test at the end of the
                    // turn catches it.
                    health--;
                }

                if (attackblessed)//attack rises, after x many turns the shrine will wear off.
                {
                    // Because attack was just rebuilt, the +20 applies to this turn only and is
                    // added again each turn. The counter reaches 26 on the 26th blessed turn,
                    // which removes the bonus again, so the bonus lasts 25 turns.
                    attack += 20;
                    timeblessed++;
                    if(timeblessed > 25)
                    {
                        // Subtracting undoes the addition made a few lines above in the same turn,
                        // so the expiry turn carries no bonus.
                        attack -= 20;
                        attackblessed = false;
                        timeblessed = 0;
                    }
                }

                if (defenseblessed)//defense rises, after x many turns the shrine will wear off.
                {
                    // Same timing as the attack blessing, with +50 to defense.
                    defense += 50;
                    timeblessed++;
                    if (timeblessed > 25)
                    {
                        defense -= 50;
                        defenseblessed = false;
                        timeblessed = 0;
                    }
                }

                if (temptrapsvisible)
                {
                    // The effect lasts 20 turns: the counter passes 20 on the 21st. Expiry
                    // switches trapsvisible and Game.trippy off, even if something else had set
                    // them in the meantime.
                    temptrapsvisibleduration++;
                    trapsvisible = true;

                    if(Game.trippy == false)
                    {
                        Game.trippy = true;
                    }

                    if (temptrapsvisibleduration > 20)
                    {
                        temptrapsvisible = false;
                        trapsvisible = false;
                        temptrapsvisibleduration = 0;
                        if(Game.trippy == true)
                        {
                            Game.trippy = false;
                        }
                    }
                }

                if (temphiddenroomsvisible)
                {
                    // Works like the trap timer above. Both temporary effects start from the same
                    // lever pull, so their counters expire on the same turn.
                    temphiddenroomsvisibleduration++;
                    hiddenroomsvisible = true;
                    if (Game.trippy == false)
                    {
                        Game.trippy = true;
                    }
                    if (temphiddenroomsvisibleduration > 20)
                    {
                        temphiddenroomsvisible = false;
                        hiddenroomsvisible = false;
                        temphiddenroomsvisibleduration = 0;
                        if (Game.trippy == true)
                        {
                            Game.trippy = false;
                        }
                    }
                }



                //I needed to call for the level to be drawn a second time since I need to player to move before the enemies, but then the level wont be drawn at all.
                Game.drawlevel();

                //Index 7 is the boss.
                if (Game.array[positionx, positiony, positionz] == 7)
                {
                    // Unlike small enemies, which are met at the start of the next turn, the boss
                    // is engaged in the same turn the player steps onto it.
                    if(stamina > 0)
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        // A new BossEnemy is built on every check.
                        BossEnemy be = new BossEnemy();
                        be.attackPlayer();
                    
                    }
                    else
                    {
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You need stamina engage this enemy.");
                        Console.ResetColor();
                    }
                }

                // Skipping Die while quit is set spares a quitting player the death screen. Die
                // leaves health at or below 0, because Resetplayer restores stats only when quit
                // was already true, so the outer loop ends after it returns.
                if(Player.health <= 0 && quit == false)
                {
                    Die();
                }



            }//End whileloop heath and quit
            
            
        }//End Play

        /// <summary>
        /// Shows the death banner, waits for Enter, then calls Resetplayer. Play calls it only with
        /// quit false, so Resetplayer takes its non-reset branch. That branch sets quit, Game.menu
        /// to false and Game.startmessage to true, or on the very first call only clears firstplay.
        /// </summary>
        public static void Die()
        {
            Console.Clear();


            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(" ");
            Console.WriteLine(" ");
            Console.WriteLine(" ");
            Console.WriteLine(" ");
            Console.WriteLine("                               ,     \\    /      ,");
            Console.WriteLine("                              / \\    )\\__/(     / \\");
            Console.WriteLine("                             /   \\  (_\\  /_)   /   \\");
            Console.WriteLine("          __________________/_____\\__\\@  @/___/_____\\_________________");
            Console.WriteLine("          |                           \\../                           |");
            Console.WriteLine("          |                            \\/                            |");
            Console.WriteLine("          |                                                          |");
            Console.WriteLine("          |      WITH GREAT REGRET WE MUST ANNOUNCE YOUR DEATH       |");
            Console.WriteLine("          |           IN BATTLE WITH THE FORCES OF CHAOS             |");
            Console.WriteLine("          |                 FAREWELL MIGHTY WARRIOR                  |");
            Console.WriteLine("          |                                                          |");
            Console.WriteLine("          |                                                          |");
            Console.WriteLine("          |            Press the enter key to start again.           |");
            Console.WriteLine("          |                                                          |");
            Console.WriteLine("          |                                                          |");
            Console.WriteLine("          |__________________________________________________________|");
            Console.WriteLine("                      |    / \\ /      \\ /       \\ / \\    |");
            Console.WriteLine("                      |  /    V        ))        V    \\  |");
            Console.WriteLine("                      |/      `       //         '      \\|");
            Console.WriteLine("                      `               V                  '");
            Console.ResetColor();
            // ReadLine waits for Enter, and any text typed before it is discarded.
            Console.ReadLine();

            Resetplayer();

            return;

        }//End Die

        /// <summary>
        /// Rolls 1 to 10 damage, adds a bonus that depends on MainMenu.selection, spends 5 stamina,
        /// prints the result and applies vampiric healing. It then returns the damage for the
        /// caller to apply to the enemy. Example for selection 3 with attack 7: a roll of 4 gives
        /// 11.
        /// </summary>
        public static int Attack()
        {//Sword attack 
            // A new Random is created on each call.
            Random rand = new Random();
            int damage = rand.Next(1,11);
            if (MainMenu.selection == 3 || MainMenu.selection ==4)
            {//If playing as the warrior of ranger (selection 3) or the enchanter and paladin (selection 4) they attack adds to the damage. 
                damage = damage + attack;
            }
            else
            {
                // Other selections add rand.Next(1, wisdom), a value from 1 to wisdom - 1. With
                // wisdom 1 the bonus is always 1, and wisdom 0 adds nothing. Example: wisdom 10, a
                // roll of 6 and a bonus of 3 give 9.
                if (wisdom > 0)
                {
                    damage = damage + rand.Next(1, wisdom);
                }
            }
            
            // Stamina is spent even when it is already 0, and the floor keeps it from going
            // negative. Checking stamina before a fight is left to the caller, as Play does before
            // starting one.
            stamina = stamina - 5;
            if (stamina < 0)
            {
                stamina = 0;
            }
            Console.SetCursorPosition(0, Game.currenttextcursorposition);
            Game.setcoursorpositionfortext(1);
            Console.WriteLine("You deal " + damage + " damage to the Enemy.");
            if (vampsword == true)
            {
                // Heals 0 to 4, and any excess over maxhealth is cut off: at 98 of 100, a heal of
                // 4 ends at 100. The printed amount is the roll, not the health actually gained.
                int heals = rand.Next(0, 5);
                health = health + heals;
                if(health > maxhealth)
                {
                    health = maxhealth;
                }
                Console.WriteLine("Your vampiric sword heals you for " + heals + " health.");

            }

       
            return damage;

        }//End Attack

        /// <summary>
        /// Has two modes keyed on quit. With quit true, it restores every starting value, empties
        /// the inventory and slot fields, and clears quit so the next Play starts fresh. With quit
        /// false, it changes no stats.
        /// </summary>
        public static void Resetplayer()
        {//After dying  the player has to agree to restart, this function will then revert the player stats to what they were when
         //they started the game, if the player quits the game it will simply go back to main menu without anything being reset.

            if (quit == true)
            {
                // attack and defense are not set here. Play rebuilds them from the zeroed slot
                // fields at the end of the next completed turn.
                positionx = Game.startpointx;
                positionz = Game.startpointz;
                positiony = 0;

                health = 100;
                healthPotionAmount = 0;
                wisdom = 0;
                stamina = 100;
                maxhealth = 100;
                maxstamina = 100;
                staminaPotionAmount = 0;
                gold = 10;

                hiddenroomsvisible = false;
                vampsword = false;
                trapsvisible = false;
                // Clearing quit lets a later call to Play run its loops.
                quit = false;
                ispoisoned = false;
                poisonresistance = 50;

                attackblessed = false;
                defenseblessed = false;
                timeblessed = 0;

                // The slot fields are zeroed separately because ClearInventory only empties the
                // lists.
                ClearInventory();

                helmetdefense = 0;
                bodydefense = 0;
                swordattack = 0;
                glovesdefense = 0;
                bootsdefense = 0;
                legsdefense = 0;

                temptrapsvisibleduration = 0;
                temptrapsvisible = false;
                temphiddenroomsvisibleduration = 0;
                temphiddenroomsvisible = false;

                // Game.trippy is turned off along with the lever timers, so no lever effect
                // outlives the reset.
                Game.trippy = false;
            }
            else
            {
                // firstplay is tested for false before the block that sets it false. The first
                // call therefore changes only firstplay and leaves quit false. Every later call
                // sets quit, which stops Play's loops.
                if (firstplay == false)
                {
                    Game.menu = false;
                    quit = true;
                    Game.startmessage = true;
                }
                if (firstplay == true)
                {
                    firstplay = false;
                }

            }
        }//End Resetplayer

        /// <summary>
        /// Allowed when at least one potion is held and either health is below maximum or the
        /// player is poisoned. A poisoned player at full health can still drink to cure the poison.
        /// </summary>
        public void ConsumeHealthPotion()
        {//This function will consume one health potion if available and the players health isnt full, or if the player is poisoned.

            if(healthPotionAmount > 0 && (health != maxhealth || ispoisoned == true))
            {

                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.ForegroundColor = ConsoleColor.DarkMagenta;
                Console.WriteLine("You used one health potion");
                Console.ResetColor();
                if (ispoisoned == true)
                {
                    ispoisoned = false;
                    Console.ForegroundColor = ConsoleColor.DarkMagenta;
                    Console.WriteLine("You are no longer poisoned.");
                    Console.ResetColor();
                
                }
                // Adds Potion.Strength unless that would pass maxhealth, in which case health is
                // set to maxhealth. With maxhealth 100 and a strength of 30, health 60 becomes 90
                // and health 80 becomes 100.
                if (health <= maxhealth - Potion.Strength)
                {
                    health = health + Potion.Strength;
                }
                else
                {
                    health = maxhealth;
                }
                // Exactly one potion is used per successful call.
                healthPotionAmount = healthPotionAmount - 1;
            }//End if
            else
            {
                // Both refusal messages print when no potions are held and health is full. Holding
                // potions at full health while not poisoned prints only the maximum message.
                if(healthPotionAmount <= 0)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("You dont have any health potions");
                    Console.ResetColor();
                }
                if(health == maxhealth)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("You health is at maximum");
                    Console.ResetColor();
                }
            }


        }//End ConsumeHealthPotion

        public void ConsumeStaminaPotion()
        {//This function will consume one stamina potion if available and the player doesnt already have full stamina.

            // Unlike health potions, stamina potions have no poison exception, so full stamina
            // always refuses them.
            if (staminaPotionAmount > 0 && stamina != maxstamina)
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.ForegroundColor = ConsoleColor.DarkMagenta;
                Console.WriteLine("You used one stamina potion");
                Console.ResetColor();
                // The threshold uses the constant 100, while the cap uses maxstamina. With
                // maxstamina at 100, as set here and in Resetplayer, the two agree. With a
                // strength of 30, stamina 50 becomes 80 and stamina 85 becomes 100.
                if (stamina <= 100 - Potion.Strength)
                {
                    stamina = stamina + Potion.Strength;
                }
                else
                {
                    stamina = maxstamina;
                }
                staminaPotionAmount = staminaPotionAmount - 1;
            }//End if
            else
            {
                if (staminaPotionAmount <= 0)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("You dont have any stamina potions");
                    Console.ResetColor();
                }
                // Both messages print when the player has no stamina potions and full stamina.
                if (stamina == maxstamina)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.ForegroundColor = ConsoleColor.Green;
                    Console.WriteLine("Your stamina is at maximum");
                    Console.ResetColor();
                }
            }
        }//End ConsumeStamina

    }//End Player
}//End NameSpace
