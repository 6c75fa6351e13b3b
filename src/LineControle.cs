/*
 * Draws a line from this object to a target for a set time. StartDraw fixes the far end at the
 * target's position at that moment, shows the line and widens it. FixedUpdate keeps the near end
 * on this object while counting time. Once the duration is reached, the line narrows and hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LineControle : MonoBehaviour
{
    LineRenderer lineRenderer;
    Transform boss;
    bool ableDraw;
    float _drawCounta, _drawCounta_limit;
    private void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void FixedUpdate()
    {
        DrawCounta();
    }
    public void StartDraw(Transform target,float duration)
    {
        boss = target;
        // The target's position is read once, so the far end does not follow a moving target.
        lineRenderer.SetPosition(1,boss.position);
        _drawCounta = 0;
        _drawCounta_limit = duration;
        lineRenderer.enabled = true;
        StartCoroutine(DrawApair());
        ableDraw = true;
    }
    void  DrawCounta()
    {
        if(ableDraw)
        {
            if(_drawCounta>= _drawCounta_limit)
            {
                // Resetting the counter lets the near end keep following during the 0.5 s fade,
                // because ableDraw stays true until DrawDisapair ends.
                _drawCounta = 0;
                StartCoroutine(DrawDisapair());
            }
            else
            {
                lineRenderer.SetPosition(0, transform.position);
                _drawCounta += Time.fixedDeltaTime;
            }

        }
    }
    IEnumerator DrawDisapair()
    {
        // Ten steps of 0.1 every 0.05 s remove 1.0 of width over 0.5 s, mirroring the 1.0 that
        // DrawApair adds.
        for(int i=0;i<10;i++)
        {
            lineRenderer.widthMultiplier -= 0.1f;
            yield return new WaitForSeconds(0.05f);
        }
        ableDraw = false;
        lineRenderer.enabled = false;

    }
    IEnumerator DrawApair()
    {
        for (int i = 0; i < 10; i++)
        {
            lineRenderer.widthMultiplier += 0.1f;
            yield return new WaitForSeconds(0.05f);
        }
    }
}
