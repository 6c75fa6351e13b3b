using UnityEngine;

public class RustyBox : Boss
{
    void Awake()
    {
        _validUnit = false;
        _dieStop = false;
        // InfactHP starts from the HP value set on the component.
        InfactHP = HP;
    }
    // Start is called before the first frame update
    void Start()
    {
        beProtected = false;
        SetDamageFly();
        ResetTargetObj();
    }
}
