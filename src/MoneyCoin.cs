using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin waits off-screen at (9999, 9999) and jumps to a random spot when its cooldown runs out.
/// </summary>
public class MoneyCoin : MonoBehaviour
{

    public float MaxCooldown;
    public float StayActiveTime;

    private float CooldownTimer;

    public GameObject[] BallsArray;

    public GameObject Canvas;
    public Image CircleLoading;


    // Start is called before the first frame update
    void Start()
    {
        transform.localPosition = new Vector3(9999f, 9999f, 0f);
        CooldownTimer = MaxCooldown;
    }

    // Update is called once per frame
    void Update()
    {
        CooldownTimer -= Time.deltaTime;

        if (CooldownTimer < 0f) 
        {
            StartCoroutine(ActivateCoin());
            CooldownTimer = 99999f; //ActivateCoinStops it from activating again before even cycling
        }

    }

    IEnumerator ActivateCoin()
    {
        transform.localPosition = new Vector3(Random.Range(-280f, 280f), Random.Range(-110f, 380f), 0f);

        float Countdown = StayActiveTime;

        while (Countdown > 0f)
        {
            // The ring empties as time runs out. For example, with StayActiveTime 4, one second in
            // gives 0.75.
            CircleLoading.fillAmount = Countdown / StayActiveTime;
            Countdown -= Time.deltaTime;
            yield return null;
        }

        //Move it back off-screen if the user doesn't click it
        transform.localPosition = new Vector3(9999f, 9999f, 0f);
        // The next appearance comes anywhere from immediately up to MaxCooldown seconds later.
        CooldownTimer = Random.Range(0f, MaxCooldown);

        yield return null;
    }


    public void ButtonClick()
    {
        SFXManager.PlaySFX(5);
        // Stopping the countdown keeps it from moving the coin or resetting the cooldown again.
        StopAllCoroutines();
        this.transform.localPosition = new Vector3(9999f, 9999f, 0f);
        CooldownTimer = Random.Range(0f, MaxCooldown);


        //Reward the player with the money he has worked for
        SettingLogic.Instance.Data.Money += BallsArray[SettingLogic.Instance.Data.CurrentLevel].GetComponent<BallBehaviour>().BallPriceArray[0];
        // The reward is the first BallPriceArray entry of the current level's ball, so
        // CurrentLevel must index BallsArray.
        SettingLogic.Instance.Save();
        Canvas.GetComponent<Upgrades>().UpdateMoneyDisplay();
    }

    private void OnDisable()
    {
        transform.localPosition = new Vector3(9999f, 9999f, 0f);
        CooldownTimer = Random.Range(0f, MaxCooldown);
    }
}
