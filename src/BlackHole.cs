/*
 * Each frame checks the object's world position and destroys it once it leaves the play area.
 * Leaving through the bottom (y below -10.5), or past x 8 at or below y 0, first arms the scene
 * object named BlackHoleTrigger if it exists: its DestroyCounter and the saved BlackholeCounter
 * both become 5, it jumps to a random point, and a sound plays. Leaving through the top, or past x
 * 8 above y 0, only destroys the object.
 */
using UnityEngine;

public class BlackHole : MonoBehaviour {

    void Update() {

        if (transform.position.y > 10.5f) {
            Destroy(gameObject);
        }

        if (transform.position.y < -10.5f) {
            if (GameObject.Find("BlackHoleTrigger") != null) {
                GameObject BlackHoleTrigger = GameObject.Find("BlackHoleTrigger");
                BlackHoleTrigger.GetComponent<BlackHoleBehaviour>().DestroyCounter = 5;
                SettingLogic.Instance.Data.BlackholeCounter = 5;

                BlackHoleTrigger.transform.localPosition = new Vector3(Random.Range(6.23f, 9.44f), Random.Range(-9.95f, -7.17f), 0f);
                SFXManager.PlaySFX((int)SFXClips.BlackHole);
            }
            Destroy(gameObject);
        }
        if (transform.position.x > 8f) {
            if ( transform.position.y > 0 ) {
                Destroy(gameObject);
            } else {
                if (GameObject.Find("BlackHoleTrigger") != null) {
                    GameObject BlackHoleTrigger = GameObject.Find("BlackHoleTrigger");
                    BlackHoleTrigger.GetComponent<BlackHoleBehaviour>().DestroyCounter = 5;
                    SettingLogic.Instance.Data.BlackholeCounter = 5;

                    BlackHoleTrigger.transform.localPosition = new Vector3(Random.Range(6.23f, 9.44f), Random.Range(-9.95f, -7.17f), 0f);
                    SFXManager.PlaySFX((int)SFXClips.BlackHole);
                }
                Destroy(gameObject);
            }
        }

    }
    private void OnEnable() {
        // Enabling while the saved ShouldResetBalls flag is set removes the object at once.
        if ( SettingLogic.Instance.Data.ShouldResetBalls == true) {
            Destroy(gameObject);
        }

    }

}
