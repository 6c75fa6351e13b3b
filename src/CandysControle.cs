/*
 * Runs a grid puzzle of Candy cells stored row-major in Candys. Patterns or single cells are
 * coloured through SetColors, and each player flip arrives through ColorChanged, which restarts a
 * 0.5 s timer that FixedUpdate advances. When the timer expires, DeleteActive flood-fills
 * same-coloured neighbours, makes each group of three or more attack, and clears their entries.
 * _candys_colors holds 0 for empty and the Candy.Colors values otherwise, while effectiveArea
 * marks cells not yet visited in the current scan.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CandysControle : MonoBehaviour
{ 
    /// <summary>
    /// Flat indices of the group being flood-filled; effectiveArea_number holds the same cells so a
    /// group under three can be marked unvisited again.
    /// </summary>
    private List<int> deleteAreas = new List<int>();
    private List<int> effectiveArea_number = new List<int>();
    public GameObject[] Candys;
    private int[,] _candys_colors;
    private bool[,] effectiveArea;
    public int _row;
    public int _col;
    public AudioClip[] _audioClips;

    private int m;
    /// <summary>
    /// Seconds since the last ColorChanged; _counta tells whether that timer is running.
    /// </summary>
    private float i;
    private bool _counta;
   
    //Test
    private int[] test;
    private int[] conners;
    private int[] grass;
    private int[] model_0;
    private int[] model_1;
    private int[] model_2;
    private int[] classic_1;

    /// <summary>
    /// Drawn once per instance from CaraMove.rand: 0 keeps pattern value 1 as red and 2 as blue,
    /// and 1 swaps them, so a pattern can appear in either colouring.
    /// </summary>
    int _rand = CaraMove.rand.Next(2);

    private AudioSource AudioSource;
    private void Awake()
    {
        AudioSource = GetComponent<AudioSource>();
    }
    private void Start()
    {
        // The colour grid must exist before any flip or scan, and Candys needs at least _row*_col
        // entries.
        ResetColors();
        ResetEffectiveAreas();
        Test_0();
    }

    private void Update()
    {
    }
    private void FixedUpdate()
    {
        ActiveCounta();
    }
    public void ResetColors()
    {
        PlayAudio(3);
        _candys_colors = new int[_row, _col];
        for (int i = 0; i < _row; i++)
        {
            for (int l = 0; l < _col; l++)
            {
                _candys_colors[i, l] = 0;
                Candys[ExchangeIntsToNumber(i, l)].GetComponent<Candy>().ResetColor();
            }
        }
    }

    private void ResetEffectiveAreas()
    {
        effectiveArea = new bool[_row, _col];
        for (int i = 0; i < _row; i++)
        {
            for (int l = 0; l < _col; l++)
            {
                effectiveArea[i, l] = true;
            }
        }
    }

    /// <summary>
    /// Recursive depth-first fill over the four orthogonal neighbours: each matching, non-zero,
    /// unvisited neighbour is marked visited, recorded and counted before recursing, so no cell
    /// enters twice. An index past the edge throws IndexOutOfRangeException, which the empty catch
    /// treats as no neighbour.
    /// </summary>
    private void CheckSameColor(int i, int l)
    {
        // check left
        try
        {
            if (_candys_colors[i - 1, l] != 0 && effectiveArea[i - 1, l] && _candys_colors[i - 1, l] == _candys_colors[i, l])
            {
                effectiveArea[i - 1, l] = false;
                deleteAreas.Add(ExchangeIntsToNumber(i - 1, l));
                effectiveArea_number.Add(ExchangeIntsToNumber(i - 1, l));
                m += 1;
                CheckSameColor(i - 1, l);
            }
        }
        catch { }

        //check right
        try
        {
            if (_candys_colors[i + 1, l] != 0 && effectiveArea[i + 1, l] && _candys_colors[i + 1, l] == _candys_colors[i, l])
            {
                effectiveArea[i + 1, l] = false;
                deleteAreas.Add(ExchangeIntsToNumber(i + 1, l));
                effectiveArea_number.Add(ExchangeIntsToNumber(i + 1, l));
                m += 1;
                CheckSameColor(i + 1, l);
            }
        }
        catch { }

        //check buttom

        try
        {
            if (_candys_colors[i, l - 1] != 0 && effectiveArea[i, l - 1] && _candys_colors[i, l - 1] == _candys_colors[i, l])
            {
                effectiveArea[i, l - 1] = false;
                deleteAreas.Add(ExchangeIntsToNumber(i, l - 1));
                effectiveArea_number.Add(ExchangeIntsToNumber(i, l - 1));
                m += 1;
                CheckSameColor(i, l - 1);
            }
        }
        catch { }

        //check top
        try
        {
            if (_candys_colors[i, l + 1] != 0 && effectiveArea[i, l + 1] && _candys_colors[i, l + 1] == _candys_colors[i, l])
            {
                effectiveArea[i, l + 1] = false;
                deleteAreas.Add(ExchangeIntsToNumber(i, l + 1));
                effectiveArea_number.Add(ExchangeIntsToNumber(i, l + 1));
                m += 1;
                CheckSameColor(i, l + 1);
            }
        }
        catch { }
    }

    private void ResetEffectiveAreas_1()
    {
        foreach (int i in effectiveArea_number)
        {
            effectiveArea[ExchangeGetRow(i), ExchangeGetCol(i)] = true;
        }
    }

    /// <summary>
    /// Example on a 4x4 grid: red at (0,0), (0,1) and (1,1) forms one group, m reaches 3 and all
    /// three attack, while a lone pair is unmarked again for later checks. The m test runs after
    /// every cell, but m is zero when that cell was empty or already visited, so only a fresh group
    /// can reach it.
    /// </summary>
    public void DeleteActive()
    {
        for (int i = 0; i < _row; i++)
        {
            for (int l = 0; l < _col; l++)
            {
                if (_candys_colors[i, l] != 0 && effectiveArea[i, l])
                {
                    effectiveArea[i, l] = false;
                    deleteAreas.Add(ExchangeIntsToNumber(i, l));
                    effectiveArea_number.Add(ExchangeIntsToNumber(i, l));

                    m += 1;
                    CheckSameColor(i, l);
                }

                if (m >= 3)
                {
                    for (int num = deleteAreas.Count, o = 0; o < num; o++)
                    {
                        Candys[deleteAreas[o]].GetComponent<Candy>().Active();
                        // One coroutine is started per cell; they finish together and each
                        // PlayAudio restarts clip 2, so the group is heard as a single sound.
                        StartCoroutine(PlayAttackAudio());
                        // Zeroed here so later scans skip these cells.
                        _candys_colors[ExchangeGetRow(deleteAreas[o]), ExchangeGetCol(deleteAreas[o])] = 0;
                    }
                }
                else
                {
                    ResetEffectiveAreas_1();
                }
                effectiveArea_number.Clear();

                deleteAreas.Clear();
                m = 0;
            }
        }

        // Clears every visited mark, including those of removed groups, before the next scan.
        ResetEffectiveAreas();
    }

    private IEnumerator PlayAttackAudio()
    {
        yield return new WaitForSeconds(2);
        PlayAudio(2);
    }

    private void ActiveCounta()
    {
        if (_counta)
        {
            // The check comes before the increment, so the scan runs on the first fixed step after
            // more than 0.5 s has built up; any flip in between restarts the wait.
            if (i > 0.5)
            {
                DeleteActive();
                _counta = false;
            }
            i += Time.fixedDeltaTime;
        }
    }

    public void ColorChanged(int row, int col, Candy.Colors color)
    {
        // Cast from Candy.Colors: none is 0, Red 1, Blue 2.
        _candys_colors[row, col] = ((int)color);
        i = 0;
        _counta = true;
    }

    /// <summary>
    /// Row-major: with _col 4, (2,3) maps to 11, and ExchangeGetRow and ExchangeGetCol give back 2
    /// and 3.
    /// </summary>
    private int ExchangeIntsToNumber(int row, int col)
    {
        return row * _col + col;
    }

    private int ExchangeGetCol(int number)
    {
        return number % _col;
    }

    private int ExchangeGetRow(int number)
    {
        return number / _col;
    }

    #region Test

    /// <summary>
    /// Patterns for a 4x4 grid in row-major order; 0 leaves a cell as it is, while 1 and 2 are
    /// colour slots mapped through _rand.
    /// </summary>
    private void Test_0()
    {
        test = new int[]{
            2,1,2,1,
            1,2,1,2,
            2,1,2,1,
            1,2,1,2
        };

        classic_1 = new int[] {
            1,2,1,2,
            2,1,2,1,
            1,2,1,2,
            2,1,2,1
        };

        conners = new int[]{
            2,0,0,1,
            0,0,0,0,
            0,0,0,0,
            1,0,0,2
        };
        grass = new int[]{
            0,0,0,0,
            0,1,2,0,
            0,2,1,0,
            0,0,0,0
        };
        model_0 = new int[]
        {
            0,0,1,0,
            0,1,0,1,
            1,0,1,0,
            0,1,0,0
        };
        model_1 = new int[]
        {
           0,1,0,0,
           1,0,1,0,
           0,1,0,1,
           0,0,1,0,
        };
        model_2 = new int[]
        {
           0,2,1,0,
           2,0,1,2,
           1,2,0,1,
           0,2,1,0,
        };
    }

    public void SetModel_0()
    {
        SetColors(model_0);
    }
    public void SetModel_1()
    {
        SetColors(model_1);
    }
    
    public void SetModel_2()
    {
        SetColors(model_2);
    }
    public void SetClassic_0()
    {
        SetColors(test);
    }
    public void SetClassic_1()
    {
        SetColors(classic_1);
    }

    public void SetBlock(int number)
    {
        StopCoroutine(PlaySetBlockAudio());
        StartCoroutine(PlaySetBlockAudio());
        Candys[number].GetComponent<Candy>().PlayParticle(5);
    }
    private IEnumerator PlaySetBlockAudio()
    {
        yield return new WaitForSeconds(2);
        PlayAudio(0);
    }

    public void SetColors(int number, int color)
    {
        // Values other than 1 and 2 match no case, so 0 leaves both the cell and its grid entry
        // unchanged.
        switch (color)
        { 
            case 1: 
                // TurnToColor(1) turns red and is stored as 1, and TurnToColor(0) turns blue and
                // is stored as 2, keeping grid and cell in step.
                if(_rand == 0)
                {
                    Candys[number].GetComponent<Candy>().TurnToColor(1);
                    _candys_colors[ExchangeGetRow(number), ExchangeGetCol(number)] = 1;
                }
                else
                {
                    Candys[number].GetComponent<Candy>().TurnToColor(0);
                    _candys_colors[ExchangeGetRow(number), ExchangeGetCol(number)] = 2;
                }
                break;
            case 2: 
                if (_rand == 0)
                {
                    Candys[number].GetComponent<Candy>().TurnToColor(0);
                    _candys_colors[ExchangeGetRow(number), ExchangeGetCol(number)] = 2;
                }
                else
                {
                    Candys[number].GetComponent<Candy>().TurnToColor(1);
                    _candys_colors[ExchangeGetRow(number), ExchangeGetCol(number)] = 1;
                }
                break;
        }
    }

    public void SetColors(int[] ground)
    {
        PlayAudio(0);
        // ground must hold at least _row*_col entries.
        for (int i = 0; i < _row * _col; i++)
        {
            SetColors(i, ground[i]);
        }
    }

    public void Test_AlltheColor()
    {
        for(int i = 0; i < _row; i++)
        {
            for(int l = 0; l < _col; l++)
            {
                Debug.Log("-><color=#00EEEE>" + i + "+" + l + "=" + _candys_colors[i, l] + "</color>");
            }
        }
    }
    #endregion
    public void PlayAudio(int clips)
    {
        // Stopping first means any clip still playing is cut off by the new one.
        AudioSource.Stop();
        AudioSource.clip = _audioClips[clips];
        AudioSource.Play();
    }
}
