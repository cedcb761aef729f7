/*
 * Holds the equipped rod's setup as one value: type, bait and hook ids, rod and line mass limits,
 * reel efficacy and the twitch count for a bite. Because it is a struct, ControlRod changes its
 * own copy, as with TwitchingCount and KotEfficacy, without touching the caller's value.
 */
namespace _1Fishing
{
   public struct RodInfo
   {
       private int _typeRod;
       private int _twitchingCount;
       private int _bait;
       private int _hookId;
       private int _maxMass;
       private int _maxMassFishingLine;
       private float _kotEfficacy;
       
       public RodInfo(int typeRod,int bait ,int  hookId,int maxMass,int maxMassFishingLine, float kotEfficacy)
       {
           _typeRod = typeRod;
           // Starts at 0 and is drawn anew on each float bite.
           _twitchingCount = 0;
           _bait = bait;
           _hookId = hookId;
           _maxMass = maxMass;
           _maxMassFishingLine = maxMassFishingLine;
           _kotEfficacy = kotEfficacy;
       }
       public int TypeRod
       {
           get => _typeRod;
           set => _typeRod = value;
       }

       public int TwitchingCount
       {
           get => _twitchingCount;
           set => _twitchingCount = value;
       }

       public int Bait
       {
           get => _bait;
           set => _bait = value;
       }
       public int HookId
       {
           get => _hookId;
           set => _hookId = value;
       }

       /// <summary>
       /// Fish mass is divided by this and by MaxMassFishingLine to get the load percents.
       /// </summary>
       public int MaxMass
       {
           get => _maxMass;
           set => _maxMass = value;
       }

       public int MaxMassFishingLine
       {
           get => _maxMassFishingLine;
           set => _maxMassFishingLine = value;
       }

       public float KotEfficacy
       {
           get => _kotEfficacy;
           set => _kotEfficacy = value;
       }
   }
}
