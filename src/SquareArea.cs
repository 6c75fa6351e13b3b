/*
 * Spawns squarePrefab as a sibling of this object, either on demand or after a timer, and on the
 * timer path removes itself once the spawn is done.
 */
using UnityEngine;

public class SquareArea : MonoBehaviour
{
    public float timelines;
    public GameObject squarePrefab;
    public float rotasion;
    public bool coundDownOrNot;
    float counDown;
    void Start()
    {

    }
    void Awake() {
        counDown =0;
    }
    void Update()
    {

    }
    private void FixedUpdate() {
        CounDown();
    }
    public void ShowSquareArea()
    {
        Instantiate(squarePrefab,transform.position ,transform.rotation,gameObject.transform.parent);
    }
    public void ShowSquareArea(float rotation)
    {
        Instantiate(squarePrefab,transform.position,Quaternion.Euler(0,0,rotation),gameObject.transform.parent);
    }
    /// <summary>
    /// Counts in fixed steps only while coundDownOrNot is set; with timelines 1 and a 0.02 s step
    /// it fires after about fifty steps and spawns at the z angle rotasion.
    /// </summary>
    private void CounDown(){
        if(coundDownOrNot){
        if(counDown>=timelines){
            ShowSquareArea(rotasion);
            Delete();
            }
            else{
                counDown+=Time.fixedDeltaTime;
            }
        }
    }
    public void Delete()
    {
        Destroy(gameObject);
    }
}
