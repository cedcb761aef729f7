using UnityEngine;

/// <summary>
/// Loads a scene by name from a UI action.
/// </summary>
public class GoScene : MonoBehaviour
{
    /// <summary>
    /// action is the scene name passed to Application.LoadLevel.
    /// </summary>
    public void goScene(string action)
    {
        Application.LoadLevel(action);
    }
}
