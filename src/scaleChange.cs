/*
 * At Start, tweens this object's scale once with DOTween toward the x, y and z targets, on the
 * axes chosen by type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class scaleChange : MonoBehaviour
{
    public float x;
    public float y;
    public float z;
    public float duration;
    public Type type = Type.all;
    public enum Type {
        x,
        y,
        z,
        all,
    }
    private Transform _transform;
    private void Awake(){
        _transform = GetComponent<Transform>();
    }
    void Start(){
        StartCoroutine(Transform());
    }

    // Update is called once per frame
    void Update(){

    }
    /// <summary>
    /// Durations above 2 seconds start after a one-second wait and tween for duration - 1, so the
    /// scale still finishes at duration. For example, with duration 3 it waits 1 s and tweens for 2
    /// s. Shorter durations start at once and run for the full duration. Type.all starts three
    /// independent tweens of the same length.
    /// </summary>
    IEnumerator Transform(){
        if(duration > 2){
            yield return new WaitForSeconds(1);
            switch(type){
                default:
                    break;
                case Type.x:
                    _transform.DOScaleX(x, duration - 1);
                    break;
                case Type.y:
                    _transform.DOScaleY(y, duration - 1);
                    break;
                case Type.z:
                    _transform.DOScaleZ(z, duration - 1);
                    break;
                case Type.all:
                    _transform.DOScaleX(x, duration - 1);
                    _transform.DOScaleY(y, duration - 1);
                    _transform.DOScaleZ(z, duration - 1);
                    break;
            }
            yield break;
        }
        switch(type){
            default:
                break;
            case Type.x:
                _transform.DOScaleX(x, duration);
                break;
            case Type.y:
                _transform.DOScaleY(y, duration);
                break;
            case Type.z:
                _transform.DOScaleZ(z, duration);
                break;
            case Type.all:
                _transform.DOScaleX(x, duration);
                _transform.DOScaleY(y, duration);
                _transform.DOScaleZ(z, duration);
                break;
        }
    }
}
