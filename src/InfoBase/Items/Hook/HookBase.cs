/*
 * Catalogue of ten hooks built by LoadBase into an 11-element array whose index 0 stays a default
 * Hook. Indices 7 to 10 are the entries with IsFider set, and 10 is the only premium one.
 */
namespace InfoBase.Items.Hook
{
    public class HookBase : IBase
    {
        public readonly Hook[] Hook = new Hook[11];

        public void LoadBase()
        {
            Hook[1] = new Hook(30, false, false, "BaitHolder");
            Hook[2] = new Hook(120, false, false, "Takara-2002");
            Hook[3] = new Hook(200, false, false, "Barracuda");
            Hook[4] = new Hook(300, false, false, "Takara-2007");
            Hook[5] = new Hook(420, false, false, "Worm X Strong");
            Hook[6] = new Hook(550, false, false, "Wide Gap");
            Hook[7] = new Hook(85, false, true, "Fider");
            Hook[8] = new Hook(225, false, true, "Fider 3D");
            Hook[9] = new Hook(450, false, true, "Super Fider");
            Hook[10] = new Hook(50, true, true, "Blue Demon");
        }
    }
}
