/*
 * Supplies the canvas whose size EnemyController caches; Init does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnemyView : MonoBehaviour
{
    public Canvas canvas;
    public void Init()
    {

    }
}
