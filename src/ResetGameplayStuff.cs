/*
 * On enable, if a ball reset is pending, resets the balls through Difficulty, then clears the flag
 * and saves so the reset runs once.
 */
using UnityEngine;

public class ResetGameplayStuff : MonoBehaviour
{

    void OnEnable()
    {
        if(SettingLogic.Instance.Data.ShouldResetBalls == true)
        {
            Difficulty.Resetballs();
            SettingLogic.Instance.Data.ShouldResetBalls = false;
            SettingLogic.Instance.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
