/*
 * Sets global 2D gravity: (1, 0), pointing right, by default, and (1, MagnetPower) while a magnet
 * is on.
 */
using UnityEngine;

public class GravityManager : MonoBehaviour
{
    Vector2 DefaultGravity = Vector2.right;


    private void Start() {
        Physics2D.gravity = DefaultGravity;
    }

    public void MagnetOn(float MagnetPower) {
        Physics2D.gravity = new Vector2(1, MagnetPower);
    }
    public void MagnetOff() {
        Physics2D.gravity = DefaultGravity;
    }
}
