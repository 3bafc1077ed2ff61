/*
 * Drives a pusher that slides down from its rest position when shot, then waits out a cooldown
 * before returning and re-enabling the shoot button. The button image's fill shows cooldown
 * progress. Update counts the cooldown timer down all the time, and ShootPusher only resets it
 * once it has run out, so a shot during cooldown keeps the remaining time. UpdatePusher turns on
 * only the collider that matches the saved size level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PusherBehaviour : MonoBehaviour
{

    private float CooldownTimer;

    public Button ShootButton;

    public GameObject[] Colliders;

    private float FixedCooldownTimeForLoading;

    

    private void OnEnable()
    {
        // A new game starts with no cooldown, a full button and the pusher at rest. The flag is
        // cleared so this happens once.
        if(SettingLogic.Instance.Data.IsThisNewGame == true)
        {
            CooldownTimer = 0f;
            FixedCooldownTimeForLoading = SettingLogic.Instance.Data.BallPusherCooldown;
            SettingLogic.Instance.Data.IsThisNewGame = false;
            SettingLogic.Instance.Save();

            ShootButton.GetComponent<Button>().interactable = true;
            Image ShootButtonImage = ShootButton.GetComponent<Image>();
            ShootButtonImage.fillAmount = 1f;
            gameObject.transform.localPosition = new Vector3(-2.12f, 8.65f, 0);
        }
        else
        {
            // A cooldown still running on enable replays the shot, so the button fill and the
            // return to rest are driven again.
            if(CooldownTimer > 0f)
            {
                ShootBallPusher();
            }
        }

        UpdatePusher();
        
    }

    // Update is called once per frame
    void Update()
    {
        CooldownTimer -= Time.deltaTime;
    }

    public void ShootBallPusher()
    {
        StartCoroutine(ShootPusher());
    }

    IEnumerator ShootPusher()
    {
        SFXManager.PlaySFX(12);

        if (CooldownTimer <= 0f)
        {
            CooldownTimer = SettingLogic.Instance.Data.BallPusherCooldown; //This one goes up but doesn't get registered
        }

        
        FixedCooldownTimeForLoading = SettingLogic.Instance.Data.BallPusherCooldown; //This one doesn't go up, it's a reference

        ShootButton.GetComponent<Button>().interactable = false;

        // The pusher moves down 6 units a second until its local y passes -10.
        while (this.gameObject.transform.localPosition.y > -10f)
        {
            this.gameObject.transform.Translate(Vector3.down * Time.deltaTime * 6);
            Image ShootButtonImage = ShootButton.GetComponent<Image>();
            // With a 10 second cooldown and 4 seconds left, the fill is 1 - 4 / 10 = 0.6.
            ShootButtonImage.fillAmount = 1f - CooldownTimer / FixedCooldownTimeForLoading;
            yield return null;
        }

        while (CooldownTimer > 0f)
        {
            yield return null;

            Image ShootButtonImage = ShootButton.GetComponent<Image>();
            ShootButtonImage.fillAmount = 1f - CooldownTimer / FixedCooldownTimeForLoading;
        }

        this.gameObject.transform.localPosition = new Vector3(-2.12f, 8.65f, 0);
        ShootButton.GetComponent<Button>().interactable = true;

        yield return null;
    }

    public void UpdatePusher()
    {

        //Checks to see which collider is active, and only activates the one needed
        if (Colliders != null)
        {
            for (int i = 0; i < Colliders.Length;i++)
            {
                // Size level 1 enables collider 0 and level 2 enables collider 1. Level 0 matches
                // none, so every collider is turned off.
                if (Colliders[i] != null && i == SettingLogic.Instance.Data.BallPusherSizeLevel -1)
                {
                    Colliders[i].SetActive(true);
                }
                else if(Colliders[i] != null)
                {
                    Colliders[i].SetActive(false);
                }
            }
        }

    }





}
