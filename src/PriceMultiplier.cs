/*
 * Watches a collectible's position each frame and sets the saved price multiplier to xAmount when
 * the collectible leaves the play area low. That happens below y -10.5, or past x 8 while at or
 * below y 0. Leaving high, above y 10.5 or past x 8 above y 0, just destroys it. On a catch it
 * saves, refreshes the meter found by name and plays one of two sounds.
 */
using UnityEngine;

public class PriceMultiplier : MonoBehaviour
{

    [Space(5)]
    [Header("Positive number to increase price multiplier, negative to decrease price multiplier")]
    public int xAmount;

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y > 10.5f)
        {
            Destroy(this.gameObject);
        }

        if (transform.position.y < -10.5f)
        {
            SettingLogic.Instance.Data.PriceMultiplier = xAmount;
            SettingLogic.Instance.Save();
            GameObject.Find("PriceMultiplierMeter").GetComponent<PriceMultiplierMeter>().UpdatePriceMultiplierMeter();

            // A multiplier of 0 gets sound 9; any other value gets sound 10.
            if (xAmount == 0)
            {
                SFXManager.PlaySFX(9);
            }
            else
            {
                SFXManager.PlaySFX(10);
            }

            Destroy(this.gameObject);
        }

        // The right-edge check repeats the bottom-exit handling for objects at or below y 0.
        if (transform.position.x > 8f)
        {
            if (transform.position.y > 0f)
            {
                Destroy(this.gameObject);
            }
            else
            {
                SettingLogic.Instance.Data.PriceMultiplier = xAmount;
                SettingLogic.Instance.Save();
                GameObject.Find("PriceMultiplierMeter").GetComponent<PriceMultiplierMeter>().UpdatePriceMultiplierMeter();

                if (xAmount == 0)
                {
                    SFXManager.PlaySFX(9);
                }
                else
                {
                    SFXManager.PlaySFX(10);
                }

                Destroy(this.gameObject);
            }
            
        }


    }

    private void OnEnable()
    {

        // An object enabled while a ball reset is pending removes itself.
        if (SettingLogic.Instance.Data.ShouldResetBalls == true)
        {
            Destroy(this.gameObject);
        }
    }
}
