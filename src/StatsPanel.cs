/*
 * Shows the saved difficulty and total play time as text, refreshing when the panel first starts
 * and whenever it is re-enabled. Both values are read from SettingLogic at refresh time, so the
 * text reflects the latest save.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsPanel : MonoBehaviour {

    public Text StatsPanelText;

    private int SelectedDifficulty;

    void Start()
    {
        UpdateStatsPanelText();
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        UpdateStatsPanelText();
    }

    void UpdateStatsPanelText()
    {
        //Convert ID to name
        SelectedDifficulty = SettingLogic.Instance.Data.SelectedDificulty.DifficultyID;

        string dif_name = string.Empty;

        // Any difficulty ID other than 0, 1 or 2 leaves the label empty.
        switch (SelectedDifficulty)
        {
            case 0:
                dif_name = "Easy";
                break;

            case 1:
                dif_name = "Normal";
                break;

            case 2:
                dif_name = "Are you insane?";
                break;
        }

        //Time Played float
        float timeSpent = SettingLogic.Instance.Data.ScoreTime;

        //Hours
        string StatsTimeSpentHours = string.Empty;
        // Hours are not wrapped at 24, so 90000 seconds shows as 25 hours. Each part is padded to
        // at least two digits.
        StatsTimeSpentHours = Mathf.Floor(timeSpent / 3600).ToString("00.");

        //Minutes
        string StatsTimeSpentMinutes = string.Empty;
        // Minutes are taken from what remains after whole hours. For 3725 s: 3725 - 3600 = 125,
        // and 125 / 60 floors to 2.
        StatsTimeSpentMinutes = Mathf.Floor((timeSpent - (Mathf.Floor(timeSpent / 3600) * 3600)) / 60).ToString("00.");

        //Seconds
        string StatsTimeSpentSeconds = string.Empty;
        // Seconds subtract whole minutes from the total. For 3725 s: 3725 - 62 × 60 = 5, giving
        // 01:02:05.
        StatsTimeSpentSeconds = Mathf.Floor(timeSpent - (Mathf.Floor(timeSpent / 60) * 60)).ToString("00.");

        StatsPanelText.text = "Selected difficulty: " + dif_name + "\nTime played: " + StatsTimeSpentHours + ":" + StatsTimeSpentMinutes + ":"
            + StatsTimeSpentSeconds;
    }
}
