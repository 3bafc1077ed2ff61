/*
 * Enables the resume button only when the saved score time is at least one second. This is checked
 * on enable and whenever UpdateResumeButtonStatus is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResumeGameButton : MonoBehaviour
{
    public Button ResumeGame;

    void OnEnable()
    {
        UpdateResumeButtonStatus();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateResumeButtonStatus()
    {
        if (SettingLogic.Instance.Data.ScoreTime < 1f)
        {
            ResumeGame.GetComponent<Button>().interactable = false;
        }
        else
        {
            ResumeGame.GetComponent<Button>().interactable = true;
        }
    }
}
