using UnityEngine;

/// <summary>
/// Shows a tutorial panel once when its object crosses a position, pauses the game and records it
/// as shown.
/// </summary>
public class TutorialManager : MonoBehaviour {

    public int TargetPanel;

    private bool WasThisTutorialShownAlready;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Panels 0 to 4 fire once the object moves past x = 0; the script disables itself even if
        // the panel was already shown.
        if (transform.position.x > 0 && TargetPanel < 5)
        {
            //Find the Canvas
            if (GameObject.Find("Canvas") != null && SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] == false)
            {
                GameObject.Find("Canvas").GetComponent<SwitchingBetweenScenes>().TutorialPanels[TargetPanel].SetActive(true);
                GameObject.Find("Canvas").GetComponent<PauseManager>().PauseGame();
                SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] = true;
                SettingLogic.Instance.Save();
            }

            enabled = false;

        }

        //Victory tutorial for ball going off screen
        if (transform.position.x < 0 && TargetPanel == 8 && SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] == false)
        {
            //Find the Canvas
            if (GameObject.Find("Canvas") != null)
            {
                GameObject.Find("Canvas").GetComponent<SwitchingBetweenScenes>().TutorialPanels[TargetPanel].SetActive(true);
                GameObject.Find("Canvas").GetComponent<PauseManager>().PauseGame();

                //Set bool to true for future use
                SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] = true;
                SettingLogic.Instance.Save();
            }

            //Disable script
            enabled = false;
        }

        // Panel 5 uses the local position, so it fires once the object comes within 9990 of its
        // parent.
        if (TargetPanel == 5)
        {
            //IGNORE if the tutorial was already shown
            if((transform.localPosition.x < 9990) && (SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] == false))
            {
                CoinTutorial();
            }
        }
    }

    private void CoinTutorial()
    {
        //Find the Canvas
        if (GameObject.Find("Canvas") != null)
        {
            GameObject.Find("Canvas").GetComponent<SwitchingBetweenScenes>().TutorialPanels[TargetPanel].SetActive(true);
            GameObject.Find("Canvas").GetComponent<PauseManager>().PauseGame();

            //Set bool to true for future use
            SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] = true;
            SettingLogic.Instance.Save();
        }
        enabled = false;
    }

    //In case we need to adjust tutorial triggers a little and activate at the beginning of the game
    private void GamePlayTutorial()
    {
        //Find the Canvas
        if (GameObject.Find("Canvas") != null)
        {
            GameObject.Find("Canvas").GetComponent<SwitchingBetweenScenes>().TutorialPanels[TargetPanel].SetActive(true);
            GameObject.Find("Canvas").GetComponent<PauseManager>().PauseGame();

            //Set bool to true for future use
            SettingLogic.Instance.Data.ShownTutorialsArray[TargetPanel] = true;
            SettingLogic.Instance.Save();
        }
        enabled = false;
    }
}
