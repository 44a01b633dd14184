/*
 * Handles picking up potions on the map. Within a carry cap of 20, it adds 1 to 3 health or
 * stamina potions and then clears the map cell. At the cap it only prints a warning and leaves the
 * cell as it is.
 */
using System;

namespace DandD_text_game
{
    class Potion
    {
        public static int Strength = 10;
        public static int healthPotionChance = 50;

        public void pickUpPotion()
        {
            if (Player.healthPotionAmount + Player.staminaPotionAmount < 20)
            {
                Random random = new Random();

                int potionType = random.Next(0, 101);
                // The upper bound keeps the total at or under 20. Holding 18 gives Next(1, 3), so
                // 1 or 2, while holding 0 gives Next(1, 4), so 1 to 3.
                int potionsFound = random.Next(1, Math.Min(4, 21 - Player.healthPotionAmount - Player.staminaPotionAmount));

                if (potionType < healthPotionChance)
                {
                    HealthPotion healthPotion = new HealthPotion();
                    healthPotion.IncreasePlayerHealth(potionsFound);
                }
                else
                {
                    StaminaPotion staminaPotion = new StaminaPotion();
                    staminaPotion.IncreasePlayerStamina(potionsFound);
                }

                // Sets the player's cell to 2, the value SmallEnemy.Move also moves into and
                // leaves behind, so the pickup is gone.
                Game.array[Player.positionx, Player.positiony, Player.positionz] = 2;
            }
            else
            {
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("You cannot carry any more potions.");
                Console.ResetColor();
            }
        }
    }
}
