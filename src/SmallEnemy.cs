/*
 * Drives the roaming enemies stored in Game.array as the values 4, 40 and 400 (the messages call
 * the latter two a spider and a bat). Move shifts each enemy on the player's current y layer by at
 * most one cell, and only into free cells holding 2. When the player stands on an enemy cell,
 * Attack sets that kind's health and damage, may offer an escape, and calls fight. fight trades
 * blows until one side falls and then calls Die, which clears the cell and awards wisdom.
 */
using System;
using System.Linq;

namespace DandD_text_game
{
    class SmallEnemy : Enemy
    {
        /// <summary>
        /// This field is static, so the damage cap chosen by Attack is shared by every SmallEnemy
        /// instance and persists until the next Attack.
        /// </summary>
        public static int attackdammage = 10;

        public static void Move()
        {
            Random random = new Random();
            // Enemies are found in this snapshot but moved in the live array. An enemy that steps
            // into a cell the loop has not reached yet is not found there again, so it moves at
            // most once per call.
            int[,,] before = (int[,,])Game.array.Clone();
            // Starting at 1 and stopping before xmax-1 and zmax-1 keeps every neighbour index x±1
            // and z±1 from going below 0 or reaching the maximum.
            for (int x = 1; x < MainMenu.xmax-1; x++)
            {
                for (int z = 1; z < MainMenu.zmax-1; z++)
                {
                    // Only the player's y layer is scanned, so enemies on other layers stay put.
                    if (before[x, Player.positiony, z] == 4 || before[x, Player.positiony, z] == 40||before[x, Player.positiony, z] == 400)
                    {
                        // Next(1, 12) yields 1 to 11. Cases 1-8 each try one of the eight
                        // neighbours, and 9-11 match nothing, so an enemy stays put on 3 of the 11
                        // values.
                        switch (random.Next(1, 12))
                        {
                            case 1:
                                // A move happens only into a cell holding 2. The enemy's value is
                                // copied there and its old cell is set to 2, so the enemy keeps
                                // its kind.
                                if (Game.array[x - 1, Player.positiony, z] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x-1, Player.positiony, z] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x-1, Player.positiony, z] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x-1, Player.positiony, z] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            case 2:
                                if (Game.array[x + 1, Player.positiony, z] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x + 1, Player.positiony, z] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x + 1, Player.positiony, z] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x + 1, Player.positiony, z] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            case 3:
                                if (Game.array[x, Player.positiony, z - 1] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x, Player.positiony, z - 1] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x, Player.positiony, z - 1] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x, Player.positiony, z - 1] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            case 4:
                                if (Game.array[x, Player.positiony, z + 1] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x, Player.positiony, z + 1] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x, Player.positiony, z + 1] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x, Player.positiony, z + 1] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            // Cases 5-8 are the diagonal steps and follow the same rule as the
                            // straight ones.
                            case 5:
                                if (Game.array[x - 1, Player.positiony, z - 1] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x - 1, Player.positiony, z - 1] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x - 1, Player.positiony, z - 1] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x - 1, Player.positiony, z - 1] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            case 6:
                                if (Game.array[x + 1, Player.positiony, z + 1] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x + 1, Player.positiony, z + 1] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x + 1, Player.positiony, z + 1] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x + 1, Player.positiony, z + 1] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            case 7:
                                if (Game.array[x + 1, Player.positiony, z - 1] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x + 1, Player.positiony, z - 1] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x + 1, Player.positiony, z - 1] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x + 1, Player.positiony, z - 1] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                            case 8:
                                if (Game.array[x - 1, Player.positiony, z + 1] == 2)
                                {
                                    if (Game.array[x, Player.positiony, z] == 4)
                                        Game.array[x - 1, Player.positiony, z + 1] = 4;
                                    if (Game.array[x, Player.positiony, z] == 40)
                                        Game.array[x - 1, Player.positiony, z + 1] = 40;
                                    if (Game.array[x, Player.positiony, z] == 400)
                                        Game.array[x - 1, Player.positiony, z + 1] = 400;
                                    Game.array[x, Player.positiony, z] = 2;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the enemy kind from the player's own cell, so it must be called while the player
        /// stands on that enemy. Health grows with wisdom: wisdom 10 gives 20 for kind 4, 11 for
        /// kind 40 and 15 for kind 400.
        /// </summary>
        public void Attack()
        {
            // If the cell holds none of the three values, enemyHealth keeps its previous value and
            // attackdammage keeps its last setting.
            if (Game.array[Player.positionx, Player.positiony, Player.positionz] == 4)
            {
                enemyHealth = 10 + Player.wisdom;
                attackdammage = 10;
            }

            if (Game.array[Player.positionx, Player.positiony, Player.positionz] == 40)
            {
                enemyHealth = 1 + Player.wisdom;
                attackdammage = 5;
            }

            if (Game.array[Player.positionx, Player.positiony, Player.positionz] == 400)
            {
                enemyHealth = 5 + Player.wisdom;
                attackdammage = 5;
            }
            
            Random random = new Random();
            // The roll is 0 to 50, and escape is offered when roll + wisdom exceeds 50. Wisdom 0
            // never qualifies, wisdom 10 qualifies on rolls 41-50 (10 of 51), and wisdom 51 or
            // more always qualifies.
            int runawaychance = random.Next(0,51);
            if(runawaychance + Player.wisdom > 50)
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.WriteLine("You can choose to escape, press 1 to escape or press 2 to fight");
                bool choiseselected = false;
                // Keeps reading lines until exactly "1" or "2" is typed. Any other input prints a
                // red hint and asks again.
                while (choiseselected == false)
                {
                    string choice = Console.ReadLine();
                    switch (choice)
                    {
                        case "1":
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("You escape the monster!");
                            choiseselected = true;
                            break;
                        case "2":
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.WriteLine("You choose to fight!");
                            fight();
                            choiseselected = true;
                            break;

                        default:
                            Console.SetCursorPosition(0, Game.currenttextcursorposition);
                            Game.setcoursorpositionfortext(1);
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.WriteLine("Please enter 1 or 2.");
                            Console.ResetColor();
                            break;
                    }

                }    
            }
            else
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.WriteLine("You can't escape.");
                fight();
            }
        }

        /// <summary>
        /// As in the boss fight, the player's health is checked at the start of each round and the
        /// player strikes first. A loss calls Player.Die and returns without calling Die, so the
        /// enemy stays on the map.
        /// </summary>
        public void fight()
        {
            Random random = new Random();
            while (enemyHealth > 0)
            {
                if (Player.health <= 0)
                {
                    Player.Die();
                    return;
                }
                enemyHealth -= Player.Attack();
                // Ends the round before the enemy answers once its health is gone.
                if (enemyHealth <= 0)
                    break;
                // Damage is 0 up to attackdammage - 1: 0 to 9 for kind 4 and 0 to 4 for the other
                // kinds.
                int enemydamage = random.Next(0, attackdammage);
                // Armour counts only when MainMenu.selection is 3 or 4. It cuts damage by defense
                // / 10 with integer division, so defense 25 removes 2.
                if (MainMenu.selection == 3 || MainMenu.selection == 4)
                    enemydamage -= Player.defense / 10;
                // Zero or negative damage after armour is shown as a miss and leaves health
                // unchanged.
                if (enemydamage > 0)
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("Enemy deals " + enemydamage + " damage to you.");
                    Player.health -= enemydamage;
                }
                else
                {
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("The enemy attack missed you.");
                }
                
                // The poison and stamina effects are rolled every round the enemy survives, even
                // when its hit missed.
                if (!Player.ispoisoned && Game.array[Player.positionx, Player.positiony, Player.positionz] == 40)
                {
                    // Poison lands when a 0..99 roll beats the resistance. Resistance 0 succeeds
                    // on 99 of 100 values and resistance 90 on 9. A player who is already poisoned
                    // is not rolled again.
                    int poisonchance = random.Next(0, 100);
                    if (poisonchance > Player.poisonresistance)
                    {
                        Player.ispoisoned = true;
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("You were poisoned by the spider. Consuming a health potion will cure you.");
                        Console.ResetColor();
                    }
                }
                if (Game.array[Player.positionx, Player.positiony, Player.positionz] == 400)
                {
                    // Values 71 to 99 drain stamina by 10, clamped at 0, which is a 29 in 100
                    // chance per round.
                    int staminareduce = random.Next(0, 100);
                    if(staminareduce > 70)
                    {
                        Player.stamina -= 10;
                        if (Player.stamina < 0)
                            Player.stamina = 0;
                        Game.setcoursorpositionfortext(1);
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("The bite from the bat reduced your stamina.");
                        Console.ResetColor();
                    }
                }
            }
            // Reached only when the loop ends with enemyHealth at or below zero, since a player
            // death returns earlier.
            Die();
        }
        /// <summary>
        /// Clears the player's cell to 2 to remove the enemy and adds 5 wisdom. The extra wisdom
        /// raises the health later enemies get in Attack and widens chest rewards and escape odds.
        /// </summary>
        public void Die()
        {
            Game.array[Player.positionx, Player.positiony, Player.positionz] = 2;
            Player.wisdom += 5;
         }
        
    }
}
