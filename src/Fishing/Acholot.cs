using InfoBase.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Fishing
{
    /// <summary>
    /// скрипт эхолота
    /// </summary>
    public class Acholot : MonoBehaviour
    {
        //main panel
        public GameObject Panel;

        public Text Bottom;

        //предметы игрока
        private readonly PrefItems _prefItems = new PrefItems();

        private void Start()
        {
            //загрузка данных
            _prefItems.Load();
            //проверка на налиие эхолота в инвенторе игрока
            Panel.SetActive(_prefItems.BasicItem[3]);
        }
        //вывод глубины
        public void SetBottom(int bottom)
        {
            // Depth is shown in centimetres.
            Bottom.text = bottom + " см.";
        }
    }
}
