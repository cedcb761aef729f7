/*
 * Describes fishing places and the water bodies that group them, as two lookup tables filled by
 * id. PlacesBase maps a place id to a FishingPlace carrying its fish id list, and ReservoirBase
 * maps a reservoir id to a Reservoir whose PlacesReservoir array holds ids that index into
 * PlacesBase. Each table stays empty until its own LoadBase runs.
 */
namespace InfoBase.Items.Reservoirs
{
    public class FishingPlace
    {
        //Id места на карте вылова.
        private readonly int _idPlace;
        //Название места.
        private readonly string _namePlace;
        //Возможная глубина закидывания удочки в основании. 0 - воды по пояс.
        private readonly float _castinglength;
        //Высота основания. 0 - Центр.
        private readonly float _positionY;
        //Высота основания.
        private readonly float _height;
        //Массив id рыб в соотвествии с картой выловов.
        private readonly int[] _fishs;
        
        /// <summary>
        /// Arguments are stored as given with no checks; the fish array is kept by reference, not
        /// copied.
        /// </summary>
        public FishingPlace(int idPlace, string namePlace, float castinglength, float positionY, float height, int[] fishs)
        {
            _idPlace = idPlace;
            _namePlace = namePlace;
            _castinglength = castinglength;
            _fishs = fishs;
            _positionY = positionY;
            _height = height;
        }

        public int IdPlace
        {
            get { return _idPlace; }
        }

        public string NamePlace
        {
            get { return _namePlace; }
        }

        public float Castinglength
        {
            get { return _castinglength; }
        }

        public float PositionY
        {
            get { return _positionY; }
        }

        public float Height
        {
            get { return _height; }
        }

        /// <summary>
        /// Returns the stored array itself, so a caller writing into it changes this place's list
        /// for everyone holding the place.
        /// </summary>
        public int[] Fishs
        {
            get { return _fishs; }
        }
    }
    
    public class PlacesBase : IBase
    {
        /// <summary>
        /// Ten slots indexed by place id; LoadBase fills 1 to 9 and slot 0 stays null. Unlike the
        /// other tables this field is not readonly, so the whole array can be replaced.
        /// </summary>
        public FishingPlace[] FishingPlace = new FishingPlace[10];

        public PlacesBase() {}

        public void LoadBase()
        {
            AddPlaceInBase(1, "Сосновый бор", -1.04f ,160.6f, 321.2f, new[] { 58, 1, 2, 4, 7, 15, 22, 23, 21, 27, 40, 51, 48, 44 });
            AddPlaceInBase(2, "Пескариный залив", -0.5f, 161.9f, 315.05f, new[] { 58, 1, 2, 4, 7, 15, 22, 23, 21, 27, 40, 51, 48, 44 });
            AddPlaceInBase(3, "Голубая заводь", -1.75f, 130.8f, 261.3f, new[] { 58, 1, 2, 4, 6, 18, 19, 25, 22, 23, 40, 44, 36, 16, 15, 21, 27 });
            AddPlaceInBase(4, "Утес Ивана Сомова", 0.45f, 220.6f, 441.2f, new[] { 4, 3, 7, 15, 27, 21, 55, 54, 36, 34, 26, 19, 18 });
            // Fish lists are stored as given, repeats included: 18 appears twice in this list, as
            // do 21 and 5 in the list for place 8.
            AddPlaceInBase(5, "Пещянный берег", -0.51f, 186.9f, 373.5f, new[] { 50, 55, 54, 18, 20, 21, 22, 3, 4, 5, 12, 18, 27, 35, 53, 47 });
            AddPlaceInBase(6, "Малиновый закат", -0.05f, 218.5f, 415.9f, new[] { 4, 3, 2, 1, 7, 27, 25, 21, 22, 53, 51, 48, 36, 55, 54, 12, 13 });
            AddPlaceInBase(7, "Холмистый берег", 0.07f, 205f, 410f, new[] { 54, 50, 55, 13, 24, 25, 26, 16, 5, 4, 3, 7, 12, 18, 36 });
            AddPlaceInBase(8, "Карповый залив", 0.05f, 0f, 321.2f, new[] { 32, 42, 45, 15, 16, 21, 4, 5, 10, 9, 6, 2, 3, 27, 21, 40, 34, 50, 31, 37, 5 });
            AddPlaceInBase(9, "Глубокие воды", 0.5f, 0f, 321.2f, new[] { 19, 18, 12, 50, 52, 45, 44, 36, 25, 26, 21, 22, 23, 41, 47, 54, 2, 11, 4, 14, 58 });
        }

        /// <summary>
        /// Stores the place in the slot equal to its id, so ids must lie in 1 to 9 to fit the
        /// array, and a repeated id replaces the earlier place.
        /// </summary>
        private void AddPlaceInBase(int idPlace, string namePlace, float castinglength, float positionY, float height, int[] fishs)
        { FishingPlace[idPlace] = new FishingPlace(idPlace, namePlace, castinglength, positionY, height, fishs); }
    }
    
    /// <summary>
    /// As a struct, unfilled slots of a Reservoir array hold default values rather than null: id 0,
    /// price 0, a null name and a null places array.
    /// </summary>
    public struct Reservoir
    {
        //Id водоема,
        private readonly int _idReservoir;
        //Название водоема.
        private readonly string _nameReservoir;
        //Массив id мест ловли в соотвествии с PlacesBase.
        private readonly int[] _placesReservoir;
        //Цена покупки на сутки.
        private readonly int _priceDay;
        
        public Reservoir(int idReservoir, string nameReservoir, int[] placesReservoir, int priceDay)
        {
            _idReservoir = idReservoir;
            _nameReservoir = nameReservoir;
            _placesReservoir = placesReservoir;
            _priceDay = priceDay;
        }

        public int IdReservoir
        {
            get { return _idReservoir; }
        }

        public string NameReservoir
        {
            get { return _nameReservoir; }
        }

        public int[] PlacesReservoir
        {
            get { return _placesReservoir; }
        }

        public int PriceDay
        {
            get { return _priceDay; }
        }
    }

    public class ReservoirBase : IBase
    {
        /// <summary>
        /// Three slots for reservoir ids 1 and 2; slot 0 holds the default struct.
        /// </summary>
        public readonly Reservoir[] Reservoir = new Reservoir[3];

        public ReservoirBase() {}

        public void LoadBase()
        {
            // Places 1 to 7 belong to this reservoir and 8 and 9 to the next, matching the slots
            // PlacesBase fills; this one has priceDay 0 against 1000 for the second.
            AddReservoirInBase(1, "Волга", new[] {1, 2, 3, 4, 5, 6, 7}, 0);
            AddReservoirInBase(2, "Байкал", new[] {8, 9}, 1000);
        }

        /// <summary>
        /// Assigning a struct into the array copies it into the slot, but its places array is still
        /// shared by reference with the caller.
        /// </summary>
        private void AddReservoirInBase(int idReservoir, string nameReservoir, int[] placesReservoir, int priceDay)
        { Reservoir[idReservoir] = new Reservoir(idReservoir, nameReservoir, placesReservoir, priceDay); }
    }
}
