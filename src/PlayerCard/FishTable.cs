/*
 * Serializable record for one fish species: the heaviest mass caught and how many were caught,
 * with setters that only raise the mass and only add to the count.
 */
using System.Dynamic;
using Newtonsoft.Json;
using UnityEngine;

namespace PlayerCard
{
    [System.Serializable]
    public struct FishTable
    {
        [SerializeField] private float _maxMass;
        [SerializeField] private int _countFish;
        public  FishTable(int maxMass, int countFish)
        {
            _maxMass = maxMass;
            _countFish = countFish;
        }

        public float MaxMass
        {
            get => _maxMass;
            // Lower values are ignored: with 500 stored, setting 300 keeps 500 and setting 700
            // stores 700.
            set
            {
                if (_maxMass < value)
                {
                    _maxMass = value;
                }
            }
        }

        public int CountFish
        {
            get => _countFish;
            // Adds rather than assigns: with 2 stored, CountFish = 3 gives 5.
            set => _countFish += value;
        }
    }
}
