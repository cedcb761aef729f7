using System;

namespace Player
{
    /// <summary>
    /// Starts the game at its entry scene and reads one command a line until quit or end of input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Game.Start();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.Write(Game.Execute(line));
            }
        }
    }
}
