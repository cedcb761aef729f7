
/*
 * Dispatches a chest Id to a handler; only Id 1 is matched, and any other Id falls through the
 * switch with no effect. The Id 1 handler loads the Economy and PrefKot data held in the fields.
 */
namespace InfoBase.Items.Chest
{
    public class UseChest
    {
        private readonly PlefsFishingItem.PrefKot _prefKot = new PlefsFishingItem.PrefKot();

        private readonly Economy _economy = new Economy();

        public void UsingChest(int id)
        {
            switch (id)
            {
                case 1:
                    UsingChest_1();
                    break;
            }
        }

        private void UsingChest_1()
        {
            _economy.Load();
            _prefKot.Load();
        }
    }
}
