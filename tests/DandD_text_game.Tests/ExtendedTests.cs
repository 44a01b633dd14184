/*
 * Extended Mode features are tested end to end. Each internal static method is a scenario that
 * Pty.Main runs in a child process: it lays tiles with Lay, sets player fields and calls Play,
 * which ends by printing a STATE line. Each Fact sends keys and awaited texts through Run, then
 * reads that line with State.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static DandD_text_game.Tests.Pty;

namespace DandD_text_game.Tests
{
    public class ExtendedTests
    {
        /// <summary>
        /// Ten d,a pairs step one cell east and back, so 20 turns pass and the player ends where it
        /// started.
        /// </summary>
        static readonly string[] TwentyMoves = Enumerable.Repeat(new[] { "d", "a" }, 10).SelectMany(k => k).ToArray();

        internal static void Inventory()
        {
            Lay(3, 0, 1, 1);
            Player.AquireItem("Sword", 5);
            Player.AquireItem("Sword", 8);
            Player.AquireItem("Helmet", 4);
            Play();
        }

        internal static void Chests()
        {
            // A chest sits under the start, then a floor cell, then tile 11, the hidden room
            // reached by two d moves.
            Lay(3, 0, 8, 1, 11);
            Player.wisdom = 10;
            Play();
        }

        internal static void Merchant()
        {
            Lay(3, 0, 9);
            Player.gold = 150;
            Player.healthPotionAmount = 1;
            Player.AquireItem("Helmet", 7);
            Play();
        }

        internal static void PoorMerchant()
        {
            Lay(3, 0, 9);
            Player.gold = 50;
            // The third argument lays the sword already equipped, so the Fact expects the sell
            // menu to keep it.
            Player.vampsword = true;
            Player.AquireItem("Sword", 3, true);
            Play();
        }

        internal static void Shrine()
        {
            Lay(3, 0, 90, 1);
            Play();
        }

        internal static void Lever()
        {
            // The row is lever, floor, trap (10) and hidden room (11); the Fact expects the last
            // two to be drawn as x and ▓.
            Lay(3, 0, 900, 1, 10, 11);
            Play();
        }

        internal static void LeverAfterBuying()
        {
            Lay(3, 0, 900);
            Player.trapsvisible = Player.hiddenroomsvisible = true;
            Play();
        }

        [Fact]
        public void The_inventory_lists_the_items_and_equips_one_of_each_kind_for_the_next_turn()
        {
            // Enter on Sword (5), then on Sword (8), leaves only the 8 equipped; after reopening,
            // Down, Down picks the helmet. Attack shows 8 only after the next move.
            var (screen, _) = Run("ExtendedTests.Inventory", "~Level:", "i", "~Helmet (4) -Eqipped: False", Enter, Down, Enter, Esc,
                "~Level:", "i", Down, Down, Enter, "i", "~Level:", "d", "~Attack: 8", "p");

            Assert.Equal("Sword:5:False,Sword:8:True,Helmet:4:True", State(screen, "items"));
            Assert.Equal(("8", "4"), (State(screen, "attack"), State(screen, "defense")));
            Assert.Contains("Defence: 4", screen);
        }

        [Fact]
        public void A_chest_or_hidden_room_gives_an_unequipped_item_or_gold_and_is_emptied()
        {
            var (screen, _) = Run("ExtendedTests.Chests", "~Level:", "f", "~You open the chest.", "d", "d", "~to open the chest", " ",
                "~You open the chest.", "p");

            // Each chest gives either an item or one "You gain N gold." message, so items and gold
            // messages together count two.
            var gold = Regex.Matches(screen, @"You gain (\d+) gold\.").Select(m => int.Parse(m.Groups[1].Value)).ToList();
            var items = State(screen, "items").Split(',', System.StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(2, items.Length + gold.Count);
            Assert.All(items, item => Assert.EndsWith(":False", item));
            // Gold starts at 10 here, so gains of 12 and 5 would give 27.
            Assert.Equal((10 + gold.Sum()).ToString(), State(screen, "gold"));
            Assert.Equal("2,1,2,0,0,0", State(screen, "row"));
        }

        [Fact]
        public void An_item_from_a_chest_arrives_unequipped()
        {
            Lay(3, 0, 8);
            Player.ClearInventory();
            Player.wisdom = 10;
            // A chest can give gold instead of an item, so chestuse is retried, at most 200 times,
            // until the first item lands.
            for (int i = 0; i < 200 && Player.inventorynames.Count == 0; i++)
                Capture("", () => new Chest().chestuse());

            Assert.False(Assert.Single(Player.inventoryequiped));
        }

        [Fact]
        public void The_merchant_sells_max_health_for_100_gold_and_buys_items_and_potions()
        {
            // Enter buys max health. Six Downs reach selling, where Enter sells the helmet and
            // Down, Enter sells the potion.
            var (screen, _) = Run("ExtendedTests.Merchant", "~Level:", "f", "~Sell items:", Enter, "~Max health increased to 110",
                Down, Down, Down, Down, Down, Down, Enter, "~Helmet (7)", Enter, "~Your inventory is empty", Esc, Down, Enter,
                "~You sold a health potion", Esc, "~Level:", "p");

            // 150, less 100 for max health, plus what the helmet and the potion fetch, gives 107.
            Assert.Equal(("107", "110", "0,0", ""), (State(screen, "gold"), State(screen, "maxhealth"), State(screen, "potions"), State(screen, "items")));
        }

        [Fact]
        public void The_merchant_refuses_without_the_gold_keeps_equipped_items_and_marks_bought_upgrades()
        {
            var (screen, _) = Run("ExtendedTests.PoorMerchant", "~Level:", "f", "~Sell items:", Enter, "~You dont have enough gold",
                Down, Down, Down, Down, Down, Down, Enter, "~Sword (3)", Enter, Esc, Esc, "~Level:", "p");

            Assert.Contains("Buy a vampiric sword enchantment for 500 gold (Bought)", screen);
            Assert.Equal(("50", "100", "Sword:3:True"), (State(screen, "gold"), State(screen, "maxhealth"), State(screen, "items")));
        }

        [Fact]
        public void Praying_at_a_shrine_blesses_attack_or_defence_once_until_25_turns_have_passed()
        {
            // After the first blessing, the refused f, twenty moves and four more make 25 turns
            // before the last f.
            var keys = new[] { "~Level:", "f", "~You gain a temporary", "f", "~You are already blessed." }
                .Concat(TwentyMoves).Concat(new[] { "d", "a", "d", "a", "f", "p" }).ToArray();
            var (screen, _) = Run("ExtendedTests.Shrine", keys);

            Assert.Equal(2, Regex.Matches(screen, "You gain a temporary (attack|defense) bonus.").Count);
            // Only one bonus remains at the end: either 20 attack or 50 defence.
            Assert.Contains((State(screen, "attack"), State(screen, "defense")), new[] { ("20", "0"), ("0", "50") });
        }

        [Fact]
        public void Pulling_a_lever_shows_traps_and_hidden_rooms_for_20_turns()
        {
            // The pull's f and 19 moves make 20 turns before p.
            var keys = new[] { "~Level:", "f", "~You feel a little weird...", "~Level:" }.Concat(TwentyMoves.Take(19)).Append("p").ToArray();
            var (screen, _) = Run("ExtendedTests.Lever", keys);

            Assert.Contains("☻ x▓", screen);
            Assert.Equal(("False", "False"), (State(screen, "traps"), State(screen, "hidden")));
        }

        [Fact]
        public void A_lever_does_nothing_when_both_were_bought()
        {
            var (screen, _) = Run("ExtendedTests.LeverAfterBuying", "~Level:", "f", "~Nothing happens", "p");

            Assert.DoesNotContain("You feel a little weird", screen);
        }
    }
}
