/*
 * Stores the player's 100 rod slots as JSON under "saverod" and takes rods apart. ClearDeletRod
 * moves a rod's parts back into the Kot, line and hook or lure inventories and empties its slot.
 * TakeAwayFishingLine and ClearDeletKot strip parts from a rod in place. Each change saves the
 * whole array, and the Rod array must be loaded before any of these methods read it.
 */
using System.Collections;
using MainMenu;
using UnityEngine;
using UnityEngine.UI;
using WorkingWithDataBase;

namespace PlefsFishingItem
{
    public class PrefRod : IPrefItemSave
    {
        private const int CountRod = 100;
        public Struct.Rod[] Rod = new Struct.Rod[CountRod];
        
        private SaveRod _saveRod = new SaveRod();

        private class SaveRod
        {
            public Struct.Rod[] Rod = new Struct.Rod[CountRod];
        }
        public void Save()
        {
            _saveRod.Rod = Rod;
            PlayerPrefs.SetString("saverod", JsonUtility.ToJson(_saveRod));
        }

        public void Load()
        {
            _saveRod = JsonUtility.FromJson<SaveRod>(PlayerPrefs.GetString("saverod"));
            Rod = _saveRod.Rod;
        }

        public void FirstSave()
        {
            // Slot 0 is the starter rod and the rest are blank. As in the other inventories, this
            // fills only the wrapper.
            _saveRod.Rod[0] = new Struct.Rod(1, 2, "Acamedic 255", 3000, 500, 0, 0f, 0, 0, 0, 0, 0);
            for (var i = 1; i < Rod.Length; i++)
            {
                _saveRod.Rod[i] = new Struct.Rod(0, 0, string.Empty, 0, 0f, 0, 0f, 0, 0, 0, 0, 0);
            }
            PlayerPrefs.SetString("saverod", JsonUtility.ToJson(_saveRod));
        }
        
        /// <summary>
        /// Очищаем всё содержимое удочки (для того чтобы длс персонажа разсайзить количество рыболовных принадлежностей 
        /// </summary>
        /// <param name="idRod"> id удочки</param>
        public IEnumerator ClearDeletRod(int idRod)
        {
            // An iterator body runs only while it is enumerated, so nothing happens unless a
            // MonoBehaviour starts this with StartCoroutine. Each inventory is loaded fresh here,
            // so its key must already exist.
            var kot = new PrefKot();
            var fl = new PrefFishingLine();
            var hook = new PrefHook();
            var spoon = new PrefLure();
            
            kot.Load();
            fl.Load();
            hook.Load();
            spoon.Load();

            // The parts are read from this value, and the slot is overwritten only at the end.
            var rod = Rod[idRod];
            var count = kot.Kot.Length;
            
            var count2 = 0;
            
            for (var i = 0; i < count; i++)
            {
                // count2 counts occupied slots and starts from zero at each stage, so a full
                // inventory drops only its own part.
                if (count2 == count)
                {
                    break;
                }

                // The first slot with Id 0 takes the part, that inventory is saved and the search
                // stops. If every slot is taken, the part is placed nowhere.
                if (kot.Kot[i].Id == 0)
                {
                    kot.Kot[i] = new Struct.Kot(rod.Kot, rod.KotHp);
                    kot.Save();
                    count2 = 0;
                    break;
                }
                else
                {
                    // Only the Kot search waits a physics step per occupied slot, so it can span
                    // up to 100 fixed updates; the later searches finish in one step.
                    yield return new WaitForFixedUpdate();
                    count2++;
                }
            }

            count = fl.FishingLine.Length;
            count2 = 0;
            
            for (var i = 0; i < count; i++)
            {
                if (count2 == count)
                {
                    break;
                }

                if (fl.FishingLine[i].Id == 0)
                {
                    fl.FishingLine[i] = new Struct.FishingLine(rod.FishingLine, rod.FishingLineType, rod.FishingLineMeters);
                    fl.Save();
                    count2 = 0;
                    break;
                }
                else
                {
                    count2++;
                }
            }
            
            count2 = 0;
            // Ids below 1000 go to the hook inventory and ids from 1000 up go to the lure
            // inventory: Hook 12 becomes a hook, and 1003 becomes a lure.
            if (rod.Hook < 1000)
            {
                count = hook.Hook.Length;
            
                for (var i = 0; i < count; i++)
                {
                    if (count2 == count)
                    {
                        break;
                    }

                    if (hook.Hook[i].Id == 0)
                    {
                        hook.Hook[i] = new Struct.Hook(rod.Hook);
                        hook.Save();
                        break;
                    }
                    else
                    {
                        count2++;
                    }
                }
            }
            else
            {
                count = spoon.Lure.Length;
                for (var i = 0; i < count; i++)
                {
                    if (count2 == count)
                    {
                        break;
                    }

                    if (spoon.Lure[i].Id == 0)
                    {
                        spoon.Lure[i] = new Struct.Lure(rod.Hook);
                        spoon.Save();
                        break;
                    }
                    else
                    {
                        count2++;
                    }
                }
            }

            // The slot is replaced and saved only after all parts are placed. The log prints the
            // new slot's Id.
            Rod[idRod] = new Struct.Rod(0);
            Save();
            Debug.Log(Rod[idRod].Id);
        }
        /// <summary>
        /// Забрать у  удочки леску (если лески осталось меньше 10)
        /// </summary>
        /// <param name="idRod">ид удочки</param>
        public void TakeAwayFishingLine(int idRod)
        {
            // More than 10 meters loses 10: 25 becomes 15. At 10 or less the line is removed, with
            // meters, type and line id all set to 0.
            if (Rod[idRod].FishingLineMeters > 10)
            {
                Rod[idRod].FishingLineMeters -= 10;
            }
            else
            {
                Rod[idRod].FishingLineMeters = 0;
                Rod[idRod].FishingLineType = 0;
                Rod[idRod].FishingLine = 0;
            }
            // The hook and bait are cleared in both cases.
            Rod[idRod].Hook = 0;
            Rod[idRod].Bait = 0;
            Save();
        }

        /// <summary>
        /// Zeroes the rod's Kot and its hp and saves, without placing the Kot in the PrefKot
        /// inventory.
        /// </summary>
        public void ClearDeletKot(int idRod)
        {
            Rod[idRod].Kot = 0;
            Rod[idRod].KotHp = 0f;
            Save();
        }
    }
}
