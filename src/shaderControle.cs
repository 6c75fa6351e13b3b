/*
 * Flashes a material's smoothness. Awake caches the _Glossiness property ID and its starting
 * value. Each Transform_Smoothness call raises the value by _smoothness, then writes the cached
 * starting value back after delay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class shaderControle : MonoBehaviour
{
    public Material _material;
    public float _smoothness;
    int _Smoothness;
    float _smoothness_bace;
    public float delay;
    void Awake()
    {
        RestStatas();
    }

    private void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {

    }
    void RestStatas()
    {
        _Smoothness = Shader.PropertyToID("_Glossiness");
        _smoothness_bace = _material.GetFloat(_Smoothness);
    }
    public void Transform_Smoothness()
    {
        StopCoroutine(Transform_Smoothness_0());
        StartCoroutine(Transform_Smoothness_0());
    }
    IEnumerator Transform_Smoothness_0() {
        // The restore step writes the value cached in Awake, so overlapping flashes still end at
        // the base.
        _material.SetFloat(_Smoothness, _smoothness_bace+ _smoothness);
        yield return new WaitForSeconds(delay);
        _material.SetFloat(_Smoothness, _smoothness_bace );
    }
    
}
