/*
 * Serializable read-only record of one fish: id, a bool type, bait, name, mass, estimated mass and
 * place.
 */
using UnityEngine;

namespace Struct
{
    [System.Serializable]
    public struct FishTankStructure
    {
        /// <summary>
        /// SerializeField lets JsonUtility and the Inspector store these private fields, while
        /// other code reads them only through the properties.
        /// </summary>
        [SerializeField] private int _id;
        [SerializeField] private bool _type;
        [SerializeField] private int _bait;
        [SerializeField] private string _name;
        [SerializeField] private int _mass;
        [SerializeField] private int _estimatedMass;
        [SerializeField] private string _place;

        /// <summary>
        /// Every field is set here, and the struct offers no way to change them afterwards.
        /// </summary>
        public FishTankStructure(int id, bool type, int bait, string name, int mass, int estimatedMass, string place)
        {
            _id = id;
            _type = type;
            _bait = bait;
            _name = name;
            _mass = mass;
            _estimatedMass = estimatedMass;
            _place = place;
        }

        public int Id => _id;
        public bool Type => _type;
        public int Bait => _bait;
        public string Name => _name;
        public int Mass => _mass;
        public int EstimatedMass => _estimatedMass;
        public string Place => _place;
    }
}
