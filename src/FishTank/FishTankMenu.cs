/*
 * Turns fish kept in the tank save into menu outcomes: releasing one fish, every fish sharing its
 * Id, or the whole tank, or converting one fish into bait or an inventory item. Each public method
 * loads a fresh FishTankSave, checks the chosen slot, and on success overwrites that slot with an
 * empty FishTankStructure and saves the tank back, so no state is kept between calls. Conversions
 * into items also need a free inventory slot from CheckNullItem and save a PrefItems copy after
 * the tank. Sounds come from components on the GameObject given to the constructor.
 */
using Inventory;
using Struct;
using UnityEngine;

namespace FishTank
{
    public sealed class FishTankMenu
    {
        /// <summary>
        /// Holds the sound components; each method fetches Sound.FishingSounds or Sound.AudioUi
        /// from it with GetComponent at call time.
        /// </summary>
        private GameObject _audioSource;

        public FishTankMenu(GameObject audioSource)
        {
            _audioSource = audioSource;
        }

        /// <summary>
        /// activFish indexes the 100-slot tank array; the all-zero structure written here has Mass
        /// 0, which AddFishInFishTank treats as a free slot.
        /// </summary>
        public void ReleaseFish(int activFish)
        {
            var save = new FishTankSave();
            save.Load();
            save.FishTank[activFish] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
            _audioSource.GetComponent<Sound.FishingSounds>().PlayUseLandingnetVoice();
            save.Save();
        }

        /// <summary>
        /// Clears every slot among the first 100 whose Id equals the chosen fish's Id, the chosen
        /// slot included; with fish of Id 4 in slots 0, 7 and 12, picking slot 7 empties all three.
        /// </summary>
        public void ReleaseFishOneType(int activFish)
        {
            var save = new FishTankSave();
            save.Load();
            // The Id is read before the loop because the loop overwrites the chosen slot as well.
            var idType = save.FishTank[activFish].Id;
            for (var a = 0; a < 100; a++)
            {
                if (save.FishTank[a].Id == idType)
                {
                    save.FishTank[a] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
                }
            }
            _audioSource.GetComponent<Sound.FishingSounds>().PlayUseLandingnetVoice();
            save.Save();
        }

        /// <summary>
        /// Empties every slot of the loaded array, whatever its length, then saves.
        /// </summary>
        public void ReleaseAllFish(int activFish)
        {
            var save = new FishTankSave();
            save.Load();
            for (var a = 0; a < save.FishTank.Length; a++)
            {
                save.FishTank[a] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
            }
            _audioSource.GetComponent<Sound.FishingSounds>().PlayUseLandingnetVoice();
            save.Save();
        }

      

        /// <summary>
        /// Returns a message in every case: an error text when Mass is below 200, above 600, or the
        /// fish has no bait mapping; otherwise a success text after SetCountBait(9, 1) and clearing
        /// the slot. A fish with Id 3 and Mass 450 passes both range checks and BaitId gives 9;
        /// both limits are inclusive, so 200 and 600 pass.
        /// </summary>
        public string CreateBait(int activFish)
        {
            var save = new FishTankSave();
            save.Load();
            var idBait = BaitId(save.FishTank[activFish].Id);

            if (save.FishTank[activFish].Mass < 200)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не меньше 200 грамм для изготовления наживки.";
            }
            if (save.FishTank[activFish].Mass > 600)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не больше 600 грамм для изготовления наживки.";
            }
            
            // Checked after the mass range, so an unmapped fish outside the range gets the mass
            // message instead.
            if (idBait == 0)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Из данной рыбы нельзя приготовить наживку.";
            }
            var prefBait = new PlefsFishingItem.PrefBait();
            prefBait.Load();
            prefBait.SetCountBait(idBait, 1);
            prefBait.Save();
            save.FishTank[activFish] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
            save.Save();
            _audioSource.GetComponent<Sound.AudioUi>().PlayCreateBaitVoice();
            return "Наживка успешно приготовлена.";
        }

        /// <summary>
        /// Maps a fish Id to a bait id: 2, 3, 4 and 21 give 9, any other Id gives 0, which
        /// CreateBait takes as no bait.
        /// </summary>
        private static int BaitId(int idFish)
        {
            int[] baitFishIds = { 2, 3, 4, 21 };
            for (var a = 0; a < baitFishIds.Length; a++)
            {
                if (idFish == baitFishIds[a])
                {
                    return 9;
                }
            }
            return 0;
        }

        /// <summary>
        /// Converts a fish with Mass from 50 to 350 inclusive into an item with TypeId 1 and Id 9;
        /// returns string.Empty on success, or an error text with the error sound when Mass is out
        /// of range or no inventory slot is free.
        /// </summary>
        public string ToDyFish(int activFish)
        {
            var saveFishTank = new FishTankSave();
            var prefItem = new PrefItems();
            prefItem.Load();
            saveFishTank.Load();
            if (saveFishTank.FishTank[activFish].Mass < 50)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не меньше 75 грамм.";
            }
            if (saveFishTank.FishTank[activFish].Mass > 350)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не больше 350 грамм.";
            }
            // slot indexes the PrefItems copy loaded above, while CheckNullItem loads its own
            // copy, so both read the same saved data.
            var slot = CheckNullItem();
            if (slot < 0)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Нету свободного места в рюкзаке! Освободите место и повторите попытку.";
            }
            // The item ids 9, 10 and 11 written by the three conversions are the same numbers as
            // the Food entries 9, 10 and 11 in FoodBase.
            prefItem.Item[slot] = new global::Items.Item(1, 9);
            saveFishTank.FishTank[activFish] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
            saveFishTank.Save();
            prefItem.Save();
            return string.Empty;
        }

        /// <summary>
        /// Same flow as ToDyFish with a 250 to 1700 range, item Id 10, and a frying sound on
        /// success.
        /// </summary>
        public string ToFryFish(int activFish)
        {
            var saveFishTank = new FishTankSave();
            var prefItem = new PrefItems();
            prefItem.Load();
            saveFishTank.Load();
            if (saveFishTank.FishTank[activFish].Mass < 250)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не меньше 250 грамм.";
            }
            if (saveFishTank.FishTank[activFish].Mass > 1700)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не больше 1700 грамм.";
            }
            var slot = CheckNullItem();
            if (slot < 0)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Нету свободного места в рюкзаке! Освободите место и повторите попытку.";
            }
            prefItem.Item[slot] = new global::Items.Item(1, 10);
            saveFishTank.FishTank[activFish] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
            saveFishTank.Save();
            prefItem.Save();
            _audioSource.GetComponent<Sound.AudioUi>().PlayFryFishVoice();
            return string.Empty;
        }

        /// <summary>
        /// Same flow with a 300 to 2000 range, item Id 11, and a smoking sound on success.
        /// </summary>
        public string ToSmokeFish(int activFish)
        {
            var saveFishTank = new FishTankSave();
            var prefItem = new PrefItems();
            prefItem.Load();
            saveFishTank.Load();
            if (saveFishTank.FishTank[activFish].Mass < 300)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не меньше 300 грамм.";
            }
            if (saveFishTank.FishTank[activFish].Mass > 2000)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Рыба должна быть не больше 2000 грамм.";
            }
            var slot = CheckNullItem();
            if (slot < 0)
            {
                _audioSource.GetComponent<Sound.AudioUi>().PlayClick_Error();
                return "Нету свободного места в рюкзаке! Освободите место и повторите попытку.";
            }
            prefItem.Item[slot] = new global::Items.Item(1, 11);
            saveFishTank.FishTank[activFish] = new FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
            saveFishTank.Save();
            prefItem.Save();
            _audioSource.GetComponent<Sound.AudioUi>().PlaySmokeFishVoice();
            return string.Empty;
        }

        /// <summary>
        /// Returns the first inventory slot whose Id is 0, or -1 when there is no free slot.
        /// </summary>
        private int CheckNullItem()
        {
            // A separate PrefItems is loaded on each call, so it sees saved state, not unsaved
            // edits held by the caller.
            PrefItems savePrefInventory = new PrefItems();

            savePrefInventory.Load();

            for (int a = 0; a < savePrefInventory.Item.Length; a++)
            {
                if (savePrefInventory.Item[a].Id == 0)
                {
                    return a;
                }
            }
            return -1;
        }
    }
}
