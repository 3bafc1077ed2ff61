/*
 * Spins this object about its z axis at the saved rotation speed and places four branches outward
 * from its centre according to their saved upgrade levels. Both values are read from save data on
 * start and on enable. The public update methods let other code apply new values right away.
 */
using UnityEngine;

public class RollerBehaviour : MonoBehaviour
{

    private float RotationSpeed;

    public GameObject Branch1;
    public GameObject Branch2;
    public GameObject Branch3;
    public GameObject Branch4;
    /// <summary>
    /// Distance added for each level beyond the first.
    /// </summary>
    private float BranchIncreaseStep = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        UpdateRotationSpeed();
        UpdateBranches();
    }

    private void OnEnable()
    {
        
        UpdateRotationSpeed();
        UpdateBranches();
    }

    // Update is called once per frame
    void Update()
    {
        // RotationSpeed is the turn per frame at the mobile default of 30 frames a second.
        this.gameObject.transform.Rotate(0f, 0f, RotationSpeed*Time.deltaTime*30f);
    }

    /// <summary>
    /// With the default 0.2, the roller turns 0.2 × 30 = 6 degrees a second in Update.
    /// </summary>
    public void UpdateRotationSpeed()
    {
        RotationSpeed = SettingLogic.Instance.Data.RotationSpeed;
        
    }

    public void UpdateBranches()
    {

        // Each branch sits at the centre at level 0, 0.7 units out at level 1, and 0.1 further for
        // each extra level. Branches 1 and 3 move toward negative x and y; branches 2 and 4 move
        // toward positive x and y.
        SaveData MyData = SettingLogic.Instance.Data;

        //Branch 1
        if (MyData.Branch1Level == 0)
        {
            Branch1.transform.localPosition = new Vector3(0, 0, 0);
        }else if(MyData.Branch1Level == 1)
        {
            Branch1.transform.localPosition = new Vector3(-0.7f, 0, 0);
        }
        else
        {
            // Level 4 gives -0.7 - 0.1 × 3 = -1.0.
            Branch1.transform.localPosition = new Vector3(-0.7f - (BranchIncreaseStep) * (MyData.Branch1Level - 1f), 0, 0);
        }

        //Branch2

        if (MyData.Branch2Level == 0)
        {
            
            Branch2.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (MyData.Branch2Level == 1)
        {
            Branch2.transform.localPosition = new Vector3(0.7f, 0, 0);
        }
        else
        {
            Branch2.transform.localPosition = new Vector3(0.7f + (BranchIncreaseStep) * (MyData.Branch2Level - 1f), 0, 0);
        }

        //Branch3

        if (MyData.Branch3Level == 0)
        {
            
            Branch3.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (MyData.Branch3Level == 1)
        {
         
            Branch3.transform.localPosition = new Vector3(0, -0.7f, 0);
        }
        else
        {
        
            Branch3.transform.localPosition = new Vector3(0, -0.7f - (BranchIncreaseStep) * (MyData.Branch3Level - 1f), 0);
        }

        //Branch4

        if (MyData.Branch4Level == 0)
        {
           
            Branch4.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (MyData.Branch4Level == 1)
        {
            
            Branch4.transform.localPosition = new Vector3(0, 0.7f, 0);
        }
        else
        {
           
            Branch4.transform.localPosition = new Vector3(0, 0.7f + (BranchIncreaseStep) * (MyData.Branch4Level - 1f), 0);
        }


    }


}
