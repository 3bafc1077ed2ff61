/*
 * Pauses by setting Time.timeScale to 0 and resumes by setting it to 1.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {

    public void PauseGame() {
        Time.timeScale = 0;
    }
    public void UnPauseGame() {
        Time.timeScale = 1;
    }

}
