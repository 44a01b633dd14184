/*
 * Runs the dragon encounter. attackPlayer sets the boss's hit points from the player's wisdom,
 * turns the player away below 20 wisdom, and otherwise lets the player choose to flee or call
 * fight. fight alternates Player.Attack with a random dragon hit until one side drops, calling
 * Player.Die on a loss and enemyDeath on a win. enemyDeath shows a victory banner, waits for Enter
 * and calls Player.Resetplayer.
 */
using System;

namespace DandD_text_game
{
    class BossEnemy : Enemy
    {
        public void attackPlayer()
        {
            // Hit points grow with wisdom: wisdom 30 gives 15 and wisdom 20 gives 5. This must be
            // set before fight, whose loop reads enemyHealth.
            enemyHealth = Player.wisdom - 15;
            // Below 20 wisdom the encounter ends with only this message, so no fight takes place.
            if (Player.wisdom < 20)
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.WriteLine("Your wisdom is not high enough to beat this monster. You chose to run away.");
            }
            if (Player.wisdom >= 20)
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.WriteLine("Your wisdom is high enough to beat this monster. Press 2 to fight him right now or 1 to escape.");
                string choice = Console.ReadLine();

                // Any input other than "1" or "2" matches no case, so the method returns with no
                // fight and no further message.
                switch (choice)
                {
                    case "1":
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.WriteLine("You escaped the monster!");
                        break;
                    case "2":
                        Console.SetCursorPosition(0, Game.currenttextcursorposition);
                        Game.setcoursorpositionfortext(1);
                        Console.WriteLine("You chose to fight!");
                        fight();
                        break;
                }
            }
        }

        /// <summary>
        /// Each round first checks the player's health, so damage taken at the end of one round
        /// only ends the fight at the start of the next. The player always strikes before the
        /// dragon within a round.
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
                // Breaking here skips the dragon's reply once its health reaches zero, so the
                // killing blow is never answered.
                if (enemyHealth <= 0)
                    break;
                // Damage runs from 5 up to wisdom - 16, so it scales with the same stat as the
                // boss's health. Wisdom 30 gives Next(5, 15), which is 5 to 14. At wisdom 20 both
                // bounds are equal and Next returns 5.
                int enemydamage = random.Next(5, Player.wisdom - 15);
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.WriteLine("Dragon deals " + enemydamage + " damage to you.");
                Player.health -= enemydamage;
            }
            enemyDeath();
        }

        /// <summary>
        /// Draws the banner only when the boss is out of health. fight reaches this after its loop,
        /// which exits only with enemyHealth at or below zero.
        /// </summary>
        public void enemyDeath()
        {
            if (enemyHealth <= 0)
            {
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Green;
                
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
                Console.WriteLine("          |        IN A DISPLAY OF TREMENDOUS MIGHT & COURAGE        |");
                Console.WriteLine("          |                YOU DEFEATED THE DRAGON!!!!               |");
                Console.WriteLine("          |                                                          |");
                Console.WriteLine("          |                                                          |");
                Console.WriteLine("          |                                                          |");
                Console.WriteLine("          |             Press the enter key to start again.          |");
                Console.WriteLine("          |                                                          |");
                Console.WriteLine("          |                                                          |");
                Console.WriteLine("          |__________________________________________________________|");
                Console.WriteLine("                      |    / \\ /      \\ /       \\ / \\    |");
                Console.WriteLine("                      |  /    V        ))        V    \\  |");
                Console.WriteLine("                      |/      `       //         '      \\|");
                Console.WriteLine("                      `               V                  '");
                Console.ResetColor();
                // Waits for Enter before Player.Resetplayer, matching the banner's prompt to start
                // again.
                Console.ReadLine();
                Player.Resetplayer();
            }
        }
    }
}
