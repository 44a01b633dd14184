/*
 * Resolves opening a chest with one roll from 0 to 100. Low rolls give a random armor piece,
 * middle rolls give a sword, and the rest give gold through GiveGold. Item power and gold both
 * scale with Player.wisdom. Finds go to Player.AquireItem or Player.gold, with a message on the
 * shared text row.
 */
using System;

namespace DandD_text_game
{
    class Chest
    {
        int mingoldgain = 1;
        /// <summary>
        /// swordchance and armorchance are widths of consecutive bands on the 0..100 roll. With 33
        /// each, rolls 0-32 give armor, 33-65 give a sword and 66-100 give gold, so gold covers 35
        /// of the 101 values.
        /// </summary>
        int swordchance = 33;
        int armorchance = 33;
        public void chestuse()
        {
            Random random = new Random();
            int chestroll = random.Next(0, 101);
            
            if (chestroll < armorchance)
            {
                
                // Power ranges from 0 to wisdom - 1. With wisdom 0, Next(0, 0) returns 0.
                int powerofitems = random.Next(0, Player.wisdom);
                int itemtype = random.Next(0, 101);
                // The five bands split 0..100 into 0-20 for a helmet (21 values) and 20-value
                // bands for gloves, boots, legs and body, so exactly one branch runs.
                if (itemtype <= 20)
                {
                    Player.AquireItem("Helmet", powerofitems);
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("You find a helmet with " + powerofitems + " defense.");
                }

                if (itemtype > 20 && itemtype <= 40)
                {
                    Player.AquireItem("Gloves", powerofitems);
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("You find gloves with " + powerofitems + " defense.");
                }

                if (itemtype > 40 && itemtype <= 60)
                {
                    Player.AquireItem("Boots", powerofitems);
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("You find boots with " + powerofitems + " defense.");
                }

                if (itemtype > 60 && itemtype <= 80)
                {
                    Player.AquireItem("Legs", powerofitems);
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("You find legs with " + powerofitems + " defense.");
                }

                if (itemtype > 80 && itemtype <= 100)
                {
                    Player.AquireItem("Body", powerofitems);
                    Console.SetCursorPosition(0, Game.currenttextcursorposition);
                    Game.setcoursorpositionfortext(1);
                    Console.WriteLine("You find body armor with " + powerofitems + " defense.");
                }
            }

            if (chestroll >= armorchance && chestroll < armorchance + swordchance)
            {
                int powerofsword = random.Next(0, Player.wisdom);
                Console.SetCursorPosition(0, Game.currenttextcursorposition);
                Game.setcoursorpositionfortext(1);
                Console.WriteLine("You find a Sword with " + powerofsword + " power.");
                Player.AquireItem("Sword", powerofsword);
            }

            if(chestroll >= armorchance + swordchance)
                GiveGold();
        }

        public void GiveGold()
        {
            Random random = new Random();
            int goldfound;
            // With wisdom 10 the gain is 1 to 9, and with wisdom 1 Next(1, 1) returns 1. At zero
            // or below, the fixed minimum of 1 is used instead.
            if(Player.wisdom > 0)
                goldfound = random.Next(mingoldgain, Player.wisdom);
            else
                goldfound = mingoldgain;
            Player.gold += goldfound;
            Console.SetCursorPosition(0, Game.currenttextcursorposition);
            Game.setcoursorpositionfortext(1);
            Console.WriteLine("You gain " + goldfound + " gold.");
        }
    }
}
