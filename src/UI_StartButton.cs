/*
 * Loads the scene named by sceneName each time StartGame runs.
 */
using UnityEngine;

public class UI_StartButton : MonoBehaviour
{
    public GameObject startButton;
    public string sceneName;

    public void StartGame()
    {
        Application.LoadLevel(sceneName);
    }
}
