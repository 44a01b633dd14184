/*
 * Prints how many health potions were found and adds them to Player.healthPotionAmount. The count
 * comes from Potion.pickUpPotion, which keeps the total within the carry cap.
 */
using System;

namespace DandD_text_game
{
    class HealthPotion : Potion
    {
        public void IncreasePlayerHealth(int potionsFound)
        {
            Console.SetCursorPosition(0, Game.currenttextcursorposition);
            Game.setcoursorpositionfortext(1);
            Console.WriteLine("You've found "+ potionsFound + " health potions");

            Player.healthPotionAmount += potionsFound;
        }
    }
}
