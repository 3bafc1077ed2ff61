/*
 * Each frame checks the object's world position and destroys it once it leaves the play area.
 * Leaving through the bottom, or past x 8 at or below y 0, first passes MagnetDirection to
 * ActivateMagnet on the MagneticField object's MagneticFieldManager, if that object is found, and
 * plays a sound. Leaving through the top, or past x 8 above y 0, only destroys it. Enabling while
 * ShouldResetBalls is set removes it at once.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {


    [Space(5)]
    [Header("0==Down, 1==Up")]
    public int MagnetDirection;


    void Update() {

        if (transform.position.y > 10.5f) {
            Destroy(gameObject);
        }

        if (transform.position.y < -10.5f) {
            if (GameObject.Find("MagneticField") != null) {
                GameObject MagneticField = GameObject.Find("MagneticField");
                MagneticField.GetComponent<MagneticFieldManager>().ActivateMagnet(MagnetDirection);
                SFXManager.PlaySFX((int)SFXClips.Magnet);
            }
            Destroy(gameObject);
        }
        if (transform.position.x > 8f) {
            if (transform.position.y > 0) {
                Destroy(gameObject);
            } else {
                if (GameObject.Find("MagneticField") != null) {
                    GameObject MagneticField = GameObject.Find("MagneticField");
                    MagneticField.GetComponent<MagneticFieldManager>().ActivateMagnet(MagnetDirection);
                    SFXManager.PlaySFX((int)SFXClips.Magnet);
                }
                Destroy(gameObject);
            }
        }

    }

    private void OnEnable() {
        if (SettingLogic.Instance.Data.ShouldResetBalls == true) {
            Destroy(gameObject);
        }

    }

}
