/*
 * Shows one of two magnetic field objects for a fixed time, picked by the caller's up-or-down
 * flag, then hides both fields when the countdown runs out. ActivateMagnet stops any running
 * countdown before starting a new one, so collecting a second magnet restarts the full MagnetTime
 * instead of stacking. OnDisable also stops the countdown and hides both fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class MagneticFieldManager : MonoBehaviour
{
    public GameObject[] MagneticFields;
    public float MagnetTime;

    private float MagnetCountdownTimer;

    public void ActivateMagnet(int UPorDown)
    {
        StopAllCoroutines();
        StartCoroutine(ActivateMagneticField(UPorDown)); 
    }

    IEnumerator ActivateMagneticField(int UPorDOWN)
    {
        if (MagneticFields != null && MagneticFields[0] != null)
        {
            MagneticFields[0].SetActive(false);
        }

        if (MagneticFields != null && MagneticFields[1] != null)
        {
            MagneticFields[1].SetActive(false);
        }

        float MagnetCountdownTimer = MagnetTime; //This is in case that the coroutine hasn't finished and the user collected another magnet

        // 0 selects field 0; any other value selects field 1. The other field is hidden first.
        if (UPorDOWN == 0) //If this is the Magnet that Spawns on the bottom of the ball spawner
        {
            if (MagneticFields[1] != null) MagneticFields[1].SetActive(false);

            if(MagneticFields[0] != null)
            {
                MagneticFields[0].SetActive(true);
                MagnetCountdownTimer = MagnetTime;
            }
        }
        else
        {
            if (MagneticFields[0] != null) MagneticFields[0].SetActive(false);

            if (MagneticFields[1] != null)
            {
                MagneticFields[1].SetActive(true);
                MagnetCountdownTimer = MagnetTime;
            }
        }

        // With MagnetTime at 5 and 60 frames a second, this loop runs about 300 frames, taking off
        // each frame's time.
        while (MagnetCountdownTimer > 0f)
        {
            MagnetCountdownTimer -= Time.deltaTime;
            yield return null;
        }

        // Each field is hidden only once the countdown has gone below zero.
        if (MagnetCountdownTimer < 0f && MagneticFields != null&& MagneticFields[0] != null)
        {
            MagneticFields[0].SetActive(false);
        }
        if (MagnetCountdownTimer < 0f && MagneticFields != null && MagneticFields[1] != null)
        {
            MagneticFields[1].SetActive(false);
        }

        yield return null;
    }

    void OnDisable()
    {
        StopAllCoroutines();
        if (MagneticFields[0] != null)
        {
            MagneticFields[0].SetActive(false);
        }
        if (MagneticFields[1] != null)
        {
            MagneticFields[1].SetActive(false);
        }
    }


}
