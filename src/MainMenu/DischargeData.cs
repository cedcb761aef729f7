/*
 * Maps a rank number to the experience needed to reach it. MainMenu compares the player's
 * experience with the value for the next rank.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace MainMenu
{
    public class DischargeData
    {
        public int ExperienceLvl(int Discharge)
        {
            // Ranks 1 to 15 have rising thresholds, so rank 4 needs 350. Any other number,
            // including 0 and 16, returns 0, and an experience check against that passes for any
            // experience of 0 or more. MainMenu stops at rank 15, so it never asks for 16.
            switch (Discharge)
            {
                case 1:
                    return 0;
                case 2:
                    return 100;
                case 3:
                    return 200;
                case 4:
                    return 350;
                case 5:
                    return 600;
                case 6:
                    return 850;
                case 7:
                    return 1000;
                case 8:
                    return 1600;
                case 9:
                    return 2600;
                case 10:
                    return 3300;
                case 11:
                    return 4000;
                case 12:
                    return 5150;
                case 13:
                    return 6500;
                case 14:
                    return 7900;
                case 15:
                    return 10000; 
                default:
                    return 0;
            }
        }
    }
}
