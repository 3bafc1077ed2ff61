/*
 * Turns the bouncy zone on and refills its countdown from ActiveTime, because SetActive on an
 * already active zone does not rerun its OnEnable. Disabling this manager turns the zone off.
 */
using UnityEngine;

public class BouncyTriggerManager : MonoBehaviour {

    public GameObject BouncyTrigger;

    public void ActivateBouncyTrigger() {
        BouncyTrigger.SetActive(true);
        BouncyTrigger.GetComponent<BouncyBehaviour>().CountdownTimer = BouncyTrigger.GetComponent<BouncyBehaviour>().ActiveTime;
    }
    private void OnDisable() {
        BouncyTrigger.SetActive(false);
    }

}
