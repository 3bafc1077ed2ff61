/*
 * Counts play time up each frame from the saved score time and shows it through StringFormatting.
 * It writes the time back every 10 seconds and on quit. On the first launch, the saved time is
 * zeroed before it is read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreTime : MonoBehaviour
{
    private float ScoreTimer;
    public Text TimerText;

    // Start is called before the first frame update
    void Start()
    {
        InitializeScoreTimer();
        
    }

    private void OnEnable()
    {
        InitializeScoreTimer();
        StartCoroutine(AutoSave());
    }

    // Update is called once per frame
    void Update()
    {
        ScoreTimer += Time.deltaTime;
        TimerText.text = StringFormatting.FloatToHHMMSS(ScoreTimer);
    }

    public void SaveScore()
    {
        SettingLogic.Instance.Data.ScoreTime = ScoreTimer;
        SettingLogic.Instance.Save();
    }

    private void OnApplicationQuit()
    {
        SaveScore();
    }

    public void InitializeScoreTimer()
    {

        if(SettingLogic.Instance.Data.IsThisTheFirstGameLaunch == true)
        {
            SettingLogic.Instance.Data.ScoreTime = 0f;
            SettingLogic.Instance.Save();
        }
        ScoreTimer = SettingLogic.Instance.Data.ScoreTime;
    }

    IEnumerator AutoSave()
    {
        yield return new WaitForSeconds(10);
        SaveScore();
        Debug.Log("Autosave");
        // Each run starts a new AutoSave after saving, so saving repeats every 10 seconds while
        // the object is active.
        StartCoroutine(AutoSave());
        yield return null;
    }


}
