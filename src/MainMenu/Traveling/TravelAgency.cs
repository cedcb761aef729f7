/*
 * Holds player position data and an Economy instance and has no members that use them.
 */
using Organism;
using UnityEngine;

namespace MainMenu.Traveling
{
    public class TravelAgency : MonoBehaviour
    {
        private readonly PlayerPositionInfo _playerPositionInfo = new PlayerPositionInfo();
        private readonly Economy _economy = new Economy();
    }
}
