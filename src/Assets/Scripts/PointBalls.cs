/*
 * Both methods are empty, so this component adds no behaviour.
 */
using UnityEngine;

public class PointBalls : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {
        
    }
}
