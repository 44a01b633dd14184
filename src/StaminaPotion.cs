/*
 * Prints how many stamina potions were found and adds them to Player.staminaPotionAmount. The
 * count comes from Potion.pickUpPotion, which keeps the total within the carry cap.
 */
using System;

namespace DandD_text_game
{
    class StaminaPotion : Potion
    {
        public void IncreasePlayerStamina(int potionsFound)
        {
            Console.SetCursorPosition(0, Game.currenttextcursorposition);
            Game.setcoursorpositionfortext(1);
            Console.WriteLine("You've found " + potionsFound + " stamina potions");

            Player.staminaPotionAmount += potionsFound;
        }
    }
}
