/*
 * Builds the entry scene in code: one canvas carrying LogIn and GoScene, with a registration panel
 * and a welcome panel that are both created active and handed to LogIn.
 */
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The entry scene: registration, or a welcome for a registered player.
    /// </summary>
    internal static class LogInScene
    {
        public static void Build()
        {
            var canvas = Ui.Canvas("Canvas");
            var logIn = canvas.AddComponent<LogIn>();
            var goScene = canvas.AddComponent<GoScene>();

            var registration = Ui.Obj("Panel_Registration", canvas, 0f, 0f, 800f, 400f);
            Ui.Label("Title", registration, "Регистрация", 0f, 120f);
            Ui.Field("Text Panel_Account", registration, 0f, 40f);
            Ui.Btn("Button_Reg", registration, "Начать", logIn.Reg, 0f, -60f);

            var welcome = Ui.Obj("Panel_Welcome", canvas, 0f, 0f, 800f, 400f);
            Ui.Label("Text_Welcom", welcome, "", 0f, 60f);
            Ui.Btn("Button_Play", welcome, "Играть", () => goScene.goScene("LeaningScen"), 0f, -60f);

            // Order is registration, then welcome. The array is set after AddComponent, so LogIn's
            // Awake has already run without it.
            logIn.pnlLog = new[] { registration, welcome };
        }
    }
}
