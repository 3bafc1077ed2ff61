/*
 * A timed zone that sets the physics material of any Ball or Powerup entering it to
 * BouncyMaterial. Enabling restarts the countdown from ActiveTime and shows the icon. Each frame
 * the countdown falls and the loading image fills by the remaining fraction. Once the countdown
 * drops below zero, the icon hides and the zone disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BouncyBehaviour : MonoBehaviour {
    public PhysicsMaterial2D BouncyMaterial;
    public float ActiveTime;
    public float CountdownTimer;
    public Image BouncyLoading;
    public GameObject BouncyIcon;

    private void OnEnable() {
        CountdownTimer = ActiveTime;
        BouncyIcon.SetActive(true);
    }
    private void Update() {
        CountdownTimer -= Time.deltaTime;
        if (CountdownTimer < 0) {
            BouncyIcon.SetActive(false);
            gameObject.SetActive(false);
        }
        BouncyLoading.fillAmount = CountdownTimer / ActiveTime;
    }

    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag == "Ball" || collision.tag == "Powerup" ) {
            collision.GetComponent<Rigidbody2D>().sharedMaterial = BouncyMaterial;
        }
    }

    private void OnDisable() {
        BouncyIcon.SetActive(false);
    }


}
