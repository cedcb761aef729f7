/*
 * Loads a scene by name through Application.LoadLevel, callable from UI events.
 */
using UnityEngine;

public class GoScene : MonoBehaviour
{
    public void goScene(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }
}
