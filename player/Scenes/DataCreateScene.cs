using UnityEngine;

namespace Player
{
    /// <summary>
    /// The data tool: one button per bait, fish and lure builds a list of ids in the field.
    /// </summary>
    internal static class DataCreateScene
    {
        public static void Build()
        {
            var canvas = Ui.Canvas("Canvas");
            var data = canvas.AddComponent<DataCreateScript>();
            var goScene = canvas.AddComponent<GoScene>();
            data.inputt = Ui.Field("InputField", canvas, 0f, 480f);
            data.ParentBaitButtom = Ui.Obj("Content", canvas, 0f, 0f, 1800f, 800f);
            data.PrefBaitButtom = Ui.Prefab(Ui.Btn("ButtonData", null, "", null).gameObject);
            Ui.Btn("Clear", canvas, "Очистить", data.Clear, 700f, 480f);
            Ui.Btn("Back", canvas, "Назад", () => goScene.goScene("LeaningScen"), -700f, 480f);
        }
    }
}
