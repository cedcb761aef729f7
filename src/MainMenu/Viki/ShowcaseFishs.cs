/*
 * Builds a reference list with one card per fish in the fish base and shows a detail panel for the
 * clicked one. CheackItem runs from Start, loads the fish and bait bases, and starts a coroutine
 * that adds one card every 0.01 s. A click fills the panel with the fish's weights, depths, market
 * price and the names of its baits, looked up in the bait base.
 */
using System.Collections;
using Fish;
using Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Viki
{
    public class ShowcaseFishs : MonoBehaviour, IShowcaseViki
    {
        public GameObject PrefabItem;
        public GameObject AudioSource;
        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        /// <summary>
        /// Fish data for the cards and the detail panel.
        /// </summary>
        private readonly FishBase _fishBase = new FishBase();
        /// <summary>
        /// Used only to turn the fish's bait indices into names.
        /// </summary>
        private readonly InfoBase.Items.Bait.BaitBase _baitBase = new InfoBase.Items.Bait.BaitBase();

        private void Start() => CheackItem();

        public void CheackItem()
        {
            _fishBase.LoadBase();
            _baitBase.LoadBase();

            StartCoroutine(CreateButtomItems());
        }
        
        public IEnumerator CreateButtomItems()
        {
            // Index 0 of the fish base is skipped.
            for (var i = 1; i < _fishBase.Fish.Length; i++)
            {
                CreateButtonItem(i);
                yield return new WaitForSeconds(0.01f);
            }
        }
        
        public void SetInfoItem(int id)
        {
            var newItem = _fishBase.Fish[id];
            
            var newPanel = InfoPanel.transform.Find("InfoFish_Panel").gameObject;
            var imageGameObject = newPanel.transform.Find("Image").gameObject;
            var nameGameObject = newPanel.transform.Find("Name").gameObject;
            var infoGameObject = newPanel.transform.Find("Info").gameObject;
            var infoTypeGameObject = newPanel.transform.Find("Info_Type").gameObject;
            // The int sum happens before the string is added, so id 5 looks up the sprite named
            // "1005".
            var sprite = ItemAtlas.GetSprite(1000 + id + string.Empty);

            imageGameObject.GetComponent<Image>().sprite = sprite;
            nameGameObject.GetComponent<Text>().text = newItem.Name;
            // Mass[1] is labelled the qualifying weight and Mass[2] the maximum; Depth[0] and
            // Depth[1] give the range in centimeters.
            infoGameObject.GetComponent<Text>().text = "Вес: зачетный - " + newItem.Mass[1] + " грамм. " + 
                                                       "максимальный - " + newItem.Mass[2] + " грамм.\n" +
                                                       "На что ловить : " + GetBaits(id) + "\n" +
                                                       "Глубина обитания: от " + newItem.Depth[0] + " до " + newItem.Depth[1] + " см.\n" +
                                                       "Цена на рынке ~ " + newItem.Price + " за 100 грамм.";
            
            // Fish have no type text, so the field is cleared rather than left from a shown item.
            infoTypeGameObject.GetComponent<Text>().text = string.Empty;
            InfoPanel.SetActive(true);
            newPanel.transform.SetAsLastSibling();
        }

        private string GetBaits(int id)
        {
            // Reloads the bait base on every call, even though CheackItem already loaded it.
            _baitBase.LoadBase();
            
            var baits = string.Empty;
            foreach (var i in _fishBase.Fish[id].Bait)
                baits += _baitBase.Bait[i].Name + ", ";
            return baits;
        }
        
        public void CreateButtonItem(int id) 
        { 
            var newItem = _fishBase.Fish[id]; 
            
            var newButton = Instantiate(PrefabItem); 
            // SetParent keeps the world transform by default, so scale and position are reset
            // after it.
            newButton.transform.SetParent(ContentItems.transform); 
            newButton.transform.localScale = new Vector3(1, 1, 1); 
            newButton.transform.localPosition = new Vector3(1, 1, 1);  
            
            var imageGameObject = newButton.transform.Find("Image").gameObject; 
            var nameGameObject = newButton.transform.Find("Name").gameObject; 
            var sprite = ItemAtlas.GetSprite(1000 + id + string.Empty);  
            
            imageGameObject.GetComponent<Image>().sprite = sprite; 
            nameGameObject.GetComponent<Text>().text = newItem.Name;  
            
            // Each listener captures its own id, so the click opens that fish's details.
            newButton.GetComponent<Button>().onClick.AddListener(() => 
            { 
                SetInfoItem(id);
                AudioSource.GetComponent<AudioUi>().PlayClickVoice(); 
            });
        } 

        /// <summary>
        /// Stops adding cards; those already created stay.
        /// </summary>
        public void StopLoadButton() => StopAllCoroutines(); 
    }
}
