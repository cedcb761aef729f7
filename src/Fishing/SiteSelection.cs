/*
 * Builds the map screen for the player's current reservoir. Start loads the reservoir, place and
 * player-position data, fills ContentLoc with one button per place and writes the header line. A
 * coroutine creates the buttons one at a time and sets the grid cell size only after the last one.
 * Choosing a place applies its background sprite, moves the place's bottom objects under
 * ParentBottom, sizes and positions that area from the place data, passes place and reservoir to
 * the ControlRod on GeneralGameObject, and destroys this selection object.
 */
using System.Collections;
using InfoBase.Items.Reservoirs;
using Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Fishing
{
    public class SiteSelection : MonoBehaviour
    {
        private readonly ReservoirBase _reservoirBase = new ReservoirBase();
        private readonly PlacesBase _placesBase = new PlacesBase();
        private readonly PlayerPositionInfo _playerPositionInfo = new PlayerPositionInfo();

        public GameObject ContentLoc;
        public GameObject ButtonLocPrefab;
        public GameObject ParentBottom;
        public GameObject GeneralGameObject;
        public GameObject AudioSource;
        public Image Background;
        public Text TopText;

        [Header("Волга")]
        public GameObject[] VolgaBotoms;
        public SpriteAtlas VolgaBackgrounds;

        private void Start()
        {
            AudioSource.GetComponent<AudioUi>().PlayOpenMapVoice();
            
            _reservoirBase.LoadBase();
            _placesBase.LoadBase();
            _playerPositionInfo.Load();
            DefinitionReservoir();
            SetTopText();
        }

        private void DefinitionReservoir()
        {
            var idReservoir = _playerPositionInfo.IdReservoir;

            // Only reservoir id 1 has buttons and sprites assigned here, so any other id leaves
            // the list empty.
            switch (idReservoir)
            {
                case 1:
                {
                    StartCoroutine(StartCreateButtonsLoc(VolgaBotoms, VolgaBackgrounds));
                    break;
                }
            }
        }

        private void SetNormasSizeGridGroup()
        {
            var height = ContentLoc.GetComponent<RectTransform>().rect.height;
            var grid = ContentLoc.GetComponent<GridLayoutGroup>();
            // The cells make two rows that fill the content height less 45 units, so a content
            // height of 845 gives cells of 500 by 400.
            grid.cellSize = new Vector2(500f, (height - 45) / 2);
        }
        
        private IEnumerator StartCreateButtonsLoc(GameObject[] bottoms,SpriteAtlas backgrounds)
        {
            var idReservoir = _playerPositionInfo.IdReservoir;
            // Each entry of PlacesReservoir is a place id, used both as a sprite name in the atlas
            // and as an index into FishingPlace.
            var count = _reservoirBase.Reservoir[idReservoir].PlacesReservoir.Length;
            for (var i = 0; i < count; i++)
            {
                var idPlace = _reservoirBase.Reservoir[idReservoir].PlacesReservoir[i];
                CreateButtonLoc(idPlace, idReservoir ,bottoms, backgrounds);
                yield return new WaitForSeconds(.0005f);
            }
                
            SetNormasSizeGridGroup();
        }

        private void CreateButtonLoc(int idLoc, int idReservoir,GameObject[] bottoms, SpriteAtlas backgrounds)
        {
            var button = Instantiate(ButtonLocPrefab);
            button.transform.SetParent(ContentLoc.transform);
            button.transform.localScale = new Vector3(1f,1f,1f);
            button.transform.position = new Vector3(1f,1f,1f);
            // Concatenating with string.Empty turns the place id into its sprite name, so place 3
            // looks up sprite "3".
            button.GetComponent<Image>().sprite = backgrounds.GetSprite(idLoc + string.Empty);
            button.GetComponent<Button>().onClick.AddListener(delegate
            {
                SetBackround(backgrounds.GetSprite(idLoc + string.Empty));
                // Place ids start at 1 here, so place 1 uses the first bottom prefab in the array.
                CreateBottom(bottoms[idLoc-1]);
                // Unity defers Destroy to the end of the frame, so the rest of this listener still
                // runs and can still use this component's fields.
                Destroy(gameObject);
                ParentBottom.GetComponent<RectTransform>().sizeDelta = 
                    new Vector2(0f, _placesBase.FishingPlace[idLoc].Height);
                ParentBottom.GetComponent<RectTransform>().transform.localPosition = 
                    new Vector3(0f, _placesBase.FishingPlace[idLoc].PositionY - 407.4923f);
                GeneralGameObject.GetComponent<ControlRod>().SetInfoPlace(idLoc,idReservoir, _placesBase.FishingPlace[idLoc].NamePlace,
                    _reservoirBase.Reservoir[idReservoir].NameReservoir);
                // This ControlRod is created with new, but Face sets a static field, so the
                // component on GeneralGameObject casts with it too.
                var controlRod = new ControlRod();
                controlRod.Face = _placesBase.FishingPlace[idLoc].Castinglength;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
            var nameGameObject = button.transform.Find("Name").gameObject;
            nameGameObject.GetComponent<Text>().text = _placesBase.FishingPlace[idLoc].NamePlace;
        }
        
        private void SetBackround(Sprite background)
        {
            Background.sprite = background;
        }

        private void CreateBottom(GameObject bottomGameObject)
        {
            var clon = Instantiate(bottomGameObject);
            var count = bottomGameObject.transform.childCount;

            for (var i = 0; i < count; i++)
            {
                // The code reads index 0 on every pass because reparenting removes that child from
                // the clone and the next one moves to the front. The count is read once
                // beforehand, and the empty clone is destroyed afterwards.
                var child = clon.transform.GetChild(0).gameObject;
                child.transform.SetParent(ParentBottom.transform);
                child.transform.localScale = new Vector3(1f, 1f, 1f);
                child.transform.position = new Vector3(1f, 1f, 1f);
            }
            
            Destroy(clon);
        }

        private void SetTopText()
        {
            var text = "Водоем: " + _reservoirBase.Reservoir[_playerPositionInfo.IdReservoir].NameReservoir + " | ";
            Debug.Log(_playerPositionInfo.RemainingTimeStay);

            // A countdown is shown only when IsVoucher is set; otherwise the header says the time
            // is unlimited.
            if (_playerPositionInfo.IsVoucher)
            {
                text += "Осталось: " + GetNameTime();
            }
            else
            {
                text += "Время не ограницено";
            }
            
            TopText.text = text;
        }

        /// <summary>
        /// Picks the largest unit that fits. For example, 7200 fails the day test and returns
        /// 7200/3600, that is 2, with the hour word, and anything under 3600 is shown in minutes.
        /// </summary>
        private string GetNameTime()
        {
            var time = _playerPositionInfo.RemainingTimeStay;

            if (time >= 86400)
            {
                return (time / 86400) + " дней";
            }
            if (time >= 3600)
            {
                return (time / 3600) + " часов";
            }
            return (time / 60) + " минут";
        }
    }
}
