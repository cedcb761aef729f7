/*
 * Builds the records table, with one row per fish species from id 1 showing its name, heaviest
 * mass in grams and count caught. Start makes sure the "playercard" key exists and loads the fish
 * base. It then adds the rows in a coroutine with a short pause between them.
 */
using System.Collections;
using Fish;
using UnityEngine;
using UnityEngine.UI;

namespace PlayerCard
{
    public class TableRecords : MonoBehaviour
    {
        public GameObject TablInfoFish;
        
        public GameObject Content;

        private readonly FishBase _fishBase = new FishBase();
        private readonly PlayerCardSave _playerCardSave = new PlayerCardSave();

        private void Start()
        {
            if (!PlayerPrefs.HasKey("playercard"))
            {
                // On a first run the empty table is written instead of loaded, so every row shows
                // 0 grams and 0 pieces.
                _playerCardSave.FirstSave();
            }
            else
            {
                _playerCardSave.Load();
            }
            
            _fishBase.LoadBase();
            StartCoroutine(CreateTables());
        }
        /// <summary>
        /// Создание полей в таблице
        /// </summary>
        private IEnumerator CreateTables()
        {
            for (var i = 1; i < _fishBase.Fish.Length; i++)
            {
                CreateTable(i);
                // The 0.005-second wait spreads row creation over several frames.
                yield return new WaitForSeconds(0.005f);
            }
        }

        /// <summary>
        /// Установка предметов
        /// </summary>
        /// <param name="id">id рыбы в словаре</param>
        private void CreateTable(int id)
        {
            var createPanel = Instantiate(TablInfoFish);
				
            createPanel.transform.SetParent(Content.transform);
            // SetParent keeps the world transform by default, so scale and position are reset to
            // local values after parenting.
            createPanel.transform.localScale = new Vector3(1, 1, 1);
            createPanel.transform.localPosition = new Vector3(1, 1, 1);
				
            // The TablInfoFish template needs children named Name, MaxMass and CountFish, each
            // with a Text.
            var name = createPanel.transform.Find("Name").gameObject;
            var maxMass = createPanel.transform.Find("MaxMass").gameObject;
            var countFish = createPanel.transform.Find("CountFish").gameObject;

            name.GetComponent<Text>().text = _fishBase.Fish[id].Name;
            maxMass.GetComponent<Text>().text = _playerCardSave.FishTable[id].MaxMass + " грамм";
            countFish.GetComponent<Text>().text = _playerCardSave.FishTable[id].CountFish + " шт";
        }
    }
}
