/*
 * Fills the victory panel when it is enabled and animates it every frame after. On enable it names
 * the difficulty and, if a run time is set, compares it with the stored best for that difficulty,
 * records a new best when faster or when none is stored, shows both times, submits the run to that
 * difficulty's leaderboard, then clears the run time and saves. Update spins the loading image and
 * bobs the cup between local heights 208 and 240.
 */
using UnityEngine;
using UnityEngine.UI;

public class VictoryAnimation: MonoBehaviour
{
	public Image VictoryLoadingImage;
	public Image VictoryCup;
	bool ShouldItGoUp = true;
	public Text DifficultyText;
	public Text BestScoreText;
	public Text YourScoreText;
	public GameObject NewPersonalBest;

	/// <summary>
	/// Indexed by difficulty ID, so it needs an entry for each difficulty.
	/// </summary>
	public string[] DifficultyNames;

	void OnEnable()
	{
		// The cup always starts moving up on each enable.
		ShouldItGoUp = true;
        DifficultyText.text = "Congratulations! You finished all levels on " + DifficultyNames[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID] + " difficulty!";
        // A cleared run time means this run was already counted.
        if(SettingLogic.Instance.Data.ScoreTime <= 0f)
        {
        	return;
        }
        // A stored best of 1 or less counts as none, so the first finish on a difficulty goes to
        // the else branch and becomes the best.
        if(SettingLogic.Instance.Data.BestScore[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID] > 1f)
        {
        	// Lower times are better; an equal time keeps the stored best.
        	if(SettingLogic.Instance.Data.ScoreTime < SettingLogic.Instance.Data.BestScore[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID])
        	{
				SettingLogic.Instance.Data.BestScore[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID] = SettingLogic.Instance.Data.ScoreTime;
				NewPersonalBest.SetActive(true);
				BestScoreText.text = "Your personal best: " + StringFormatting.FloatToHHMMSS(SettingLogic.Instance.Data.ScoreTime);
				YourScoreText.text = "Your time: " + StringFormatting.FloatToHHMMSS(SettingLogic.Instance.Data.ScoreTime);

			    // The score is the time times 1000 cut to a whole number, e.g. 95.25 becomes
			    // 95250; difficulty IDs outside 0 to 2 submit nothing.
			    switch (SettingLogic.Instance.Data.SelectedDificulty.DifficultyID)
			    {
			        case 0:
				        //EASY
					    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_easy,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
				        break;
			        case 1:
				        //NORMAL
					    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_normal,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
				        break;
			        case 2:
				        //HARD
					    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_hard,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
				        break;
			    }
        	}
        	else
        	{
			    // Not a new best: the stored best is shown and kept, but this run is still
			    // submitted to the leaderboard.
			    NewPersonalBest.SetActive(false);
			    BestScoreText.text = "Your personal best: " + StringFormatting.FloatToHHMMSS(SettingLogic.Instance.Data.BestScore[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID]);
			    YourScoreText.text = "Your time: " + StringFormatting.FloatToHHMMSS(SettingLogic.Instance.Data.ScoreTime);

			    switch (SettingLogic.Instance.Data.SelectedDificulty.DifficultyID)
			    {
			        case 0:
				        //EASY
					    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_easy,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
				        break;
			        case 1:
				        //NORMAL
					    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_normal,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
				        break;
			        case 2:
				        //HARD
					    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_hard,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
				        break;
			    }
        	}
        }
        else
        {
        	// First recorded finish: the run time becomes the best as-is.
        	NewPersonalBest.SetActive(true);
        	SettingLogic.Instance.Data.BestScore[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID] = SettingLogic.Instance.Data.ScoreTime;
			BestScoreText.text = "Your personal best: " + StringFormatting.FloatToHHMMSS(SettingLogic.Instance.Data.ScoreTime);
			YourScoreText.text = "Your time: " + StringFormatting.FloatToHHMMSS(SettingLogic.Instance.Data.ScoreTime);

		    switch (SettingLogic.Instance.Data.SelectedDificulty.DifficultyID)
		    {
		        case 0:
			        //EASY
				    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_easy,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
			        break;
		        case 1:
			        //NORMAL
				    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_normal,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
			        break;
		        case 2:
			        //HARD
				    PlayServicesScript.AddScoreToLeaderboard(GPGSIds.leaderboard_hard,(long)(SettingLogic.Instance.Data.ScoreTime*1000f));
			        break;
		    }
        }
        // Zeroing here is what the early return checks, and the save writes the new best along
        // with it.
        SettingLogic.Instance.Data.ScoreTime = 0f;
        SettingLogic.Instance.Save();
	}

	void Update()
	{
		// Steps are per frame at the mobile default of 30 frames a second; the game is paused here,
		// so the unscaled frame time sets the speed.
		float frames = Time.unscaledDeltaTime*30f;
		// At 60 frames a second, frames is about 0.5, so the image turns 0.05 degrees and the cup
		// moves 0.25 units each frame.
		VictoryLoadingImage.transform.Rotate(new Vector3(0f,0f,1f),0.1f*frames);
		
		if(ShouldItGoUp == true)
		{
			VictoryCup.transform.Translate(Vector3.up*0.5f*frames);
			if(VictoryCup.transform.localPosition.y > 240)
			{
				ShouldItGoUp = false;
			}
		}
		else
		{
			VictoryCup.transform.Translate(Vector3.down*0.5f*frames);
			if(VictoryCup.transform.localPosition.y < 208)
			{
				ShouldItGoUp = true;
			}
		}
	}
}
