using UnityEngine;

public class SetAreaPosition : MonoBehaviour
{
    public Vector3[] _vector3;
    public string[] _locationName;
    /// <summary>
    /// Runs in Awake so GetLocations has data before other scripts' Start.
    /// </summary>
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
        // Sizing by childCount assumes all children are active and have no children of their own.
        // This call skips inactive objects and lists grandchildren depth-first.
        Transform[] pos = this.GetComponentsInChildren<Transform>();
        Debug.Log("-><color=#00EEEE>_vector3"+_vector3.Length+"</color>");
        _locationName = new string[childNumber];

        
        for(int i = 0; i < childNumber; i++){
            //以下は親のオブジェクトを含め、子の全てのTransformが入るため、int型 i を割り当てて、子のみとする
            _vector3[i] = pos[1 + i].position;//i = 子のゲームオブジェクトの数字.入れる順番
            _locationName[i] = pos[1 + i].name;
        }
    }
    public Vector3[] GetLocations(){
        return _vector3;
    }
}
