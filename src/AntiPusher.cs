/*
 * Runs a timed sweep: after a countdown set by difficulty and level, the object slides left at 6
 * units a second until its local x passes -7.5, then returns to (7.5, 2.5, 0) and waits again.
 */
using UnityEngine;
using System.Collections;

public class AntiPusher : MonoBehaviour
{
	[System.Serializable]
    public class IntervalArray
    {
    	public float[] Intervals;
    }

    public IntervalArray[] ResetTimes;
	
	private float CountdownTimer;
	
	void Start ()
	{
		CountdownTimer = ResetTimes[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID].Intervals[SettingLogic.Instance.Data.CurrentLevel];
	}

	void Update () {
		CountdownTimer -= Time.deltaTime;

		// The timer stays negative until the sweep ends, so the sweep is restarted each frame;
		// progress lives in the transform, so nothing is lost.
		if(CountdownTimer < 0)
		{
			StopAllCoroutines();
			StartCoroutine(ShootAntiPusher());
		}
	}

	IEnumerator ShootAntiPusher()
	{
		while(gameObject.transform.localPosition.x > -7.5f)
		{
			gameObject.transform.Translate(Vector3.left * Time.deltaTime*6);
			yield return null;
		}
		CountdownTimer = ResetTimes[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID].Intervals[SettingLogic.Instance.Data.CurrentLevel];
		transform.localPosition = new Vector3(7.5f, 2.5f,0f);
		yield return null;
	}

	void OnDisable()
	{
		CountdownTimer = ResetTimes[SettingLogic.Instance.Data.SelectedDificulty.DifficultyID].Intervals[SettingLogic.Instance.Data.CurrentLevel];
		transform.localPosition = new Vector3(7.5f, 2.5f,0f);
	}
}
