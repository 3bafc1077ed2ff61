using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages upgrade buttons: each purchase takes money, raises the level and multiplies the next
/// cost by the difficulty factor.
/// </summary>
public class Upgrades : MonoBehaviour {

    public Text MoneyDisplay;

    //For getting text pertaining to levels
    public GameObject Roller;
    public GameObject Pusher;

    //Upgrade UI
    public Button BallPusherSize;
    public Text BallPusherSizeText;
    public Text BallPusherSizeCost;
    public Text BallPusherSizeLevel;
    public GameObject BallPusherSizeAvailable;

    public Button RotationSpeed;
    public Text RotationSpeedText;
    public Text RotationSpeedCost;
    public Text RotationSpeedLevel;
    public GameObject RotationSpeedAvailable;

    public Button BallPusherCooldown;
    public Text BallPusherCooldownText;
    public Text BallPusherCooldownCost;
    public Text BallPusherCooldownLevel;
    public GameObject BallpusherCooldownAvailable;

    public Button Branch1;
    public Text Branch1Text;
    public Text Branch1Cost;
    public Text Branch1Level;
    public GameObject Branch1Available;

    public Button Branch2;
    public Text Branch2Text;
    public Text Branch2Cost;
    public Text Branch2Level;
    public GameObject Branch2Available;

    public Button Branch3;
    public Text Branch3Text;
    public Text Branch3Cost;
    public Text Branch3Level;
    public GameObject Branch3Available;

    public Button Branch4;
    public Text Branch4Text;
    public Text Branch4Cost;
    public Text Branch4Level;
    public GameObject Branch4Available;



    //Use this for initialization
    void Start () {
        UpdateMoneyDisplay();

        BallPusherSizeText.text = "BALL PUSHER SIZE";
        RotationSpeedText.text = "ROTATION SPEED";
        BallPusherCooldownText.text = "BALL PUSHER COOLDOWN";
        Branch1Text.text = "BRANCH 1 SIZE";
        Branch2Text.text = "BRANCH 2 SIZE";
        Branch3Text.text = "BRANCH 3 SIZE";
        Branch4Text.text = "BRANCH 4 SIZE";
    }

    //When enabled
    void OnEnable()
    {
        UpdateMoneyDisplay();
    }

    //UPDATE MONEY AND UPGRADES DISPLAY
    public void UpdateMoneyDisplay()
    {
        //Money display update
        double money = SettingLogic.Instance.Data.Money;
        MoneyDisplay.text = StringFormatting.FormatMoney (money);

        UpdateUpgradeLevelsDisplay();

        //Update the display of what upgrades are available - have to have enough money and not be at max level
        UpdateUpgradesAvailability();

        // Cost texts are updated last; the availability step before it only changes their color.
        UpdateUpgradeCostDisplay();
    }

    //UPGRADE LEVEL DISPLAYS
    public void UpdateUpgradeLevelsDisplay()
    {
        //Grab SaveData
        SaveData data = SettingLogic.Instance.Data;

        BallPusherSizeLevel.text = data.BallPusherSizeLevel.ToString();
        RotationSpeedLevel.text = data.RotationSpeedLevel.ToString();
        BallPusherCooldownLevel.text = data.BallPusherCooldownLevel.ToString();
        Branch1Level.text = data.Branch1Level.ToString();
        Branch2Level.text = data.Branch2Level.ToString();
        Branch3Level.text = data.Branch3Level.ToString();
        Branch4Level.text = data.Branch4Level.ToString();
    }

    //FORMAT MONEY TEXTS FOR COSTS
    public void UpdateUpgradeCostDisplay()
    {
        //Grab SaveData
        SaveData data = SettingLogic.Instance.Data;

        BallPusherSizeCost.text = StringFormatting.FormatMoney(data.BallPusherSizeCost);
        RotationSpeedCost.text = StringFormatting.FormatMoney(data.RotationSpeedCost);
        BallPusherCooldownCost.text = StringFormatting.FormatMoney(data.BallPusherCooldownCost);
        Branch1Cost.text = StringFormatting.FormatMoney(data.Branch1Cost);
        Branch2Cost.text = StringFormatting.FormatMoney(data.Branch2Cost);
        Branch3Cost.text = StringFormatting.FormatMoney(data.Branch3Cost);
        Branch4Cost.text = StringFormatting.FormatMoney(data.Branch4Cost);
    }

    //Update the display of what upgrades are available - have to have enough money and not be at max level
    public void UpdateUpgradesAvailability()
    {
        double money = SettingLogic.Instance.Data.Money;

        //Grab SaveData
        SaveData data = SettingLogic.Instance.Data;

        //BALL PUSHER SIZE
        if (money >= data.BallPusherSizeCost && data.BallPusherSizeLevel < 13)
        {
            BallPusherSizeAvailable.SetActive(true);
            BallPusherSizeCost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            BallPusherSize.GetComponent<Button>().enabled = true;
        }
        else
        {
            BallPusherSizeAvailable.SetActive(false);
            // Greyed colors show the item is unavailable; disabling the Button component blocks
            // the click.
            BallPusherSizeCost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            BallPusherSize.GetComponent<Button>().enabled = false;
        }

        //ROTATION SPEED
        if (money >= data.RotationSpeedCost)
        {
            RotationSpeedAvailable.SetActive(true);
            RotationSpeedCost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            RotationSpeed.GetComponent<Button>().enabled = true;
        }
        else
        {
            RotationSpeedAvailable.SetActive(false);
            RotationSpeedCost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            RotationSpeed.GetComponent<Button>().enabled = false;
        }

        //BALL PUSHER COOLDOWN
        if (money >= data.BallPusherCooldownCost && data.BallPusherCooldown > 1f)
        {
            BallpusherCooldownAvailable.SetActive(true);
            BallPusherCooldownCost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            BallPusherCooldown.GetComponent<Button>().enabled = true;
        }
        else
        {
            BallpusherCooldownAvailable.SetActive(false);
            BallPusherCooldownCost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            BallPusherCooldown.GetComponent<Button>().enabled = false;
        }

        //BRANCH 1
        if (money >= data.Branch1Cost && data.Branch1Level < 35)
        {
            Branch1Available.SetActive(true);
            Branch1Cost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            Branch1.GetComponent<Button>().enabled = true;
        }
        else
        {
            Branch1Available.SetActive(false);
            Branch1Cost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            Branch1.GetComponent<Button>().enabled = false;
        }

        //BRANCH 2
        if (money >= data.Branch2Cost && data.Branch2Level < 35)
        {
            Branch2Available.SetActive(true);
            Branch2Cost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            Branch2.GetComponent<Button>().enabled = true;
        }
        else
        {
            Branch2Available.SetActive(false);
            Branch2Cost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            Branch2.GetComponent<Button>().enabled = false;
        }

        //BRANCH 3
        if (money >= data.Branch3Cost && data.Branch3Level < 35)
        {
            Branch3Available.SetActive(true);
            Branch3Cost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            Branch3.GetComponent<Button>().enabled = true;
        }
        else
        {
            Branch3Available.SetActive(false);
            Branch3Cost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            Branch3.GetComponent<Button>().enabled = false;
        }

        //BRANCH 4
        if (money >= data.Branch4Cost && data.Branch4Level < 35)
        {
            Branch4Available.SetActive(true);
            Branch4Cost.GetComponent<Text>().color = new Color(1.0f, 1.0f, 1.0f); //color of text
            Branch4.GetComponent<Button>().enabled = true;
        }
        else
        {
            Branch4Available.SetActive(false);
            Branch4Cost.GetComponent<Text>().color = new Color(0.3529412f, 0.4000000f, 0.53333336f); //color of text - not available
            Branch4.GetComponent<Button>().enabled = false;
        }
    }

    //Add rotation speed upgrade
    public void UpgradeRotationSpeed()
    {
        //Add the RS upg bonus to RS Level
        SettingLogic.Instance.Data.RotationSpeedLevel = SettingLogic.Instance.Data.RotationSpeedLevel + 1;

        //Add 0.01f to the rotation speed
        SettingLogic.Instance.Data.RotationSpeed = SettingLogic.Instance.Data.RotationSpeed + 0.01f;

        //Subtract the cost of RS
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.RotationSpeedCost;


        //Increase the RS cost for next time
        SettingLogic.Instance.Data.RotationSpeedCost = (SettingLogic.Instance.Data.SelectedDificulty.RotationSpeedCostIncrease) * SettingLogic.Instance.Data.RotationSpeedCost;

        //SAVE IT
        SettingLogic.Instance.Save();


        //update UI
        UpdateMoneyDisplay();

        //Add speed to roller
        Roller.GetComponent<RollerBehaviour>().UpdateRotationSpeed();

        //Play SFX
        SFXManager.PlaySFX(11);
    }

    //Add Branch1 upgrade
    public void UpgradeBranch1()
    {
        //Add the Branch1 upg bonus to Branch1 Level
        SettingLogic.Instance.Data.Branch1Level = SettingLogic.Instance.Data.Branch1Level + 1;

        //Subtract the cost of Branch1
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.Branch1Cost;

        //Increase the Branch1 cost for next time
        SettingLogic.Instance.Data.Branch1Cost = (SettingLogic.Instance.Data.Branch1Cost * SettingLogic.Instance.Data.SelectedDificulty.Branch1CostIncrease);

        //SAVE IT
        SettingLogic.Instance.Save();


        //update UI
        UpdateMoneyDisplay();

        //Update the roller's branches
        Roller.GetComponent<RollerBehaviour>().UpdateBranches();

        //Play SFX
        SFXManager.PlaySFX(11);
    }

    //Add Branch2 upgrade
    public void UpgradeBranch2()
    {
        //Add the Branch2 upg bonus to Branch2 Level
        SettingLogic.Instance.Data.Branch2Level = SettingLogic.Instance.Data.Branch2Level + 1;

        //Subtract the cost of Branch2
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.Branch2Cost;

        //Increase the Branch2 cost for next time
        SettingLogic.Instance.Data.Branch2Cost = (SettingLogic.Instance.Data.Branch2Cost * SettingLogic.Instance.Data.SelectedDificulty.Branch2CostIncrease);

        //SAVE IT
        SettingLogic.Instance.Save();


        //update UI
        UpdateMoneyDisplay();

        //Update the roller's branches
        Roller.GetComponent<RollerBehaviour>().UpdateBranches();

        //Play SFX
        SFXManager.PlaySFX(11);
    }

    //Add Branch3 upgrade
    public void UpgradeBranch3()
    {
        //Add the Branch3 upg bonus to Branch3 Level
        SettingLogic.Instance.Data.Branch3Level = SettingLogic.Instance.Data.Branch3Level + 1;

        //Subtract the cost of Branch3
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.Branch3Cost;

        //Increase the Branch3 cost for next time
        SettingLogic.Instance.Data.Branch3Cost = (SettingLogic.Instance.Data.Branch3Cost * SettingLogic.Instance.Data.SelectedDificulty.Branch3CostIncrease);

        //SAVE IT
        SettingLogic.Instance.Save();


        //update UI
        UpdateMoneyDisplay();

        //Update the roller's branches
        Roller.GetComponent<RollerBehaviour>().UpdateBranches();

        //Play SFX
        SFXManager.PlaySFX(11);
    }

    //Add Branch4 upgrade
    public void UpgradeBranch4()
    {
        //Add the Branch4 upg bonus to Branch4 Level
        SettingLogic.Instance.Data.Branch4Level = SettingLogic.Instance.Data.Branch4Level + 1;

        //Subtract the cost of Branch4
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.Branch4Cost;

        //Increase the Branch4 cost for next time
        SettingLogic.Instance.Data.Branch4Cost = (SettingLogic.Instance.Data.Branch4Cost * SettingLogic.Instance.Data.SelectedDificulty.Branch4CostIncrease);

        //SAVE IT
        SettingLogic.Instance.Save();


        //update UI
        UpdateMoneyDisplay();

        //Update the roller's branches
        Roller.GetComponent<RollerBehaviour>().UpdateBranches();

        //Play SFX
        SFXManager.PlaySFX(11);
    }

    //Add Ball Pusher upgrade
    public void UpgradeBallPusherSize()
    {
        //Add the Ball Pusher Size upg bonus to Ball Pusher Size Level
        SettingLogic.Instance.Data.BallPusherSizeLevel = SettingLogic.Instance.Data.BallPusherSizeLevel + 1;

        //Subtract the cost of Ball Pusher Size
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.BallPusherSizeCost;

        //Increase the Ball Pusher Size cost for next time
        SettingLogic.Instance.Data.BallPusherSizeCost = (SettingLogic.Instance.Data.BallPusherSizeCost * SettingLogic.Instance.Data.SelectedDificulty.BallPusherSizeCostIncrease);

        //SAVE IT
        SettingLogic.Instance.Save();


        //update UI
        UpdateMoneyDisplay();

        //Add SIZE to pusher
        Pusher.GetComponent<PusherBehaviour>().UpdatePusher();

        //Play SFX
        SFXManager.PlaySFX(11);
    }

    //Add Ball Pusher Cooldown upgrade
    public void UpgradeBallPusherCooldown()
    {
        //Add the BallPusherCooldown upg bonus to BallPusherCooldown Level
        SettingLogic.Instance.Data.BallPusherCooldownLevel = SettingLogic.Instance.Data.BallPusherCooldownLevel + 1;

        //Subtract the cooldown by 1
        SettingLogic.Instance.Data.BallPusherCooldown = SettingLogic.Instance.Data.BallPusherCooldown - 1;

        //Subtract the cost of BallPusherCooldown
        SettingLogic.Instance.Data.Money = SettingLogic.Instance.Data.Money - SettingLogic.Instance.Data.BallPusherCooldownCost;

        //Increase the BallPusherCooldown cost for next time
        SettingLogic.Instance.Data.BallPusherCooldownCost = (SettingLogic.Instance.Data.BallPusherCooldownCost * SettingLogic.Instance.Data.SelectedDificulty.BallPusherCooldownCostIncrease);

        //SAVE IT
        SettingLogic.Instance.Save();

        //update UI
        UpdateMoneyDisplay();

        //Play SFX
        SFXManager.PlaySFX(11);
    }
}
