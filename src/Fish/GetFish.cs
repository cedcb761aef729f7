using InfoBase.Items.Reservoirs;
using UnityEngine;
using System.Linq;
using Struct;
using Random = UnityEngine.Random;


namespace Fish
{
    public class GetFish
    {
        //база данных с рыбами места ловли
        private FishStruct[] _fishsBase;
        //массив подходящих рыб
        private FishStruct[] _fishArray;
        //изловленную рыбу
        private CaughtFish _fish;
        //колличество подходящих рыб
        private int _countFish;
        //Id
        private int _idFish;
        //Посленяя отдача крючка
        private static int _second;

        //класы баз данных
        private readonly PlacesBase _placesBase = new PlacesBase();
        private readonly FishBase _fishBase = new FishBase();

        //возврат
        public int GetSecond()
        {
            return _second;
        }
        public CaughtFish GetCaughtFish()
        {
            return _fish;
        }


        //загрузка рыб по определённому месту ловли
        public void LoadFishDataBase(int idReservoirs,int idPlase)
        {
            _placesBase.LoadBase();
            _fishBase.LoadBase();

            // The reservoir id is not used; only the place id selects the fish list.
            int[] fishs = _placesBase.FishingPlace[idPlase].Fishs;
            _fishsBase = new FishStruct[fishs.Length];

            for (int i = 0; i < fishs.Length; i++)
            {
                _fishsBase[i] = _fishBase.GetFish(fishs[i]);
            }
        }


        //ловля рыбы на живца
        public void CatchFishBait(int depth,int bait)
        {
            _fish = new CaughtFish();

            ClearFish();
            SetFishs(depth, bait);

            // Random.Range with ints excludes the upper bound; with zero matches it returns 0.
            _idFish = Random.Range(0, _countFish);

            Debug.Log(_fishArray[0].Id);
            //если есть подходящая рыба
            if (_fishArray[0].Id != 0)
            {
                var fish = _fishArray[_idFish];
                // Lucky casts draw between normal and max mass, the rest between min and normal,
                // e.g. 20 to 100 or 100 to 150 for entry 0.
                var finishmass = CheackGoodLuck() ? Random.Range(fish.Mass[1], fish.Mass[2]) : Random.Range(fish.Mass[0], fish.Mass[1]); //получить вес рыбы

                //если рыба попала в укороченый вырез
                bool isCounting = finishmass > fish.Mass[1];

                // Value is mass times price, e.g. 100 times 10 gives 1000.
                _fish = new CaughtFish(fish.Id, isCounting, fish.Name, finishmass * fish.Price, finishmass, fish.Mass[1], fish.AmountResistance);//отдача изловленной рыбы
                _second = _fishArray[_idFish].SecondsBiting; //получить время следующей поклёвки
                Debug.Log(_fishArray[_idFish].Name);
            }
            else if (_fish.Mass <= 0)
            {
                // 10000 is the wait used when nothing bites.
                _second = 10000;
            }
        }

        //ловля рыбы на искуственую блесну 
        public void CatchFishLure(int hook)
        {
            _fish = new CaughtFish();

            ClearFish();
            SetFishs(hook); //назначение видов рыб для ловли

            _idFish = Random.Range(0, _countFish);

            //если надена исскуственая блесна
            // Unlike the bait path, the count check here avoids treating fish id 0 as empty.
            if (_fishArray.Length > 0 && _countFish > 0 && _fishArray[0].Id != -1)
            {
                var fish = _fishArray[_idFish];
                var finishmass = CheackGoodLuck() ? Random.Range(fish.Mass[1], fish.Mass[2]) : Random.Range(fish.Mass[0], fish.Mass[1]); //получить вес рыбы
                //если рыба попала в укороченый вырез
                bool isCounting = finishmass > fish.Mass[1];

                 _fish = new CaughtFish(fish.Id, isCounting, fish.Name, finishmass * fish.Price, finishmass, fish.Mass[1], fish.AmountResistance); //отдача изловленной рыбы
                 _second = _fishArray[_idFish].SecondsBiting; //получить время следующей поклёвки
            }
            else if (string.IsNullOrEmpty(_fish.Name))
            {
                _second = 10000;
            }
        }
        //редкое чудо
        private static bool CheackGoodLuck()
        {
            // The upper bound is excluded, giving 1 to 99, so 10 of 99 values count as lucky.
            var number = Random.Range(1, 100);
            var goodluckNumbers = new[] { 7, 11, 22, 33, 44, 55, 66, 77, 88, 99 };
            if (goodluckNumbers.Any(t => number == t))
                return true;
            return false;
        }

        //составление массива рыб из базы данных по необходимым параметрам глубины и наживки для ловли на снастях
        private void SetFishs(float depth, int bait)
        {
            int counter = 0;
            _countFish = 0;

            _fishBase.LoadBase();

            Debug.Log(_fishsBase.Length);

            for (int i = 0; i < _fishsBase.Length; i++)
            {
                var tempFish = _fishsBase[i];
                if (depth >= tempFish.Depth[0] && depth <= tempFish.Depth[1])
                {
                    // Fish whose bait list lacks this bait are skipped, even within depth.
                    if (tempFish.Bait.All(t => t != bait))
                        continue;
                    _fishArray[counter] = tempFish;
                    ++_countFish;
                    ++counter;
                }
            }
        }
        //составление массива рыб из базы данных по подходящей блесне
        private void SetFishs(int hook)
        {
            int counter = 0;
            _countFish = 0;

            // The reload is not used by this loop, which reads only _fishsBase.
            _fishBase.LoadBase();
            for (int i = 0; i < _fishsBase.Length; i++)
            {
                var tempFish = _fishsBase[i];
                if (tempFish.Spoon == null)
                    continue;
                if (tempFish.Spoon.All(t => hook != t))
                    continue;
                Debug.Log(tempFish.Name);
                _fishArray[counter] = tempFish;//id рыбы в масиве
                ++_countFish; // + 1
                ++counter;
            }
        }
        //очистка масива рыб 
        private void ClearFish()
        {
            // Must run after LoadFishDataBase; sized to the place list so the counters in SetFishs
            // cannot overrun it.
            _fishArray = new FishStruct[_fishsBase.Length];
        }
    }
}
