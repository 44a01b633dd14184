/*
 * Runs a modal shop screen. Each pass redraws nine options at fixed rows, highlights the selected
 * one in green, then reads a single key. Arrow keys move the selection with wraparound, Enter
 * applies the chosen purchase or sale directly to Player's static fields, and Escape ends the
 * loop, clears the screen, resets Game.currenttextcursorposition and redraws the level. Option 7
 * opens a nested loop for selling unequipped inventory items. Result messages go to a scrolling
 * area below the menu, tracked by cursorypos.
 */
using System;
using System.Linq;

namespace DandD_text_game
{
    class NPC
    {
        /// <summary>
        /// Price shared by the health, stamina and poison-resistance upgrades. The three one-time
        /// unlocks use upgradescost instead.
        /// </summary>
        int healthandstaminacost = 100;
        int upgradescost = 500;
        public void talk()
        {
            // Clears the game screen so the menu's fixed rows draw on a blank console.
            Console.Clear();
            bool npcshop = true;
            // Menu index from 1 to 9 in screen order. It drives both the green highlight and the
            // switch on Enter.
            int selection = 1;
            // Row for the next result message. It is advanced before each write, so the first
            // message lands on row 20, below the menu and its divider.
            int cursorypos = 19;

            while (npcshop)
            {
                Console.SetCursorPosition(20,5);
                // The colour is set before drawing and reset right after, so only the selected
                // line is green. Every line is redrawn each pass, which overwrites the old
                // highlight.
                if (selection == 1)
                    Console.ForegroundColor = ConsoleColor.Green;
                Console.SetCursorPosition(20, 1);
                Console.WriteLine("Buy max health increase for 100 gold.");
                Console.ResetColor();

                if (selection == 2)
                    Console.ForegroundColor = ConsoleColor.Green;
                Console.SetCursorPosition(19, 3);
                Console.WriteLine("Buy max stamina increase for 100 gold.");
                Console.ResetColor();

                // Each one-time unlock shows a (Bought) suffix once its Player flag is set. Each
                // pair of ifs is exclusive, so exactly one version is drawn on that row.
                if (!Player.vampsword)
                {
                    if (selection == 3)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(16, 5);
                    Console.WriteLine("Buy a vampiric sword enchantment for 500 gold");
                    Console.ResetColor();
                }
                if (Player.vampsword)
                {
                    if (selection == 3)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(16, 5);
                    Console.WriteLine("Buy a vampiric sword enchantment for 500 gold (Bought)");
                    Console.ResetColor();
                }
                
                if (!Player.trapsvisible)
                {
                    if (selection == 4)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(20, 7);
                    Console.WriteLine("Show all traps on the map for 500 gold");
                    Console.ResetColor();
                }
                if (Player.trapsvisible)
                {
                    if (selection == 4)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(20, 7);
                    Console.WriteLine("Show all traps on the map for 500 gold (Bought)");
                    Console.ResetColor();
                }

                if (!Player.hiddenroomsvisible)
                {
                    if (selection == 5)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(16, 9);
                    Console.WriteLine("Show all hiddenrooms on the map for 500 gold");
                    Console.ResetColor();
                }
                if (Player.hiddenroomsvisible)
                {
                    if (selection == 5)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(16, 9);
                    Console.WriteLine("Show all hiddenrooms on the map for 500 gold (Bought)");
                    Console.ResetColor();
                }

                // Resistance rises in steps of 10 and is offered only while below 90, so from 0 it
                // stops at 90 after nine purchases.
                if (Player.poisonresistance < 90)
                {
                    if (selection == 6)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(10,11);
                    Console.WriteLine("Reduce your chance of getting poisoned by 10% for 100 gold");
                    Console.ResetColor();
                }
                if (Player.poisonresistance >= 90)
                {
                    if (selection == 6)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(10, 11);
                    Console.WriteLine("Reduce your chance of getting poisoned by 10% for 100 gold (Bought)");
                    Console.ResetColor();
                }

                // Option 7 only opens the sell list and has no price.
                if (selection == 7)
                    Console.ForegroundColor = ConsoleColor.Green;
                Console.SetCursorPosition(30, 13);
                Console.WriteLine("Sell items:");
                Console.ResetColor();

                // Potion counts are shown live. At zero or below the line reads (Empty), and the
                // sale on Enter does nothing.
                if (Player.healthPotionAmount > 0)
                {
                    if (selection == 8)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(25, 15);
                    Console.WriteLine("Sell health potion (" + Player.healthPotionAmount + ")");
                    Console.ResetColor();
                }
                if (Player.healthPotionAmount <= 0)
                {
                    if (selection == 8)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(25, 15);
                    Console.WriteLine("Sell health potion (Empty)");
                    Console.ResetColor();
                }

                if (Player.staminaPotionAmount > 0)
                {
                    if (selection == 9)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(25, 17);
                    Console.WriteLine("Sell stamina potion (" + Player.staminaPotionAmount + ")");
                    Console.ResetColor();
                }
                if (Player.staminaPotionAmount <= 0)
                {
                    if (selection == 9)
                        Console.ForegroundColor = ConsoleColor.Green;
                    Console.SetCursorPosition(25, 17);
                    Console.WriteLine("Sell stamina potion (Empty)");
                    Console.ResetColor();
                }
                // The previous WriteLine leaves the cursor on row 18, so this divider sits just
                // above the message rows.
                Console.WriteLine("─────────────────────────────────────────────────────────────────────────────────────");

                // ReadKey blocks for one key per pass, so the menu is redrawn after every key,
                // including keys the code ignores.
                var input = Console.ReadKey();
                // Down and Up wrap around the nine entries: Down from 9 goes to 1, and Up from 1
                // goes to 9.
                if (input.Key == ConsoleKey.DownArrow)
                {
                    selection++;
                    if (selection > 9)
                        selection = 1;
                }

                if (input.Key == ConsoleKey.UpArrow)
                {
                    selection--;
                    if (selection < 1)
                        selection = 9;
                }

                if (input.Key == ConsoleKey.Enter)
                {
                    // Messages move down one row per Enter. Past row 44 the row resets to 19, and
                    // older text there is overwritten because the screen is not cleared.
                    cursorypos += 1;
                    if (cursorypos > 44)
                        cursorypos = 19;
                    Console.SetCursorPosition(0, cursorypos);
                    switch (selection)
                    {
                        case 1:
                            // Buying raises both the cap and current health by 10 for 100 gold, so
                            // the player gains the full 10 at once.
                            if(Player.gold >= healthandstaminacost)
                            {
                                Player.gold -= healthandstaminacost;
                                Player.maxhealth += 10;
                                Player.health += 10;
                                Console.WriteLine("Max health increased to " + Player.maxhealth);
                            }
                            else
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine("You dont have enough gold");
                                Console.ResetColor();
                            }
                            
                            break;
                        // Mirrors option 1 for stamina: both the cap and the current value rise by
                        // 10.
                        case 2:
                            if (Player.gold >= healthandstaminacost)
                            {
                                Player.gold -= healthandstaminacost;
                                Player.maxstamina += 10;
                                Player.stamina += 10;
                                Console.WriteLine("Max stamina increased to " + Player.maxstamina);
                            }
                            else
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine("You dont have enough gold");
                                Console.ResetColor();
                            }
                            break;
                        case 3:
                            // When already bought, Enter on this option does nothing and prints no
                            // message. The same holds for options 4 and 5.
                            if (!Player.vampsword)
                            {
                                // The flag is set and the gold deducted only after the gold check
                                // passes, so a failed purchase changes nothing.
                                if (Player.gold >= upgradescost)
                                {
                                    Console.WriteLine("Your sword will now heal you a little health every time you hit.");
                                    Player.vampsword = true;
                                    Player.gold -= upgradescost;
                                }
                                else
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine("You dont have enough gold");
                                    Console.ResetColor();
                                }
                            }
                            break;
                        case 4:
                            if (!Player.trapsvisible)
                            {
                                if (Player.gold >= upgradescost)
                                {
                                    Console.WriteLine("All traps will now be diplayed on the map.");
                                    Player.trapsvisible = true;
                                    Player.gold -= upgradescost;
                                }
                                else
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine("You dont have enough gold");
                                    Console.ResetColor();
                                }
                            }
                            break;
                        case 5:
                            if (!Player.hiddenroomsvisible)
                            {
                                if (Player.gold >= upgradescost)
                                {
                                    Console.WriteLine("All hidden rooms will now be diplayed on the map.");
                                    Player.hiddenroomsvisible = true;
                                    Player.gold -= upgradescost;
                                }
                                else
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine("You dont have enough gold");
                                    Console.ResetColor();
                                }
                            }
                            break;
                        case 6:
                            // Because the check is below 90, the last purchase can lift resistance
                            // to at most 99.
                            if (Player.poisonresistance < 90)
                            {
                                if (Player.gold >= healthandstaminacost)
                                {
                                    Player.gold -= healthandstaminacost;
                                    Player.poisonresistance += 10;
                                    Console.WriteLine("Chance of getting poisoned reduced by 10%");
                                }
                                else
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine("You dont have enough gold");
                                    Console.ResetColor();
                                }
                            }
                            break;
                        case 7:
                            // The inventory is three parallel lists (names, stats and equipped
                            // flags) addressed by the same index. This nested loop redraws them
                            // from scratch on each key press until Escape.
                            bool inventory = false;
                            int inventoryselect = 0;
                            int inventorysize = 0;
                            while (inventory == false)
                            {
                                // Size is re-read every pass, so wraparound follows the list after
                                // a sale removes an entry.
                                inventorysize = Player.inventorynames.Count;
                                Console.Clear();
                                if (Player.inventorynames.Count < 1)
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine("Your inventory is empty");
                                    Console.ResetColor();
                                }
                                for (int i = 0; i < Player.inventorynames.Count; i++)
                                {
                                    // The selected row is green, other equipped rows are cyan, and
                                    // the rest use the default colour.
                                    if (inventoryselect == i)
                                    {
                                        Console.ForegroundColor = ConsoleColor.Green;
                                        Console.WriteLine(Player.inventorynames[i] + " (" + Player.inventorystats[i] + ") -Eqipped: " + Player.inventoryequiped[i]);
                                        Console.ResetColor();
                                    }
                                    else
                                    {
                                        if (Player.inventoryequiped[i])
                                        {
                                            Console.ForegroundColor = ConsoleColor.Cyan;
                                        }
                                        Console.WriteLine(Player.inventorynames[i] + " (" + Player.inventorystats[i] + ") -Eqipped: " + Player.inventoryequiped[i]);
                                        Console.ResetColor();
                                    }
                                }

                                var inventoryinput = Console.ReadKey();
                                if (inventoryinput.Key == ConsoleKey.DownArrow)
                                {
                                    inventoryselect++;
                                    // With an empty list inventorysize is 0, so Down resets to 0
                                    // and Up gives -1. The bounds check on Enter keeps either
                                    // value from indexing the lists.
                                    if (inventoryselect > inventorysize - 1)
                                        inventoryselect = 0;
                                }

                                if (inventoryinput.Key == ConsoleKey.UpArrow)
                                {
                                    inventoryselect--;
                                    if (inventoryselect < 0)
                                        inventoryselect = inventorysize - 1;
                                }
                                if (inventoryinput.Key == ConsoleKey.Enter)
                                {
                                    // Equipped items cannot be sold. After the last entry is sold,
                                    // the index can equal Count, and this check rejects that too.
                                    if (inventoryselect >= 0 && inventoryselect < Player.inventorynames.Count && Player.inventoryequiped[inventoryselect] == false)
                                    {
                                        // The sale pays the item's stat in gold, plus one extra
                                        // when the stat is below 1: stat 7 pays 7 and stat 0 pays
                                        // 1.
                                        Player.gold += Player.inventorystats[inventoryselect];
                                        if (Player.inventorystats[inventoryselect] < 1)
                                            Player.gold += 1;
                                        // All three lists lose the same index, so they stay
                                        // aligned. The selection is left unchanged and now points
                                        // at the next item, or past the end.
                                        Player.inventorynames.RemoveAt(inventoryselect);
                                        Player.inventoryequiped.RemoveAt(inventoryselect);
                                        Player.inventorystats.RemoveAt(inventoryselect);
                                    }
                                }
                                if (inventoryinput.Key == ConsoleKey.Escape)
                                {
                                    inventory = true;
                                    // Clearing here lets the shop loop redraw its menu on a blank
                                    // screen.
                                    Console.Clear();
                                }
                            }
                            break;
                        case 8:
                            // Each sale turns one potion into 50 gold. With none left, nothing is
                            // printed.
                            if(Player.healthPotionAmount > 0)
                            {
                                Player.healthPotionAmount -= 1;
                                Player.gold += 50;
                                Console.WriteLine("You sold a health potion for 50 gold.");
                            }   
                            break;
                        // Same as option 8, for stamina potions at 50 gold each.
                        case 9:
                            if (Player.staminaPotionAmount > 0)
                            {
                                Player.staminaPotionAmount -= 1;
                                Player.gold += 50;
                                Console.WriteLine("You sold a stamina potion for 50 gold.");
                            }
                            break;
                    }
                }
                // Escape is tested after the Enter handling, so the shop loop ends at the close of
                // this pass. An Escape pressed inside the sell list is consumed there and does not
                // close the shop.
                if (input.Key == ConsoleKey.Escape)
                {
                    npcshop = false;
                }
            }
            Console.Clear();
            // Restores the shared message row to its top value before Game.drawlevel repaints the
            // map that the shop screen erased.
            Game.currenttextcursorposition = Game.consolemessageheighttop;
            Game.drawlevel();
        }
    }
}
