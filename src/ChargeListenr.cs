/*
 * Starting from the 26th frame, watches CardsCharge._gauges_Infact rise above 500 and drop back
 * below it. The first rise-and-fall only sets b3 and clears b1 and b2. The second one hides the
 * objects, pauses the HandUp on the first hidden object for 0.4 s, and disables this component.
 */
using UnityEngine;

public class ChargeListenr : MonoBehaviour
{
    private int i = 0;
    private bool b1, b2, b3;
    void Start()
    {
    }

    void Update()
    {
        CheckGauges();
    }
    private void CheckGauges()
    {
        i++;
        if (i > 25)
        {
            if(b1)
            {
                if(GetComponent<CardsCharge>()._gauges_Infact<500)
                {
                    b2 = true;
                }
            }
            else
            {
                if (GetComponent<CardsCharge>()._gauges_Infact >500)
                {
                    b1 = true;
                }
            }
            if(b1&&b2)
            {
                if (b3)
                {
                    GetComponent<HideGameObject>().HideObjects(true);
                    GetComponent<HideGameObject>().HideObjs[0].GetComponent<HandUp>().Pause(0.4f);
                    GetComponent<ChargeListenr>().enabled = false;
                }
                else
                {
                    b3 = true;
                    b1 = false;
                    b2 = false;
                }
            }
        }
    }
}
