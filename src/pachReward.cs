/*
 * Grants a reward when this object is destroyed, chosen by _rewardType. openCombos activates every
 * Target. transform first passes 560 to charge.GotTransGauges and then activates every Target the
 * same way. saveOptions sets entry 3 of the saved "Options" array to 0 and writes the array back.
 */
using UnityEngine;
public class pachReward : MonoBehaviour
{
    public rewardType _rewardType;
    public enum rewardType{openCombos,saveOptions,transform};
    public GameObject[] Target;
    public CardsCharge charge;
    private void OnDestroy()
    {
        switch (((int)_rewardType))
        {
            case 0:
                foreach (GameObject item in Target)
                {
                    item.SetActive(true);
                    // A Target without HandUp throws on Pause; the catch skips it, and the Target
                    // stays active.
                    try
                    {
                        item.GetComponent<HandUp>().Pause(0.4f);
                    }
                    catch { }
                }
                break;
            case 1://一次 選項設置
                int[] temp;
                try
                {
                    temp = Save.LoadDataPath_IntArray("Options");
                }
                catch
                {

                    // If no Options entry loads, this five-entry default is changed and saved
                    // instead.
                    temp = new int[]{
                    /*0*/-14, /*1*/-5, /*2*/1, /*3*/0, 
                    /*4*/0};
                }
                temp[3] = 0;
                Save.SaveDataPath("Options", temp);
                break;
            case 2:
                charge.GotTransGauges(560);
                foreach (GameObject item in Target)
                {
                    
                    item.SetActive(true);
                    try
                    {
                        item.GetComponent<HandUp>().Pause(0.4f);
                    }
                    catch { }
                }
                break;
        }
    }
}
