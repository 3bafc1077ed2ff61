/*
 * When a collider whose object carries a GravityManager enters this trigger, global gravity
 * becomes (1, MagnetPower); when it exits, the default returns. The change is made to
 * Physics2D.gravity, not only to the body that entered.
 */
using UnityEngine;

public class MagneticFieldBehaviour : MonoBehaviour
{
    public float MagnetPower;
   
    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.GetComponent<GravityManager>() != null) {

            collision.gameObject.GetComponent<GravityManager>().MagnetOn(MagnetPower);
        }
        
    }
    private void OnTriggerExit2D(Collider2D collision) {
        if (collision.gameObject.GetComponent<GravityManager>() != null) {
           
            collision.gameObject.GetComponent<GravityManager>().MagnetOff();
        }
    }


}
