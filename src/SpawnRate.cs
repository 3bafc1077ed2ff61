/*
 * Watches a collectible each frame for when it leaves the play area low, below y -10.5 or past x 8
 * at or below y 0. It then adds AddOrSubtractAmount to the saved SpawnRateMaxTime, saves,
 * refreshes the spawn rate meter found by name and plays sound 2. Leaving high just destroys it.
 * Raising only happens while the value is under 11, and lowering only while it is over 3. A catch
 * outside those limits destroys the object with no change.
 */
using UnityEngine;

public class SpawnRate : MonoBehaviour
{
    [Space(5)]
    [Header("Negative number for increase spawn rate, positive for decrease spawn rate")]
    public int AddOrSubtractAmount;

    // Update is called once per frame
    void Update()
    {
        if(transform.position.y > 10.5f)
        {
            Destroy(this.gameObject);
        }

        if(transform.position.y < -10.5f)
        {
            // With a step of 2, a value of 9 becomes 11, after which further raises are ignored;
            // at 3, lowering is ignored.
            if (AddOrSubtractAmount > 0 && SettingLogic.Instance.Data.SpawnRateMaxTime < 11) //If we have to add time to decrease spawn rate
            {
                SettingLogic.Instance.Data.SpawnRateMaxTime += AddOrSubtractAmount;
                SettingLogic.Instance.Save();

                GameObject SpawnRateMeter = GameObject.Find("SpawnRateMeter");
                SpawnRateMeter.GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
                SFXManager.PlaySFX(2);
            }
            else if(AddOrSubtractAmount < 0 && SettingLogic.Instance.Data.SpawnRateMaxTime > 3)
            {
                SettingLogic.Instance.Data.SpawnRateMaxTime += AddOrSubtractAmount;
                SettingLogic.Instance.Save();

                GameObject SpawnRateMeter = GameObject.Find("SpawnRateMeter");
                SpawnRateMeter.GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
                SFXManager.PlaySFX(2);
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
                if (AddOrSubtractAmount > 0 && SettingLogic.Instance.Data.SpawnRateMaxTime < 11) //If we have to add time to decrease spawn rate
                {
                    SettingLogic.Instance.Data.SpawnRateMaxTime += AddOrSubtractAmount;
                    SettingLogic.Instance.Save();

                    GameObject SpawnRateMeter = GameObject.Find("SpawnRateMeter");
                    SpawnRateMeter.GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
                    SFXManager.PlaySFX(2);
                }
                else if (AddOrSubtractAmount < 0 && SettingLogic.Instance.Data.SpawnRateMaxTime > 3)
                {
                    SettingLogic.Instance.Data.SpawnRateMaxTime += AddOrSubtractAmount;
                    SettingLogic.Instance.Save();

                    GameObject SpawnRateMeter = GameObject.Find("SpawnRateMeter");
                    SpawnRateMeter.GetComponent<SpawnRateMeter>().UpdateSpawnRateMeter();
                    SFXManager.PlaySFX(2);
                }
                Destroy(this.gameObject);
            }

           
        }

    }

    /// <summary>
    /// An object enabled while a ball reset is pending removes itself, the same as the price
    /// multiplier pickups.
    /// </summary>
    private void OnEnable()
    {
        if(SettingLogic.Instance.Data.ShouldResetBalls == true)
        {
            Destroy(this.gameObject);
        }
    }
}
