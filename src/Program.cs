namespace NaturalSelection
{
    /// <summary>
    /// The main class.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game and its graphics resources when Run returns.
            using (Game1 game = new Game1())
            {
                // Run blocks until the game exits.
                game.Run();
            }
        }
    }
}
