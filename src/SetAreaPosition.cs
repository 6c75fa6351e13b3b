/*
 * On Awake, records the world position and name of each direct child in two parallel arrays
 * indexed in child order. GetLocations returns the positions array itself, not a copy. Children
 * added after Awake are not included.
 */
using UnityEngine;

public class SetAreaPosition : MonoBehaviour
{
    public Vector3[] _vector3;
    public string[] _locationName;
    private void Awake(){
        SetPosition();
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    private void SetPosition(){
        int childNumber = this.transform.childCount;
        _vector3 = new Vector3[childNumber];
        // Sizing by childCount matches the direct children read below with GetChild.
        Debug.Log("-><color=#00EEEE>_vector3"+_vector3.Length+"</color>");
        _locationName = new string[childNumber];

        
        for(int i = 0; i < childNumber; i++){
            //GetChildで直接の子のみを、int型 i を割り当てて取得する
            _vector3[i] = this.transform.GetChild(i).position;//i = 子のゲームオブジェクトの数字.入れる順番
            _locationName[i] = this.transform.GetChild(i).name;
        }
    }
    public Vector3[] GetLocations(){
        return _vector3;
    }
}
