/*
 * Fills the player card UI from saved data: general stats, the favorite fish with its sprite, and
 * catch totals. ReloadInfo reloads the profile, then runs the three fill methods in turn. Each
 * method finds its child object by name under this object and writes into its Text or Image. The
 * favorite-fish step loads the record table and the fish base again on every call. Fish ids index
 * both FishBase.Fish and the 60-entry record table, so the base cannot have more entries than the
 * table.
 */
using Fish;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using MainMenu;

namespace PlayerCard
{
    public class PlayerInfoCard : MonoBehaviour
    {
        public SpriteAtlas FishsAtlas;
        
        private readonly PlayerPref _playerPref = new PlayerPref();
        private readonly PlayerCardSave _playerCardSave = new PlayerCardSave();
        private readonly FishBase _fishBase = new FishBase();

        /// <summary>
        /// Перезагрузка 
        /// </summary>
        public void ReloadInfo()
        {
            // PlayerPref keeps its values in static fields, so this Load also refreshes them for
            // every other PlayerPref instance.
            _playerPref.Load();
            SetGeneralInfo();
            SetFavoriteFishInfo();
            SetPlayerAddInfo();
        }

        /// <summary>
        /// Установка информации об игроке 
        /// </summary>
        private void SetGeneralInfo()
        {
            // transform.Find looks among this object's children, so these names must match the
            // card's hierarchy.
            var generalInfo = gameObject.transform.Find("P_Basic_Info").gameObject;
            
            var name = _playerPref.Name;
            var carma = _playerPref.Karma;
            var discharge = _playerPref.Discharge;
            var experience = _playerPref.Experience;
            
            generalInfo.GetComponent<Text>().text = "Псевдоним: " + name + 
                                                            "\nКарма: " + carma +
                                                            "\nРазряд: " + discharge + 
                                                            "\nОпыт: " + experience;
        }

        /// <summary>
        /// Установка информации о любимой рыбке
        /// </summary>
        private void SetFavoriteFishInfo()
        {
            var favoriteFish = gameObject.transform.Find("P_Favorite_Fish").gameObject;
            
            var fish = gameObject.transform.Find("Fish_Sprite").gameObject;
                
            // The species caught most often in the records, from id 1 as the table lists them; the
            // first one wins a tie.
            _playerCardSave.Load();
            _fishBase.LoadBase();
            var id = 1;
            // The search starts at 2 with id 1 as the first candidate, so species 0 is never
            // considered.
            for (var i = 2; i < _fishBase.Fish.Length; i++)
            {
                if (_playerCardSave.FishTable[i].CountFish > _playerCardSave.FishTable[id].CountFish) id = i;
            }

            favoriteFish.GetComponent<Text>().text = "Любимая рыба: \n " + _fishBase.Fish[id].Name + " (" +
                                                     _playerCardSave.FishTable[id].CountFish + " шт)";
            // The integer addition happens before the string is appended: id 5 gives 1005, and so
            // the sprite name "1005".
            fish.GetComponent<Image>().sprite = FishsAtlas.GetSprite(1000 + id + string.Empty);

        }

        /// <summary>
        /// Установка информации об игроке 
        /// </summary>
        private void SetPlayerAddInfo()
        {
            var addInfo = gameObject.transform.Find("P_Add_Info").gameObject;
            
            var brokenRods = _playerPref.BrokenRods;
            var catchFish = _playerPref.CatchFish;
                
            addInfo.GetComponent<Text>().text = "Поймано: " + catchFish + " рыб\nСломанно удилищ: " + brokenRods + " шт.";
        }
    }
}
