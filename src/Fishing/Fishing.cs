/*
 * Links input and records for fishing: a tap becomes a cast, with a world point and a depth read
 * from the UI label under the pointer, passed to ControlRod on the same GameObject. When a fight
 * ends with a stored catch, ControlRod calls EndFishing, which saves the fish to the tank, updates
 * the player profile and fish card, checks tasks and shows the catch message.
 */
using System.Collections.Generic;
using InfoByBase;
using Inventory;
using PlayerCard;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Fishing
{
    public class Fishing : MonoBehaviour
    {
        private readonly CheckTask _checkTask = new CheckTask();

        public void ThrowTackle()
        {
            var mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Debug.Log(mousePosition);
            // The depth is parsed from the label's text.
            gameObject.GetComponent<ControlRod>()
                .ThrowTackle(mousePosition, int.Parse(GetBottom()));
        }

        /// <summary>
        /// Получение глубины с которой будет ловиться рыба 
        /// </summary>
        /// <returns>Число подводной глубины</returns>
        private string GetBottom()
        {
            PointerEventData ped = new PointerEventData(EventSystem.current);
            ped.position = Input.mousePosition;

            List<RaycastResult> rs = new List<RaycastResult>();
            EventSystem.current.RaycastAll(ped, rs);
            // Only the first non-null hit is read: the list is cleared before its text is tested,
            // so the loop ends after it.
            for (int i = 0; i < rs.Count; i++)
            {
                GameObject hitObject = rs[i].gameObject;
                if (hitObject == null) continue;
                rs.Clear();

                if (hitObject.GetComponent<Text>().text != null)
                {
                    Debug.Log(hitObject.GetComponent<Text>().text);
                    return hitObject.GetComponent<Text>().text;
                }

                Debug.Log(false);
            }

            rs.Clear();
            return null;
        }

        /// <summary>
        /// Stores the catch, the player card and task progress, then shows the catch text.
        /// The profile's setters add and save: experience grows by mass / 200; for example, 1500
        /// adds 7.
        /// </summary>
        public void EndFishing(Fish.GetFish getFish, int idBait, string place)
        {
            var fishTank = new FishTankSave();
            var playerCardSave = new PlayerCardSave();
            var prefBait = new PlefsFishingItem.PrefBait();
            var player = new PlayerPref();
            var fish = getFish.GetCaughtFish();
            player.Load();
            playerCardSave.Load();
            prefBait.Load();
            
            player.Experience = (int) fish.Mass / 200; // получение игроком опыта за рыбу
            player.CatchFish = 1;
            bool isSuccessfully = fishTank.AddFishInFishTank(fish.Id, fish.Type, idBait, fish.Name, (int) fish.Mass,
                fish.EstimatedMass, place);
            // A false result is only logged; the card, tasks and message still update.
            if (isSuccessfully == false)
            {
                Debug.Log("Хуй там было , места нету");
            }

            // The record's setters keep the larger mass and add 1 to the count.
            playerCardSave.FishTable[fish.Id].MaxMass = fish.Mass;
            playerCardSave.FishTable[fish.Id].CountFish = 1;
            playerCardSave.Save();
            prefBait.Save();
            _checkTask.CheckTasks(fish.Id, fish.Mass);
            // Needs a child named InfoFishText that carries ShouCatchFishText.
            var catchFish = gameObject.transform.Find("InfoFishText").gameObject;
            catchFish.GetComponent<ShouCatchFishText>().CheckCatchFishText(fish.Name, (int) fish.Mass);
        }
    }
}
