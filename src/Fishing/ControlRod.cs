/*
 * Runs one fishing session on a UI scene: a cast puts the float Pop[0] at the tapped point,
 * GetFish picks a fish, and the rod decides the path: a float bite with a strike window, an
 * immediate fight on a hook, or a spinning lure that must pass a random depth. During a fight,
 * held buttons pull the float down and raise the RodPower and LineTension sliders, while
 * fish-movement coroutines push it back and a damage loop wears rod and reel HP from the sliders.
 * The fight ends by landing net, by the float sinking below -5, or by a break. SetInfoPlace and
 * AddRod come first, and their static fields are shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using _1Fishing;
using Sound;
using Fish;
using FishingCase;
using InfoBase.Items.Kot;
using Inventory;
using Organism;
using PlayerCard;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Fishing
{
    public class ControlRod : MonoBehaviour
    {
        public GameObject Bottom;
        public GameObject FishingPanel;
        public Slider RodPower;
        public Slider LineTension;
        /// <summary>
        /// Indexed 1 to 3 by AnimationCasting's load band, so at least four atlases are needed and
        /// index 0 is not read here.
        /// </summary>
        public SpriteAtlas[] RodAnimation;
        /// <summary>
        /// Pop[0] is the float whose world y drives every depth check; Pop[1] and Pop[2] are the
        /// two float images swapped between views, and Pop[2] shows PopSprite 0 to 2 during a bite.
        /// </summary>
        public GameObject[] Pop;
        public GameObject Rod;
        public Sprite DefoltRodSprite;
        public Sprite BrokenRodSprite;
        public Sprite[] PopSprite;
        private GameObject _rod;
        public GameObject BtmPodsak;
        public GameObject BtmDelRod;
        public GameObject BtmSpinProvod;
        public GameObject ErrorPanel;
        public GameObject AudioSource;
        public Text InfoBait;
        public Image ImageBait;
        public SpriteAtlas BaitSpriteAtlas;
        private RodInfo _rodInfo;
        /// <summary>
        /// A cast goes ahead only while this is true; AddRod and the end of CastingRod set it, and
        /// a cast, DeleteRod and the break paths clear it.
        /// </summary>
        private static bool _isOpenRod;
        private const float InaccuracyScreen = 400f;
        /// <summary>
        /// These five speeds and slider steps are filled by SetParametrRod from the caught fish
        /// before each fight.
        /// </summary>
        public float _rodMovement;
        public float _fishMovemen;
        public float _rodVoltage;
        public float _kotMovement;
        public float _kotVoltage;
        /// <summary>
        /// Set only by the Podsek button and cleared at each new cast; FishBite and StrikeWindow poll
        /// it to decide whether the strike landed in time.
        /// </summary>
        private static bool _isPodsek = false;
        /// <summary>
        /// Rolled on each rod press; true makes FishMovementX drift left, false right.
        /// </summary>
        private static bool _randomFishingX = false;
        private static int _idPlace;
        private static int _idReservoir;
        private static int _activRod;
        private static string _nameReservoir;
        private static string _namePlace;
        private static int _depth;
        /// <summary>
        /// Compared with the float's y: fish push it up only while it is at or below this value,
        /// the spinning reel pulls it down only while it is below, and FishingOnSpoon draws its
        /// bite depth between -2.49 and this value.
        /// </summary>
        private static float _face;
        private bool _useRod = false;
        private bool _useCoil = false;
        private bool _useCoilSpoon = false;
        /// <summary>
        /// True while any rod, reel or spinning button is held, which pauses both fish-movement
        /// coroutines.
        /// </summary>
        private bool _useRodElement = false;
        /// <summary>
        /// Starts at the fish's resistance and drops by a random amount on each rod or reel tick;
        /// at zero or below the fish rises at 1/3.5 of its speed.
        /// </summary>
        public int AmountResistance;
        private GetFish _fish = new GetFish();
        private readonly PlefsFishingItem.PrefBait _prefBait = new PlefsFishingItem.PrefBait();
        private readonly PlefsFishingItem.PrefRod _prefRod = new PlefsFishingItem.PrefRod();
        private readonly KotBase _kotBase = new KotBase();
        /// <summary>
        /// True on both bait paths and false on the spinning lure; EndFishing uses it to pick which
        /// id the tank records.
        /// </summary>
        private bool _isBaitOrHook = false;
        /// <summary>
        /// Armed 0.3 s into StartFishing so Update may end the cast once the float sinks.
        /// </summary>
        private bool _updatePopInfo = false;
        public float Face
        {
            set => _face = value;
        }

        private void Start()
        {
            _prefRod.Load();
            _isOpenRod = false;
            SetSizeBottom();
        }

        private void Update()
        {
            // Fires once per cast: the flag is cleared even when EndFishing stores nothing because
            // the fish is over 2000.
            if (Pop[0].transform.position.y < -5f && _updatePopInfo)
            {
                EndFishing(false, _isBaitOrHook);
                _updatePopInfo = false;
            }
        }

        /// <summary>
        /// Получение информации о водоёме и месте где идёт ловля
        /// </summary>
        public void SetInfoPlace(int idPlace, int idReservoir, string nameReservoir, string namePlace)
        {
            _idPlace = idPlace;
            _idReservoir = idReservoir;
            _nameReservoir = nameReservoir;
            _namePlace = namePlace;
        }

        public void ThrowTackle(Vector3 vector, int depth)
        {
            // Bait info and echo-sounder depth are set before the open-rod and hunger checks, so
            // they update even when the cast is then refused.
            vector.z = 0;
            _prefBait.Load();
            SetInfoBaitTopPanel();
            _depth = depth;
            gameObject.GetComponent<Acholot>().SetBottom(depth);
            if (!_isOpenRod || !(gameObject.GetComponent<OrganismWork>().Hunger.value > 0))
                return;
            // Drops every coroutine of a previous cast so the sequence restarts from the
            // beginning.
            StopAllCoroutines();
            Debug.Log(gameObject.GetComponent<OrganismWork>().Hunger.value);
            if (CheckingPositivityBait())
            {
                SetError("Установите наживку.");
                return;
            }

            Rod.GetComponent<Image>().sprite = DefoltRodSprite;
            Pop[0].transform.position = vector;
            BtmPodsak.SetActive(false);
            StartCoroutine(StartFishing());
            StartCoroutine(CastingRod());
            // The tap's world x picks the side, the float's local x sets the place.
            SetPositionRod(vector.x, Pop[0].transform.localPosition.x);
            if (_rodInfo.TypeRod == 1)
            {
                Pop[1].SetActive(true);
                Pop[2].SetActive(false);
            }
            else
            {
                Pop[1].SetActive(false);
                Pop[2].SetActive(true);
            }

            // Stays closed until CastingRod finishes its swing and reopens it, so a second cast is
            // refused mid-swing.
            _isOpenRod = false;
            AudioSource.GetComponent<VoiceRod>().PlayCastingVoice();
        }

        /// <summary>
        /// Передача информации об ошибки в панель ошибок
        /// </summary>
        private void SetError(string text)
        {
            GameObject textGameObject = ErrorPanel.transform.Find("Text").gameObject;
            textGameObject.GetComponent<Text>().text = text;
            ErrorPanel.SetActive(true);
        }

        /// <summary>
        /// Returns true, meaning the cast must stop, when the active rod's saved bait is used up
        /// and its hook id is below 1000; ids of 1000 and up skip the check. It then sets that
        /// rod's bait to id 0 and bait 0's count to 0 and saves both.
        /// </summary>
        private bool CheckingPositivityBait()
        {
            _prefRod.Load();
            _prefBait.Load();
            bool checkBait = false;
            if (_prefBait.Bait[_prefRod.Rod[_activRod].Bait].CountBait <= 0 && _prefRod.Rod[_activRod].Hook < 1000)
            {
                _prefRod.Rod[_activRod].Bait = 0;
                _prefBait.Bait[_prefRod.Rod[_activRod].Bait].CountBait = 0;
                _prefRod.Save();
                _prefBait.Save();
                checkBait = true;
            }

            Debug.Log(checkBait);
            return checkBait;
        }

        /// <summary>
        /// Получение информации об удочке
        /// </summary>
        public void AddRod(int idRod, RodInfo info, int idKot, int activRod)
        {
            _activRod = idRod;
            _kotBase.LoadBase();
            _isOpenRod = true;
            _isPodsek = false;
            _rodInfo = info;
            // The reel's Efficacy replaces the KotEfficacy passed in with info. It later speeds up
            // reeling and scales reel damage.
            _rodInfo.KotEfficacy = _kotBase.Kot[idKot].Efficacy;
            _activRod = activRod;
            SetInfoBaitTopPanel();
            BtmDelRod.SetActive(true);
            Rod.transform.localPosition = new Vector2(-6.31f, -195f);
        }

        public void DeleteRod()
        {
            // Moves rod and float out of view, stops every coroutine and passes -1 to
            // FishingCaseWindow to mark that no rod is open.
            BtmPodsak.SetActive(false);
            BtmSpinProvod.SetActive(false);
            _isOpenRod = false;
            _rodInfo = new RodInfo(0, 0, 0, 0, 0, 0);
            _activRod = 0;
            Rod.transform.position = new Vector2(-10.31f, Rod.transform.position.y);
            Pop[0].transform.position = new Vector3(-663.1f, 0, Pop[0].transform.position.z);
            StopAllCoroutines();
            BtmDelRod.SetActive(false);
            var fishingCase = new FishingCaseWindow();
            fishingCase.SetIdOpenRod(-1);
        }

        /// <summary>
        /// Ловля рыбы
        /// </summary>
        private IEnumerator StartFishing()
        {
            // Update cannot end the cast during this wait, since the flag is armed only after it.
            yield return new WaitForSeconds(0.3f);
            _updatePopInfo = true;
            AudioSource.GetComponent<VoiceRod>().PlayImmersionVoice(_rodInfo.TypeRod, _rodInfo.HookId);
            FishingPanel.SetActive(false);
            _prefRod.Load();
            _fish = new GetFish();
            RodPower.value = 0;
            LineTension.value = 0;
            // Reset on every cast, so a strike pressed before this point does not count.
            _useCoil = _useRod = _useRodElement = _isPodsek = false;
            BtmPodsak.SetActive(false);
            // Type 2 takes the float path: a bite after GetSecond, then twitching and a strike
            // window. Hook ids below 1000 fight as soon as the bite comes, and other ids take the
            // spinning path.
            if (_rodInfo.TypeRod == 2)
            {
                Pop[1].SetActive(false);
                Pop[2].SetActive(true);
                Pop[2].GetComponent<Image>().sprite = PopSprite[0];
                _fish.LoadFishDataBase(_idReservoir, _idPlace);
                _isBaitOrHook = true;
                _fish.CatchFishBait(_depth, _rodInfo.Bait);
                // The integer upper bound is exclusive, so 5 to 19 twitches.
                _rodInfo.TwitchingCount = Random.Range(5, 20);
                yield return new WaitForSeconds(_fish.GetSecond());
                AudioSource.GetComponent<VoiceRod>().PlayFloatBiteVoice();
                Handheld.Vibrate();
                StartCoroutine(FishBite());
            }
            else if (_rodInfo.HookId < 1000)
            {
                Pop[1].SetActive(true);
                Pop[2].SetActive(false);
                _fish.LoadFishDataBase(_idReservoir, _idPlace);
                _fish.CatchFishBait(_depth, _rodInfo.Bait);
                yield return new WaitForSeconds(_fish.GetSecond());
                StartCoroutine(PlayWaterSplashSound());
                AudioSource.GetComponent<VoiceRod>().PlayRing();
                FishingPanel.SetActive(true);
                AmountResistance = _fish.GetCaughtFish().AmountResistance;
                SetParametrRod();
                Handheld.Vibrate();
                _isBaitOrHook = true;
                StartCoroutine(UpRodOne());
                FishMovement();
                StartCoroutine(DamageEnumerator());
            }
            else
            {
                StartCoroutine(FishingOnSpoon());
                _isBaitOrHook = false;
            }
        }

        /// <summary>
        /// Окончание ловли рыбы
        /// </summary>
        /// <param name="ispodsad"> true - Рыба вытащена подсаком ; false - Поплавок достиг дна</param>
        /// <param name="isBait">true - Наживка была использована ; false - Блесна была использована</param>
        private void EndFishing(bool ispodsad, bool isBait)
        {
            // Stores the catch after a landing net at any mass, or when the float is at or below
            // -5 with a fish of at most 2000; otherwise nothing changes. For example, a 2500 fish
            // sinking past -5 is not stored.
            if ((Pop[0].transform.position.y <= -5f && _fish.GetCaughtFish().Mass <= 2000f) || ispodsad)
            {
                if (ispodsad == false) StopAllCoroutines();
                StopAllCoroutines();
                Rod.GetComponent<Image>().sprite = DefoltRodSprite;
                RodPower.value = 0;
                LineTension.value = 0;
                _useCoil = _useRod = _isPodsek = false;
                var prefBait = new PlefsFishingItem.PrefBait();
                prefBait.Load();
                prefBait.Bait[_rodInfo.Bait].CountBait--;
                prefBait.Save();
                SetInfoBaitTopPanel();
                _prefRod.Save();
                // The tank records the bait id for float and feeder catches and the lure id
                // otherwise.
                int id = (isBait) ? _rodInfo.Bait : _rodInfo.HookId;
                gameObject.GetComponent<Fishing>().EndFishing(_fish, id, _nameReservoir + ", " + _namePlace);
                FishingPanel.SetActive(false);
            }
        }

        /// <summary>
        /// Если на поплавок клюнула рыба , мигает поплавок
        /// </summary>
        private IEnumerator FishBite()
        {
            BtmPodsak.SetActive(true);
            // Runs TwitchingCount + 1 times and alternates the float sprite. After the last
            // twitch, StrikeWindow opens the strike window.
            for (int i = 0; i <= _rodInfo.TwitchingCount; i++)
            {
                // A strike during the twitching stops every coroutine, this loop included at its
                // next wait, then drops the float by 0.2 and replays the cast, so StrikeWindow
                // never opens and no fight starts from this bite.
                if (_isPodsek)
                {
                    StopAllCoroutines();
                    Pop[2].GetComponent<Image>().sprite = PopSprite[0];
                    Pop[0].transform.position = new Vector3(Pop[0].transform.position.x,
                        Pop[0].transform.position.y - 0.2f,
                        Pop[0].transform.position.z);
                    StartCoroutine(CastingRod());
                    BtmPodsak.SetActive(false);
                }

                if (i % 2 == 0)
                {
                    yield return new WaitForSeconds(Random.Range(0.1f, 0.9f));
                    Pop[2].GetComponent<Image>().sprite = PopSprite[0];
                }
                else
                {
                    yield return new WaitForSeconds(Random.Range(0.1f, 0.9f));
                    Pop[2].GetComponent<Image>().sprite = PopSprite[1];
                }

                if (i == _rodInfo.TwitchingCount)
                {
                    StartCoroutine(StrikeWindow());
                }
            }
        }

        /// <summary>
        /// Если на поплавок клюнула рыба , мигает поплавок
        /// </summary>
        private IEnumerator StrikeWindow()
        {
            // 30 to 79 ticks of 0.1 s, so the window lasts about 3 to 7.9 s.
            int time = Random.Range(30, 80);
            Pop[2].GetComponent<Image>().sprite = PopSprite[2];
            for (int i = 0; i < time; i++)
            {
                yield return new WaitForSeconds(0.1f);
                // A strike here starts the same fight setup that the hook path starts at once.
                if (_isPodsek)
                {
                    Pop[2].SetActive(false);
                    Pop[1].SetActive(true);
                    FishingPanel.SetActive(true);
                    AmountResistance = _fish.GetCaughtFish().AmountResistance;
                    SetParametrRod();
                    _useCoil = _useRod = false;
                    StartCoroutine(UpRodOne());
                    FishMovement();
                    StartCoroutine(DamageEnumerator());
                    StartCoroutine(CastingRod());
                    StartCoroutine(PlayWaterSplashSound());
                    break;
                }

                // Without a strike by tick time - 2 every coroutine stops, this one after its next
                // wait; for time 30 that is after 2.9 s. Hiding the button below therefore runs
                // only after a strike.
                if (!_isPodsek && i == time - 2)
                {
                    StopAllCoroutines();
                    Pop[2].GetComponent<Image>().sprite = PopSprite[0];
                }
            }

            BtmPodsak.SetActive(false);
        }

        /// <summary>
        /// Ловля в случае если была использована не наживка , а блесна
        /// </summary>
        private IEnumerator FishingOnSpoon()
        {
            // The integer range 1 to 9 holds four even values, so a bite is possible on 4 casts in
            // 9.
            bool isBiting = Random.Range(1, 10) % 2 == 0;
            // Rounded to hundredths so it can be matched exactly against the float's rounded y.
            double biteDepth = Math.Round(Random.Range(-2.49f, _face), 2);
            BtmSpinProvod.SetActive(true);
            // Polls 1500 times, at least 0.01 s apart; the bite comes only when the float, lowered
            // by DownCoilSpoon, rounds to exactly biteDepth, and isBiting is then cleared so it
            // happens once.
            for (int i = 0; i < 1500; i++)
            {
                double popDepth = Math.Round(Pop[0].transform.position.y, 2);
                if (isBiting && popDepth == biteDepth)
                {
                    _useCoilSpoon = false;
                    BtmSpinProvod.SetActive(false);
                    Pop[1].SetActive(true);
                    Pop[2].SetActive(false);
                    _fish.LoadFishDataBase(_idReservoir, _idPlace);
                    LineTension.value = 0;
                    _fish.CatchFishLure(_rodInfo.HookId);
                    StartCoroutine(PlayWaterSplashSound());
                    FishingPanel.SetActive(true);
                    AmountResistance = _fish.GetCaughtFish().AmountResistance;
                    SetParametrRod();
                    Handheld.Vibrate();
                    RodPower.value = 0;
                    _useCoil = _useRod = _isPodsek = false;
                    isBiting = false;
                    AudioSource.GetComponent<VoiceRod>().PlayRingSpoon();
                    StartCoroutine(UpRodOne());
                    FishMovement();
                    StartCoroutine(DamageEnumerator());
                }

                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Кнопка поднятия удочки 
        /// </summary>
        public void UpRod()
        {
            // Releasing a control clears its flags, which ends the matching Down coroutine, and
            // starts an Up coroutine that runs until the next press.
            _useRodElement = _useRod = false;
            StartCoroutine(UpRodOne());
        }

        /// <summary>
        /// Кнопка опускания удочки 
        /// </summary>
        public void DownRod()
        {
            _useRodElement = _useRod = true;
            StartCoroutine(DownRodOne());
        }

        /// <summary>
        /// Кнопка поднятия катушки 
        /// </summary>
        public void UpCoil()
        {
            _useRodElement = _useCoil = false;
            StartCoroutine(UpCoilOne());
        }

        /// <summary>
        /// Кнопка опускания катушки 
        /// </summary>
        public void DownCoil()
        {
            _useRodElement = _useCoil = true;
            StartCoroutine(DownCoilOne());
        }

        /// <summary>
        /// Кнопка поднятия катушки  спиннинга
        /// </summary>
        public void UpSpoon()
        {
            // Starts nothing: clearing the flag alone ends DownCoilSpoon's loop.
            _useRodElement = _useCoilSpoon = false;
        }

        /// <summary>
        /// Кнопка опускания катушки  спиннинга
        /// </summary>
        public void DownSpoon()
        {
            _useRodElement = _useCoilSpoon = true;
            StartCoroutine(DownCoilSpoon());
        }

        private void FishMovement()
        {
            // Started once per fight; both loops run until StopAllCoroutines.
            StartCoroutine(FishMovementX());
            StartCoroutine(FishMovementY());
        }

        /// <summary>
        /// Передвижение рыбы по Y
        /// </summary>
        private IEnumerator FishMovementY()
        {
            while (true)
            {
                bool face = Pop[0].transform.position.y <= _face;
                if (!_useRodElement && face)
                {
                    // Below -4.19 the float rises at a fixed 0.5 per second of frame time,
                    // whatever the fish; above that the fish speed applies, divided by 3.5 once
                    // resistance is used up.
                    if (Pop[0].transform.position.y <= -4.19)
                        Pop[0].transform.Translate(0, 0.5f * Time.deltaTime, 0);
                    else if (AmountResistance <= 0)
                        Pop[0].transform.Translate(0, _fishMovemen / 3.5f * Time.deltaTime, 0);
                    else
                        Pop[0].transform.Translate(0, _fishMovemen * Time.deltaTime, 0);
                }

                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Передвижение рыбы по X 
        /// </summary>
        private IEnumerator FishMovementX()
        {
            while (true)
            {
                // Drift happens only for x from -8.7 to 8.7; once the float is outside, horizontal
                // drift stops.
                bool xPos = Pop[0].transform.position.x <= 8.7f && Pop[0].transform.position.x >= -8.7;
                // Each tick draws a step between 0 and _fishMovemen / 1.3 in the rolled direction;
                // for _fishMovemen 2.6 that is up to 2 units per second.
                var x = _randomFishingX
                    ? Random.Range(-1 * _fishMovemen / 1.3f, 0)
                    : Random.Range(0, _fishMovemen / 1.3f);

                if (!_useRodElement && xPos)
                {
                    Pop[0].transform.Translate(x * Time.deltaTime, 0, 0);
                }

                yield return new WaitForSeconds(0.05f);
            }
        }

        /// <summary>
        /// Опускание удилища
        /// </summary>
        private IEnumerator DownRodOne()
        {
            // Re-rolled on each press, before the open check; the integer range 1 to 5 gives true
            // for 2 and 4, so leftward drift 2 times in 5.
            _randomFishingX = Random.Range(1, 6) % 2 == 0;
            if (!_isOpenRod) yield break;
            while (_useRod)
            {
                RodPower.value += _rodVoltage;
                AnimationCasting(RodPower.value);
                if (Pop[0].transform.position.y > -5f)
                {
                    if (AmountResistance <= 0)
                    {
                        Pop[0].transform.Translate(0, -_rodMovement * Time.deltaTime, 0);
                    }
                    else
                    {
                        Pop[0].transform.Translate(0, -_rodMovement * Time.deltaTime, 0);
                    }

                    // Each tick with the float above -5 takes 0 to 4 from the fish's resistance.
                    AmountResistance -= Random.Range(0, 5);
                }

                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Поднятие удилища
        /// </summary>
        private IEnumerator UpRodOne()
        {
            while (!_useRod)
            {
                // Falls by four fifths of _rodVoltage per tick; with _rodVoltage 40 that is 32.
                RodPower.value -= _rodVoltage - _rodVoltage / 5;
                AnimationCasting(RodPower.value);
                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Опускание катушки
        /// </summary>
        private IEnumerator DownCoilOne()
        {
            // A reel with no HP left refuses to reel and plays the break sound.
            if (_prefRod.Rod[_activRod].KotHp <= 0)
            {
                AudioSource.GetComponent<VoiceRod>().BreakKot();
                Debug.Log("asdasd");
                _useCoil = false;
                yield break;
            }

            while (_useCoil)
            {
                LineTension.value += _kotVoltage;
                // The pull speed adds KotEfficacy to _kotMovement; for example 0.5 + 10 gives 10.5
                // units per second.
                Pop[0].transform.Translate(0, -1 * (_kotMovement + _rodInfo.KotEfficacy) * Time.deltaTime, 0);
                // Reeling takes 0 to 7 from the resistance per tick.
                AmountResistance -= Random.Range(0, 8);
                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Поднятие катушки
        /// </summary>
        private IEnumerator UpCoilOne()
        {
            while (!_useCoil)
            {
                // Drops 1.6 times _kotVoltage per tick; with _kotVoltage 60 that is 96.
                LineTension.value -= 2f * (_kotVoltage - _kotVoltage / 5);
                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Опускание катушки спиннинга
        /// </summary>
        private IEnumerator DownCoilSpoon()
        {
            while (_useCoilSpoon)
            {
                if (Pop[0].transform.position.y < _face)
                {
                    Pop[0].transform.Translate(0, -0.5f * Time.deltaTime, 0);
                }

                yield return new WaitForSeconds(0.01f);
            }
        }

        /// <summary>
        /// Нанесения урона по удочки или катушки во время ловли рыбы
        /// </summary>
        private IEnumerator DamageEnumerator()
        {
            while (true)
            {
                // Every 0.1 s line tension wears the reel and rod power wears the rod.
                DamageItem(false, LineTension.value);
                DamageItem(true, RodPower.value);
                yield return new WaitForSeconds(0.1f);
            }
        }

        private IEnumerator PlayWaterSplashSound()
        {
            while (true)
            {
                AudioSource.GetComponent<FishingSounds>().PlayWaterSplashVoice();
                yield return new WaitForSeconds(Random.Range(1f, 3f));
            }
        }

        private void DamageItem(bool isRod, float valueSlider)
        {
            // HP is checked before this tick's damage, so the break comes on the tick after HP
            // reaches zero or below.
            if (isRod && _prefRod.Rod[_activRod].RodHp <= 0)
            {
                BreakRod();
            }

            if (isRod)
            {
                // The rod loses 8, 3 or 1 HP per tick above 900, 800 and 700; for example, 950
                // held for 1 s (10 ticks) costs 80.
                if (valueSlider > 900)
                {
                    _prefRod.Rod[_activRod].RodHp -= 8;
                }
                else if (valueSlider > 800 && valueSlider < 900)
                {
                    _prefRod.Rod[_activRod].RodHp -= 3;
                }
                else if (valueSlider > 700 && valueSlider < 800)
                {
                    _prefRod.Rod[_activRod].RodHp -= 1;
                }
            }

            if (!isRod)
            {
                if (_prefRod.Rod[_activRod].KotHp <= 0)
                {
                    BreakKot();
                }

                // Reel wear per tick is 2, 1 or 0.1 above 900, 800 and 700.
                if (valueSlider > 900)
                {
                    _prefRod.Rod[_activRod].KotHp -= 2;
                }
                else if (valueSlider > 800 && valueSlider < 900)
                {
                    _prefRod.Rod[_activRod].KotHp -= 1f;
                }
                else if (valueSlider > 700 && valueSlider < 800)
                {
                    _prefRod.Rod[_activRod].KotHp -= 0.1f;
                }
            }
        }

        private void BreakRod()
        {
            // Ends the fight: stops all coroutines, starts the save's rod removal, shows the
            // broken sprite and closes the rod.
            AudioSource.GetComponent<VoiceRod>().BreakRod();
            FishingPanel.SetActive(false);
            StopAllCoroutines();
            StartCoroutine(_prefRod.ClearDeletRod(_activRod));
            Rod.GetComponent<Image>().sprite = BrokenRodSprite;
            _isOpenRod = false;
            RodPower.value = 0;
            LineTension.value = 0;
        }

        /// <summary>
        /// Line and reel are removed from the save only while a rod is open, and the fight ends as
        /// when the line is cut. Afterwards the rod closes, so a repeat call does nothing more.
        /// </summary>
        private void BreakKot()
        {
            if (_isOpenRod)
            {
                AudioSource.GetComponent<VoiceRod>().BreakKot();
                TakeAwayFishingLine();
                _prefRod.ClearDeletKot(_activRod);
            }

            _useCoil = false;
            _isOpenRod = false;
        }

        /// <summary>
        /// Отрыв лесы
        /// </summary>
        public void TakeAwayFishingLine()
        {
            AudioSource.GetComponent<VoiceRod>().BreakFishingLine();
            StopAllCoroutines();
            Debug.Log("              1         -  " + _prefRod.Rod[_activRod].FishingLineMeters);
            _prefRod.TakeAwayFishingLine(_activRod);
            Rod.GetComponent<Image>().sprite = DefoltRodSprite;
            // At y 100 the float is above every depth check, so neither Update nor the landing net
            // can end this cast.
            Pop[0].transform.position = new Vector3(1, 100, 0);

            Debug.Log("              1         -  " + _prefRod.Rod[_activRod].FishingLineMeters);
            FishingPanel.SetActive(false);
            _useCoil = false;
            _isOpenRod = false;
        }

        /// <summary>
        /// Настрока итоговых параметров удочки в зависимости от пойманой рыбы
        /// </summary>
        private void SetParametrRod()
        {
            // Loads are the fish mass as a percent of the rod and line limits. For example, mass
            // 1500 with MaxMass 3000, MaxMassFishingLine 2000 and KotEfficacy 10 gives rodLoad 50,
            // lineLoad 75, kotDamage 30 and rodDamage 3, so both movements clamp to 0.5,
            // _rodVoltage is 40 and _kotVoltage is 60.
            var rodLoad = _fish.GetCaughtFish().Mass * 100 / _rodInfo.MaxMass;
            var lineLoad = _fish.GetCaughtFish().Mass * 100 / _rodInfo.MaxMassFishingLine;
            var kotDamage = 4 * lineLoad * _rodInfo.KotEfficacy / 100;
            var rodDamage = 6 * rodLoad / 100;
            // Resistance 3000 gives 2.7; the result stays within 2 to 4.5.
            _fishMovemen = Mathf.Clamp(4.5f * _fish.GetCaughtFish().AmountResistance / 5000, 2, 4.5f);
            _rodMovement = Mathf.Clamp(2 - rodDamage, 0.5f, 2);
            _rodVoltage = Mathf.Clamp(100 * rodLoad / 125, 0, 90);
            _kotMovement = Mathf.Clamp(2 - kotDamage, 0.5f, 2);
            _kotVoltage = Mathf.Clamp(100 * lineLoad / 125, 0, 90);
            if (_rodMovement < 0)
                _rodMovement = _rodMovement * -1;
        }

        public void SetInfoBaitTopPanel()
        {
            _prefBait.Load();
            InfoBait.text = _prefBait.Bait[_rodInfo.Bait].CountBait + " шт.";
            // The sprite is looked up by the name "bait_" plus the bait id.
            ImageBait.sprite = BaitSpriteAtlas.GetSprite("bait_" + _rodInfo.Bait);
        }

        /// <summary>
        /// Анимация закидывания удилища
        /// </summary>
        private IEnumerator CastingRod()
        {
            int count = 0;
            Rod.transform.Rotate(new Vector3(0f, 0f, 0f));
            // 11 steps of +3 degrees and then 11 of -3, so the rod swings 33 degrees and back
            // before the rod reopens for casting.
            for (int i = 0; i < 22; i++)
            {
                if (count <= 10)
                {
                    Rod.transform.Rotate(0f, 0f, 3f);
                    yield return new WaitForSeconds(0.001f);
                }
                else
                {
                    Rod.transform.Rotate(0f, 0f, -3f);
                    yield return new WaitForSeconds(0.001f);
                }

                count++;
            }

            _isOpenRod = true;
        }

        /// <summary>
        /// Подсак
        /// </summary>
        public void Podsak()
        {
            // The net works only below -4.1, above the -5 line where Update ends the cast, and it
            // stores the catch at any mass.
            if (Pop[0].transform.position.y < -4.1f)
            {
                AudioSource.GetComponent<FishingSounds>().PlayUseLandingnetVoice();
                EndFishing(true, _isBaitOrHook);
            }
        }

        /// <summary>
        /// Знак о том , что рыба клюнула и можно тянуть
        /// </summary>
        public void Podsek()
        {
            _isPodsek = true;
        }

        private void SetPositionRod(float xVector, float xPop)
        {
            // The rod stands 150 units beside the float: to its left for taps right of x 0, to its
            // right otherwise.
            Rod.transform.localPosition = xVector > 0
                ? new Vector2(xPop - 150, -210)
                : new Vector2(xPop + 150, -210);
        }

        private void SetSizeBottom()
        {
            // 18 cells across the panel's width, each 30 high.
            Bottom.GetComponent<GridLayoutGroup>().cellSize = new Vector2(
                Bottom.GetComponent<RectTransform>().rect.width /
                18, 30);
        }

        private void AnimationCasting(float count)
        {
            // The fish mass as a percentage of the rod limit picks animation set 1, 2 or 3. A
            // value of exactly 40 or 100 picks none.
            var rodLoad = _fish.GetCaughtFish().Mass * 100 / _rodInfo.MaxMass;
            if (rodLoad < 40)
                SetImageRod(1, count);
            if (rodLoad > 40 && rodLoad < 100)
                SetImageRod(2, count);
            if (rodLoad > 100)
                SetImageRod(3, count);
        }

        private void SetImageRod(int id, float count)
        {
            // The slider value divided by 10 picks frames 1 to 10; for example 160 gives 16, which
            // is frame 6. Values exactly on a band edge or above 250 leave the sprite unchanged.
            count /= 10;
            Image rod = Rod.GetComponent<Image>();
            if (count < 5)
                rod.sprite = RodAnimation[id].GetSprite("1");
            if (count > 5f && count < 7f)
                rod.sprite = RodAnimation[id].GetSprite("2");
            if (count > 7f && count < 9f)
                rod.sprite = RodAnimation[id].GetSprite("3");
            if (count > 9f && count < 11f)
                rod.sprite = RodAnimation[id].GetSprite("4");
            if (count > 11f && count < 15f)
                rod.sprite = RodAnimation[id].GetSprite("5");
            if (count > 15f && count < 17f)
                rod.sprite = RodAnimation[id].GetSprite("6");
            if (count > 17f && count < 19f)
                rod.sprite = RodAnimation[id].GetSprite("7");
            if (count > 19f && count < 21f)
                rod.sprite = RodAnimation[id].GetSprite("8");
            if (count > 21f && count < 23f)
                rod.sprite = RodAnimation[id].GetSprite("9");
            if (count > 23f && count < 25f)
                rod.sprite = RodAnimation[id].GetSprite("10");
        }
    }
}
