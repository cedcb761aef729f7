/*
 * Entry scene controller. On Start it loads the player record if the "playersave" key exists; a
 * logged-in player gets the second panel, a greeting with their name and a statistics request, and
 * anyone else gets the first panel. Reg reads the typed name, writes first-time defaults through
 * every save module held in the fields, then loads the learning scene. Start reads only the player
 * record; all the other modules are used only by Reg.
 */
using System.Collections;                   
using UnityEngine;                          
using Inventory;                            
using MainMenu;                           
using Newtonsoft.Json;                      
using Organism;
using Trap;
using UnityEngine.UI;                       

public class LogIn : MonoBehaviour
{
// ================ КЛАСС БАЗОВЫХ ГЛОБАЛЬНЫХ МОДУЛЕЙ ===============
    private readonly PlayerPref _playerPref = new PlayerPref();
    private readonly FishTankSave _fishTankSave = new FishTankSave();
    private readonly Economy _economy = new Economy();
    private readonly PlayerPositionInfo _playerPositionInfo = new PlayerPositionInfo();
    private readonly SaveTask _saveTask = new SaveTask();
    private readonly PlayerCard.PlayerCardSave _playerCardSave = new PlayerCard.PlayerCardSave();
// ================== КЛАСС СОХРАНЕНИЯ ИГРОВЫХ ПРЕДМЕТОВ ==============
    private readonly PlefsFishingItem.PrefRod _getRod = new PlefsFishingItem.PrefRod();
    private readonly PlefsFishingItem.PrefKot _getKot = new PlefsFishingItem.PrefKot();
    private readonly PlefsFishingItem.PrefFishingLine _getFishingLine = new PlefsFishingItem.PrefFishingLine();
    private readonly PlefsFishingItem.PrefHook _getHook = new PlefsFishingItem.PrefHook();
    private readonly PlefsFishingItem.PrefLure _getSpoon = new PlefsFishingItem.PrefLure();
    private readonly PlefsFishingItem.PrefBait _getBait = new PlefsFishingItem.PrefBait();
// ===================== СОХРАНЕНИЕ ДРУГИХ ПРЕДМЕТОВ ==================
    private readonly PrefItems _prefItems = new PrefItems();
    private readonly MainMenu.Bank.FreeAssistanceSave _freeAssistanceSave = new MainMenu.Bank.FreeAssistanceSave();
    private readonly OrganismSave _organismSave = new OrganismSave();
    private readonly PrefSounds _prefSounds = new PrefSounds();
// -------------------------------------------------------------------
    public GameObject[] pnlLog; /*Панель логигировани*/
// --------- СТАРТ ФУНКЦИЯ ВЫЗЫВАМАЯ ПРИ СТАРТЕ СЦЕНЫ -----------
    private void Start()
    {
        // Without the saved key Load is skipped, so IsLog below is read from an object that was
        // never loaded from storage.
        if (PlayerPrefs.HasKey("playersave"))
        {
            _playerPref.Load();   
        }
         
        if (_playerPref.IsLog == true)
        {
            // pnlLog needs at least two entries: index 0 is hidden and index 1 shown for a
            // logged-in player, and the reverse in the else branch.
            pnlLog[0].SetActive(false); 
            pnlLog[1].SetActive(true);
            // GameObject.Find searches active objects by name, so Text_Welcom must exist and be
            // active once pnlLog[1] is on; otherwise resumePanel is null and the next line throws.
            var resumePanel = GameObject.Find("Text_Welcom");
            resumePanel.GetComponent<Text>().text = ("Привет " + _playerPref.Name);
// ======================= СТАТИСТИКА ============================
            StartCoroutine(Test());
// -------------------------------------------------------------------      
        }
        else 
        {
            pnlLog[0].SetActive(true); 
            pnlLog[1].SetActive(false);
        }
    }// Конец старта
// --------------- СТАТИСТИКА КОЛИЧЕСТВА ЗАХОДОВ В ИГРУ --------------
    static IEnumerator Test()
    {
        var form = new WWWForm();
        form.AddField("activ", "+1");
        WWW www = new WWW("http://stats.example/fish.php?add=new", form);
        yield return www;
    }
    // Метод регистарции
    public void Reg()
    {
        // The name comes from the InputField on the object named Text Panel_Account and is passed
        // on as typed, including when empty.
        var accountField = GameObject.Find("Text Panel_Account");
        string playerName = accountField.GetComponent<InputField>().text;
        // Every default is written before LoadLevel, so the next scene's Load calls find stored
        // data. FreeAssistanceSave.FirstSave, for example, stores Permission true and zero time
        // values.
        _playerPref.FirstSave(playerName);
        _economy.FirstSave();
        _fishTankSave.FirstSave();
        _playerPositionInfo.FirstSave();
        _saveTask.FirstSave();
        _playerCardSave.FirstSave();

        _getRod.FirstSave();
        _getKot.FirstSave();
        _getFishingLine.FirstSave();
        _getHook.FirstSave();
        _getSpoon.FirstSave();
        _getBait.FirstSave();

        _prefItems.FirstSave();
        _organismSave.FirstSave();
        _prefSounds.FirstSave();

        _freeAssistanceSave.FirstSave();

        // LoadLevel switches scenes by name, so LeaningScen must be a scene included in the build.
        Application.LoadLevel("LeaningScen");
    }
}
