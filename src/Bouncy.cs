/*
 * Each frame checks the object's world position and destroys it once it leaves the play area.
 * Leaving through the bottom, or past x 8 at or below y 0, first calls ActivateBouncyTrigger on
 * the BouncySpawner object's BouncyTriggerManager, if that object is found, and plays a sound.
 * Leaving through the top, or past x 8 above y 0, only destroys it.
 */
using UnityEngine;

public class Bouncy : MonoBehaviour {

    void Update() {

        if (transform.position.y > 10.5f) {
            Destroy(gameObject);
        }

        if (transform.position.y < -10.5f) {
            if (GameObject.Find("BouncySpawner") != null) {
                GameObject BouncySpawner = GameObject.Find("BouncySpawner");
                BouncySpawner.GetComponent<BouncyTriggerManager>().ActivateBouncyTrigger();
                SFXManager.PlaySFX((int)SFXClips.Bouncy);
            }
            Destroy(gameObject);
        }
        if (transform.position.x > 8f) {
            if (transform.position.y > 0) {
                Destroy(gameObject);
            } else {
                if (GameObject.Find("BouncySpawner") != null) {
                    GameObject BouncySpawner = GameObject.Find("BouncySpawner");
                    BouncySpawner.GetComponent<BouncyTriggerManager>().ActivateBouncyTrigger();
                    SFXManager.PlaySFX((int)SFXClips.Bouncy);
                }
                Destroy(gameObject);
            }
        }

    }
    private void OnEnable() {
        // The object is removed as soon as it is enabled while ShouldResetBalls is set.
        if (SettingLogic.Instance.Data.ShouldResetBalls == true) {
            Destroy(gameObject);
        }

    }

}
