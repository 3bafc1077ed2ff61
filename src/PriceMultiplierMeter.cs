/*
 * Shows the saved price multiplier as one of three state objects. For any value other than 1, it
 * counts down MultiplierActiveTime while draining LoadingImage, then writes 1 back to save data
 * and redraws. UpdatePriceMultiplierMeter restarts the coroutine, so a new multiplier caught
 * mid-countdown restarts the timer. On enable, a pending reset flag clears the states and forces 1
 * before the redraw.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PriceMultiplierMeter : MonoBehaviour
{

    private int CurrentPriceMultiplier = 1;
    public GameObject[] PriceMultiplierStates;

    public float MultiplierActiveTime;
    public Image LoadingImage;

    void OnEnable()
    {
        // The reset flag is cleared once used, so later enables keep any active multiplier.
        if (SettingLogic.Instance.Data.ShouldResetPriceMultiplier)
        {
            ResetPrice();
            SettingLogic.Instance.Data.ShouldResetPriceMultiplier = false;
        }

        UpdatePriceMultiplierMeter();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void UpdatePriceMultiplierMeter()
    {
        StopAllCoroutines();

        StartCoroutine(TemporaryPriceMultiplier());
    }

    IEnumerator TemporaryPriceMultiplier()
    {
        // 0 shows state 0, 2 shows state 1, 3 shows state 2, and 1 hides all of them. Any other
        // value leaves the states as they were but still counts down.
        CurrentPriceMultiplier = SettingLogic.Instance.Data.PriceMultiplier;

        if (CurrentPriceMultiplier == 0)
        {
            PriceMultiplierStates[0].SetActive(true);
            PriceMultiplierStates[1].SetActive(false);
            PriceMultiplierStates[2].SetActive(false);
        }
        else if (CurrentPriceMultiplier == 1)
        {
            PriceMultiplierStates[0].SetActive(false);
            PriceMultiplierStates[1].SetActive(false);
            PriceMultiplierStates[2].SetActive(false);
        }
        else if (CurrentPriceMultiplier == 2)
        {
            PriceMultiplierStates[0].SetActive(false);
            PriceMultiplierStates[1].SetActive(true);
            PriceMultiplierStates[2].SetActive(false);
        }
        else if (CurrentPriceMultiplier == 3)
        {
            PriceMultiplierStates[0].SetActive(false);
            PriceMultiplierStates[1].SetActive(false);
            PriceMultiplierStates[2].SetActive(true);
        }

        if (CurrentPriceMultiplier != 1)
        {
            float CountDownTimer = MultiplierActiveTime;

            while (CountDownTimer > 0f)
            {
                CountDownTimer -= Time.deltaTime;
                // With a 20 second active time, after 5 seconds the fill is 15 / 20 = 0.75.
                LoadingImage.fillAmount = CountDownTimer / MultiplierActiveTime;
                yield return null;
            }

            SettingLogic.Instance.Data.PriceMultiplier = 1;
            SettingLogic.Instance.Save();


            // Redrawing with the value now 1 hides all states and empties the fill.
            UpdatePriceMultiplierMeter();
            yield break;
        }

        LoadingImage.fillAmount = 0;

        yield return null;
    }

    private void ResetPrice()
    {
        PriceMultiplierStates[0].SetActive(false);
        PriceMultiplierStates[1].SetActive(false);
        PriceMultiplierStates[2].SetActive(false);

        LoadingImage.fillAmount = 0f;

        SettingLogic.Instance.Data.PriceMultiplier = 1;
        SettingLogic.Instance.Save();


    }
}
