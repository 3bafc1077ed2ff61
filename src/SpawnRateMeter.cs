/*
 * Sets the meter image to one of five sprites for the saved spawn rate max time. It reads the
 * value at start and whenever a spawn-rate pickup calls UpdateSpawnRateMeter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnRateMeter : MonoBehaviour
{

    public Sprite[] SpawnStates;
    public Image SpawnOMeter;

    // Start is called before the first frame update
    void Start()
    {
        UpdateSpawnRateMeter();
    }

    // Update is called once per frame
    void Update()
    {  
    }

    public void UpdateSpawnRateMeter()
    {
        // 11 maps to sprite 0, and each step of 2 down to 3 moves one sprite on. Any other value
        // leaves the sprite unchanged.
        switch (SettingLogic.Instance.Data.SpawnRateMaxTime)
        {
            case 11:
                SpawnOMeter.sprite = SpawnStates[0];
                break;

            case 9:
                SpawnOMeter.sprite = SpawnStates[1];
                break;

            case 7:
                SpawnOMeter.sprite = SpawnStates[2];
                break;

            case 5:
                SpawnOMeter.sprite = SpawnStates[3];
                break;

            case 3:
                SpawnOMeter.sprite = SpawnStates[4];
                break;

        }
    }
}
