namespace Player
{
    /// <summary>
    /// The game's scenes by the names the scripts load them with.
    /// </summary>
    public static class Scenes
    {
        public static void Build(string name)
        {
            switch (name)
            {
                case "LogIn":
                    LogInScene.Build();
                    break;
                case "LeaningScen":
                    MenuScene.Build();
                    break;
                case "Fishing":
                    FishingScene.Build();
                    break;
                case "DataCreate":
                    DataCreateScene.Build();
                    break;
            }
        }
    }
}
