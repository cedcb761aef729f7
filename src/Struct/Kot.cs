using UnityEngine;

namespace Struct
{
    /// <summary>
    /// A reel of the player's inventory with its remaining HP; Id 0 marks a free slot.
    /// </summary>
    [System.Serializable]
    public struct Kot
    {
        [SerializeField] private int _id;
        [SerializeField] private float _hp;

        public Kot(int id, float hp)
        {
            _id = id;
            _hp = hp;
        }

        public int Id { get => _id; set => _id = value; }
        public float Hp { get => _hp; set => _hp = value; }
    }
}
