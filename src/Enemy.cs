/*
 * Base class holding enemy hit points, which each subclass resets before its fight loop.
 */
namespace DandD_text_game
{
    class Enemy
    {
        public int enemyHealth = 10;
    }
}
