/*
 * Creates the game, runs it until it exits, then disposes it.
 */
using System;

namespace ValisGF
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (var game = new Game1())
                game.Run();
        }
    }
}
