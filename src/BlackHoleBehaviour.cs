/*
 * Absorbs balls by destroying each Ball-tagged collider that enters, and counts absorptions down
 * in two places: DestroyCounter and the saved BlackholeCounter, which are decremented and saved
 * together. Starting from 5, five balls bring both to 0. The sixth ball is still destroyed, but it
 * also parks the trigger at (999, 999) and zeroes the saved count, which is what disabling does
 * too.
 */
using UnityEngine;

public class BlackHoleBehaviour : MonoBehaviour {
    public int DestroyCounter;

    void Start() {

        DestroyCounter = SettingLogic.Instance.Data.BlackholeCounter;

        // The trigger is moved to a random point only when the saved count is positive.
        if(SettingLogic.Instance.Data.BlackholeCounter > 0) {
            this.gameObject.transform.localPosition = new Vector3(Random.Range(6.23f, 9.44f), Random.Range(-9.95f, -7.17f), 0f);
            DestroyCounter = SettingLogic.Instance.Data.BlackholeCounter;
        }
    }
    void Update() {

    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if ( DestroyCounter > 0) {
            if (collision.tag == "Ball") {
                Destroy(collision.gameObject);
                DestroyCounter--;
                SettingLogic.Instance.Data.BlackholeCounter -= 1;
                SettingLogic.Instance.Save();
            }
        } else {
            if (collision.tag == "Ball") {
                Destroy(collision.gameObject);
                this.gameObject.transform.localPosition = new Vector3(999, 999, 0);
                SettingLogic.Instance.Data.BlackholeCounter = 0;
                SettingLogic.Instance.Save();
            }
        }

    }

    void OnDisable() {
        this.gameObject.transform.localPosition = new Vector3(999, 999, 0);
        SettingLogic.Instance.Data.BlackholeCounter = 0;

    }

}
