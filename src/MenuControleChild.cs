/*
 * Uses all of menuControle's page and scene-loading behaviour, adding only an empty Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuControleChild : menuControle
{
    private void Start()
    {
        
    }
}
