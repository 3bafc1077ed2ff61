/*
 * Draws level progress on a slider. The fill color is SliderColors[CurrentLevel], the maximum is
 * the selected difficulty's LevelRequirements[CurrentLevel], and the value is the saved
 * LevelUpBallCount. It redraws on Start and on each enable.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelManager : MonoBehaviour {

    public Slider LevelSlider;
    
    public Image SliderFill;
    public Color[] SliderColors;
    public GameObject[] LevelUpPanels;
    int CurrentLevel;



    void Start() {
        CurrentLevel = SettingLogic.Instance.Data.CurrentLevel;
        UpdateSlider();
    }

    private void OnEnable() {
        UpdateSlider();
    }

    public void UpdateSlider() {

        CurrentLevel = SettingLogic.Instance.Data.CurrentLevel;
        SliderFill.color = SliderColors[CurrentLevel];
        LevelSlider.maxValue = SettingLogic.Instance.Data.SelectedDificulty.LevelRequirements[CurrentLevel];
        LevelSlider.value = SettingLogic.Instance.Data.LevelUpBallCount;
        
    }


    public void ShowLevelUpPanel() {
        // Panels are numbered from level 1, so with CurrentLevel 3 this shows LevelUpPanels[2].
        LevelUpPanels[(SettingLogic.Instance.Data.CurrentLevel - 1)].SetActive(true);
    }


}
